/*
 * Wraps a native link annotation and exposes its link kind, highlight mode, quad regions, go-to
 * target and URI action as properties over the wrapped ClrLinkAnnot. Each write is taken under
 * ModifyRenderLockObject, except a page index equal to the current one, which writes nothing.
 * Serialization stores the link kind first and then only the fields of that kind, GoTo or URI. Any
 * other kind makes both saving and loading throw ArgumentException. Contains hit-tests a point
 * against the quad regions, or against the annotation rectangle when there are none.
 */
using nsPDFEditor_CLR;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace PdfEditor.Base
{
	[Serializable]
	public class LinkAnnotation : Annotation
	{
		public LinkAnnotation(ClrLinkAnnot annot) :
			base(AnnotationType.Link, annot)
		{
		}

		public LinkAnnotation(LinkType type) :
			base(AnnotationType.Link, null)
		{
			ClrLinkAnnot.LinkType = type;
		}

		public LinkAnnotation() :
			base(AnnotationType.Link, null)
		{
			ClrLinkAnnot.LinkType = LinkType.GoTo;
		}

		public LinkAnnotation(SerializationInfo info, StreamingContext context) :
			base(info, context)
		{
			HighlightingMode = (LinkHighlightingMode)info.GetValue("HighlightingMode", typeof(LinkHighlightingMode));
			// The link kind is read before the kind-specific fields because it decides which keys
			// GetObjectData wrote.
			LinkType = (LinkType)info.GetValue("LinkType", typeof(LinkType));
			if (LinkType == LinkType.GoTo)
			{
				QuardRects = (List<Regn>)info.GetValue("QuardRects", typeof(List<Regn>));
				LinkTargetPageIndex = (int)info.GetValue("LinkTargetPageIndex", typeof(int));
				LinkTargetPosition = (PointF)info.GetValue("LinkTargetPosition", typeof(PointF));
			}
			else if (LinkType == LinkType.URI)
			{
				// ActionUri is restored before ActionUriIsMap. Each setter rebuilds the whole
				// action and carries over the other field, so the second assignment keeps the
				// first.
				ActionUri = (string)info.GetValue("ActionUri", typeof(string));
				ActionUriIsMap = (bool)info.GetValue("ActionUriIsMap", typeof(bool));
			}
			else
			{
				throw new ArgumentException("LinkType");
			}
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Key names and the GoTo/URI split here must match the deserialization constructor
			// exactly, or loading fails on a missing key.
			info.AddValue("LinkType", LinkType);
			info.AddValue("HighlightingMode", HighlightingMode);
			if (LinkType == LinkType.GoTo)
			{
				info.AddValue("LinkTargetPageIndex", LinkTargetPageIndex);
				info.AddValue("LinkTargetPosition", LinkTargetPosition);
				info.AddValue("QuardRects", QuardRects);
			}
			else if (LinkType == LinkType.URI)
			{
				info.AddValue("ActionUri", ActionUri);
				info.AddValue("ActionUriIsMap", ActionUriIsMap);
			}
			else
			{
				throw new ArgumentException("LinkType");
			}
		}

		[XmlIgnore]
		public ClrLinkAnnot ClrLinkAnnot
		{
			get { return (ClrLinkAnnot)ClrAnnotation; }
			set { ClrAnnotation = value; }
		}


		public LinkType LinkType
		{
			get { return (LinkType)ClrLinkAnnot.LinkType; }
			set
			{
				lock (ModifyRenderLockObject)
				{
					ClrLinkAnnot.LinkType = value;
				}
			}
		}

		public LinkHighlightingMode HighlightingMode
		{
			get { return ClrLinkAnnot.HighlightMode; }
			set
			{
				lock (ModifyRenderLockObject)
				{
					ClrLinkAnnot.HighlightMode = value;
				}
			}
		}

		public List<Regn> QuardRects
		{
			// Both directions convert through ClrConvertTools, and the setter replaces the whole
			// native quad list under the render lock.
			get { return ClrConvertTools.ClrRegns2Regns(ClrLinkAnnot.QuardPoints); }
			set { lock (ModifyRenderLockObject) { ClrLinkAnnot.QuardPoints = ClrConvertTools.Regns2ClrRegns(value); } }
		}

		public int LinkTargetPageIndex
		{
			get { return (int)ClrLinkAnnot.Target.mPage; }
			set
			{
				// The target is replaced as a whole: the new one keeps the current position and
				// takes the new page. It is written only when the page differs, so setting 3 while
				// mPage is 3 leaves the native target untouched.
				ClrLinkAnnot.ClrTarget target = new ClrLinkAnnot.ClrTarget();
				target.position = ClrLinkAnnot.Target.position;
				target.mPage = (uint)value;
				if (value != ClrLinkAnnot.Target.mPage)
				{
					lock (ModifyRenderLockObject)
					{
						ClrLinkAnnot.Target = target;
					}
				}
			}
		}

		public PointF LinkTargetPosition
		{
			get { return ClrConvertTools.ClrPoint2Point(ClrLinkAnnot.Target.position); }
			set
			{
				// Keeps the current page and swaps in the converted position. Unlike the page
				// setter, it writes even when the value is unchanged.
				ClrLinkAnnot.ClrTarget target = new ClrLinkAnnot.ClrTarget() { mPage = ClrLinkAnnot.Target.mPage, position = ClrConvertTools.Point2ClrPoint(value) };
				lock (ModifyRenderLockObject)
				{
					ClrLinkAnnot.Target = target;
				}
			}
		}

		public string ActionUri
		{
			get { return ClrLinkAnnot.ActionURI.URI; }
			set
			{
				// The whole URI action is rebuilt, carrying over the current IsMap flag.
				ClrActionURI aURI = new ClrActionURI() { IsMap = ActionUriIsMap, URI = value };
				lock (ModifyRenderLockObject)
				{
					ClrLinkAnnot.ActionURI = aURI;
				}
			}
		}

		public bool ActionUriIsMap
		{
			get { return ClrLinkAnnot.ActionURI.IsMap; }
			set
			{
				ClrActionURI aURI = new ClrActionURI() { IsMap = value, URI = ActionUri };
				lock (ModifyRenderLockObject)
				{
					ClrLinkAnnot.ActionURI = aURI;
				}
			}
		}

		public bool Contains(PointF pt)
		{
			// With no quad regions the annotation rectangle decides. Otherwise a point inside any
			// one quad is a hit, and the rectangle is not consulted.
			var linkQuads = QuardRects;
			if (linkQuads == null || linkQuads.Count == 0)
			{
				return Rect.Contains(pt);
			}

			foreach (var quad in linkQuads)
			{
				if (quad.Contains(pt)) { return true; }
			}
			return false;
		}
	}
}
