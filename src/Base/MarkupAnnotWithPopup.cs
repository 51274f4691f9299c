/*
 * Extends a markup annotation with a companion PopupAnnotation that wraps the native popup of the
 * same ClrMarkupAnnotWithPopup. The two are kept in step on construction, on deserialization and
 * when the coordinate converter changes. The Path property translates the native drawing path
 * point by point through ClrConvertTools, in one direction on read and the other on write, and
 * leaves the path types unchanged.
 */
using nsPDFEditor_CLR;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;


namespace PdfEditor.Base
{
	[Serializable]
	public class MarkupAnnotWithPopup : MarkupAnnotation
	{
		private PopupAnnotation popupAnnot;

		protected MarkupAnnotWithPopup(AnnotationType type, ClrMarkupAnnotWithPopup annot) :
			base(type, annot)
		{
			PopupAnnot = new PopupAnnotation(ClrMarkupAnnotWithPopup.Popup);
		}

		protected MarkupAnnotWithPopup(SerializationInfo info, StreamingContext context) :
			base(info, context)
		{
			PopupAnnot = (PopupAnnotation)info.GetValue("PopupAnnot", typeof(PopupAnnotation));
			// After deserialization the popup's native object is attached back to the native
			// markup annotation, so both wrappers refer to one native popup.
			ClrMarkupAnnotWithPopup.Popup = PopupAnnot.ClrPopupAnnot;
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("PopupAnnot", PopupAnnot);
		}

		[XmlIgnore]
		public virtual ClrMarkupAnnotWithPopup ClrMarkupAnnotWithPopup
		{
			// Reads base.ClrAnnotation directly, because going through the overridden property
			// would recurse.
			get { return (ClrMarkupAnnotWithPopup)base.ClrAnnotation; }
			set { base.ClrAnnotation = value; }
		}

		[XmlIgnore]
		public override ClrAnnotation ClrAnnotation
		{
			get
			{
				return ClrMarkupAnnotWithPopup;
			}
			set
			{
				// A value that is not a ClrMarkupAnnotWithPopup fails the cast with
				// InvalidCastException.
				ClrMarkupAnnotWithPopup = (ClrMarkupAnnotWithPopup)value;
			}
		}

		[XmlIgnore]
		public override ClrConvertTools ClrConvertTools
		{
			get
			{
				return base.ClrConvertTools;
			}

			set
			{
				base.ClrConvertTools = value;
				// Keeps the popup on the same converter. The null check covers calls made before
				// PopupAnnot is assigned.
				if (PopupAnnot != null)
				{
					PopupAnnot.ClrConvertTools = value;
				}
			}
		}
		
		public PopupAnnotation PopupAnnot
		{
			get { return popupAnnot; }
			set { popupAnnot = value; }
		}

		
		protected PointF TransformPointToPdf(PointF pt)
		{
			return ClrConvertTools.Point2ClrPoint(pt).PointF;
		}

		protected PointF TransformPointToView(PointF pt)
		{
			return ClrConvertTools.ClrPoint2Point(new ClrPoint(pt));
		}

		public GraphicsPath Path
		{
			get 
			{
				var path = ClrMarkupAnnotWithPopup.Path;
				// A native path with fewer than two points reads as null.
				if (path != null && path.PointCount > 1)
				{
					var pts = new List<PointF>(path.PathPoints);
					for (int i = 0; i < pts.Count; ++i)
					{
						pts[i] = TransformPointToView(pts[i]);
					}
					return new GraphicsPath(pts.ToArray(), path.PathTypes);
				}
				return null;
			}
			set 
			{
				// A null value or one with fewer than two points is ignored, so the existing
				// native path is kept.
				if (value != null && value.PointCount > 1)
				{
					var pts = new List<PointF>(value.PathPoints);
					for (int i = 0; i < pts.Count; ++i)
					{
						pts[i] = TransformPointToPdf(pts[i]);
					}
					ClrMarkupAnnotWithPopup.Path = new GraphicsPath(pts.ToArray(), value.PathTypes);
				}
			}
		}
	}
}
