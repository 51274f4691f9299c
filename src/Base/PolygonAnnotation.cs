/*
 * Wraps a native polygon or polyline annotation, keeping a managed vertex list, the native vertex
 * array and the bounding Rect in step. Reading Vertices loads the points from the native object; a
 * ListChanged handler then pushes each edit back and recomputes Rect. Writes to native state
 * happen under ModifyRenderLockObject. Serialization stores the intent, line endings and the
 * vertices read back from the native object. Cloud intents take their bounds from a generated
 * cloud path instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;
using nsPDFEditor_CLR;
using Rectangle = System.Drawing.Rectangle;

namespace PdfEditor.Base
{
  /// <summary>
  /// Annotation whose shape is a vertex list, drawn as lines or as a cloud depending on PolyIntent.
  /// </summary>
  [Serializable]
  public class PolygonAnnotation : MarkupAnnotWithPopup
  {
    /// <summary>
    /// Cached managed copy of the native vertices; subscribed to vertices_ListChanged while held.
    /// </summary>
    private List2<PointF> vertices;

    public PolygonAnnotation(AnnotationType type)
      : base(type, null)
    {
      AnnotationPath = new PolygonAnnotationPath();
    }

    /// <summary>
    /// Vertices is set after PolyIntent, so its setter already pushes points and computes Rect. For
    /// clouds, Rect is then replaced by the cloud path bounds, which needs AnnotationPath created
    /// first.
    /// </summary>
    public PolygonAnnotation(SerializationInfo info,
      StreamingContext context)
      : base(info, context)
    {
      PolyIntent = (PolyIntent) info.GetValue("PolyIntent", typeof(PolyIntent));
      LineEndingStyles = (LineEndingStyle[]) info.GetValue("LineEndingStyles", typeof (LineEndingStyle[]));
      Vertices = (List2<PointF>) info.GetValue("Vertices", typeof (List2<PointF>));
      AnnotationPath = new PolygonAnnotationPath();
      if (PolyIntent == PolyIntent.PolygonCloud)
      {
        PolygonPath = AnnotationPath.GraphicsPathFromCloud(this);
        Rect = PolygonPath.GetBounds();
      }
    }

    public override void GetObjectData(SerializationInfo info,
      StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("PolyIntent", PolyIntent);
      info.AddValue("LineEndingStyles", LineEndingStyles);
      // Saves a fresh list built from the native array, not the cached list.
      info.AddValue("Vertices", GetFromClrVertices());
    }

    [XmlIgnore]
    public virtual ClrPolyAnnot ClrPolyAnnot
    {
      get { return (ClrPolyAnnot) base.ClrAnnotation; }
      set { base.ClrAnnotation = value; }
    }

    public override ClrAnnotation ClrAnnotation
    {
      get { return ClrPolyAnnot; }
      set { ClrPolyAnnot = (ClrPolyAnnot) value; }
    }

    public PolyIntent PolyIntent
    {
      get { return ClrPolyAnnot.It; }
      set
      {
        lock (ModifyRenderLockObject)
        {
          ClrPolyAnnot.It = value;
        }
      }
    }

    /// <summary>
    /// Index 0 is the start style and index 1 the end style; the setter needs an array of at least
    /// two elements.
    /// </summary>
    public LineEndingStyle[] LineEndingStyles
    {
      get { return new[] {StartEndingStyle, EndEndingStyle}; }
      set
      {
        var clrs = new[]
        {(ClrLineEndingStylesEnum) value[0], (ClrLineEndingStylesEnum) value[1]};
        lock (ModifyRenderLockObject)
        {
          ClrPolyAnnot.LineEndingStyle = clrs;
        }
      }
    }

    public LineEndingStyle StartEndingStyle
    {
      get { return (LineEndingStyle) ClrPolyAnnot.LineEndingStyle[0]; }
      set
      {
        // Builds a new two-element array keeping the current end style, since the native property
        // is replaced whole.
        var clrs = new[]
        {(ClrLineEndingStylesEnum) value, ClrPolyAnnot.LineEndingStyle[1]};
        lock (ModifyRenderLockObject)
        {
          ClrPolyAnnot.LineEndingStyle = clrs;
        }
      }
    }

    public LineEndingStyle EndEndingStyle
    {
      get { return (LineEndingStyle) ClrPolyAnnot.LineEndingStyle[1]; }
      set
      {
        var clrs = new[]
        {ClrPolyAnnot.LineEndingStyle[0], (ClrLineEndingStylesEnum) value};
        lock (ModifyRenderLockObject)
        {
          ClrPolyAnnot.LineEndingStyle = clrs;
        }
      }
    }

    public List2<PointF> Vertices
    {
      get
      {
        // An empty cache is refilled from the native object, with the handler moved to the new
        // list so it is not attached twice.
        if (vertices == null || vertices.Count == 0)
        {
          if (vertices != null)
            vertices.ListChanged -= vertices_ListChanged;
          vertices = GetFromClrVertices();
          vertices.ListChanged += vertices_ListChanged;
        }
        return vertices;
      }
      // Assigning the same list again still re-attaches the handler and re-syncs; null clears the
      // cache without touching native data.
      set
      {
        if (vertices != null)
          vertices.ListChanged -= vertices_ListChanged;
        vertices = value;
        if (vertices != null)
        {
          vertices.ListChanged += vertices_ListChanged;
          Set2ClrVertices(value);
          ReCalcRect();
        }
      }
    }

    /// <summary>
    /// After this, edits to the list no longer reach the native object or Rect until Vertices is
    /// assigned again.
    /// </summary>
    public void StopSyncVertices()
    {
      if (vertices == null) return;
      vertices.ListChanged -= vertices_ListChanged;
    }

    public GraphicsPath PolygonPath
    {
      get { return Path; }
      set { Path = value; }
    }

    public PolygonAnnotationPath AnnotationPath { get; set; }

    /// <summary>
    /// Shifts each vertex in place, then reassigns the list so the setter writes the native array
    /// and recomputes Rect.
    /// </summary>
    public override void Offset(float x, float y)
    {
      base.Offset(x, y);
      List2<PointF> tempVertices = Vertices;
      PointF temp = PointF.Empty;
      for (int i = 0; i < tempVertices.Count; i++)
      {
        temp = tempVertices[i];
        temp.X += x;
        temp.Y += y;
        tempVertices[i] = temp;
      }
      Vertices = tempVertices;
    }

    protected override void OnDraw(Graphics g)
    {
      base.OnDraw(g);
      DrawPolygon(g);
    }

    /// <summary>
    /// DrawLines draws an open path with no segment from the last point back to the first, and
    /// throws if given fewer than two points.
    /// </summary>
    protected virtual void DrawPolygon(Graphics g)
    {
      using (var pen = new Pen(InnerColor))
      {
        switch (PolyIntent)
        {
          case PolyIntent.PolygonDimension:
          case PolyIntent.PolyLineDimension:
            List<PointF> tempPoints =
              Vertices;
            g.DrawLines(pen, tempPoints.ToArray());
            break;
          case PolyIntent.PolygonCloud:
            var cloud = new PdfCloud {PolygonPoints = Vertices};
            cloud.Draw(g);
            break;
          default:
            // Any other intent is drawn as plain lines.
            g.DrawLines(pen, Vertices.ToArray());
            break;
        }
      }
    }

    /// <summary>
    /// Syncs the whole list to native and recomputes bounds on any change.
    /// </summary>
    private void vertices_ListChanged(object sender, EventArgs e)
    {
      Set2ClrVertices(Vertices);
      ReCalcRect();
    }

    private List2<PointF> GetFromClrVertices()
    {
      var points = new List2<PointF>();
      for (int i = 0; i < ClrPolyAnnot.Vertices.Length; i++)
      {
        points.Add(ClrConvertTools.ClrPoint2Point(ClrPolyAnnot.Vertices[i]));
      }
      return points;
    }

    /// <summary>
    /// Converts each point and replaces the native array in one locked assignment.
    /// </summary>
    private void Set2ClrVertices(List<PointF> points)
    {
      var list = new List<ClrPoint>();
      foreach (PointF point in points)
      {
        list.Add(ClrConvertTools.Point2ClrPoint(point));
      }
      lock (ModifyRenderLockObject)
      {
        ClrPolyAnnot.Vertices = list.ToArray();
      }
    }

    /// <summary>
    /// Computes the axis-aligned bounds of the vertices. Example: (1,5), (4,2), (3,8) give left 1,
    /// top 2, right 4, bottom 8, a 3 by 6 rectangle.
    /// </summary>
    private void ReCalcRect()
    {
      if (Vertices == null || Vertices.Count == 0)
      {
        Rect = RectangleF.Empty;
        return;
      }
      float left, right, top, bottom;
      left = Vertices[0].X;
      right = Vertices[0].X;
      top = Vertices[0].Y;
      bottom = Vertices[0].Y;
      foreach (PointF point in Vertices)
      {
        // The else is sound because left and right both start at the first vertex, so one point
        // cannot be below left and above right at once.
        if (point.X < left)
          left = point.X;
        else if (point.X > right)
          right = point.X;
        if (point.Y < top)
          top = point.Y;
        else if (point.Y > bottom)
          bottom = point.Y;
      }
      Rect = RectangleF.FromLTRB(left, top, right, bottom);
    }
  }
}
