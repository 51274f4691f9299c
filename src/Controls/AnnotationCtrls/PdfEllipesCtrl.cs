/*
 * Shows an ellipse annotation, keeping it in the base Annotation property behind a typed
 * EllipesAnnotation view. On mouse press it decides whether dragging may start, and the answer
 * depends on whether the ellipse is filled. After each move it raises an annotation-changed event,
 * and when drawing it outlines the annotation's areas.
 */
using System.Drawing;
using PdfEditor.Base;
using System.Drawing.Drawing2D;

using System.Drawing.Text;

using System.ComponentModel;

namespace PdfEditor.Controls.AnnotationCtrls
{
	public class PdfEllipesCtrl : PdfAnnotation
	{
		//容器  
		private System.ComponentModel.IContainer components;  

		public PdfEllipesCtrl()
		{
			InitializeComponent();
		}


		/// <summary>
		/// 获取或设置，这个控件关联的 Annotation
		/// </summary>
		public override PdfEditor.Base.Annotation Annotation
		{
			get
			{
				return this.EllipesAnnotation;
			}
			set
			{
				// The cast throws InvalidCastException if an annotation of another type is
				// assigned.
				this.EllipesAnnotation = (PdfEditor.Base.EllipesAnnotation)value;
			}
		}

		/// <summary>
		/// 获取或设置，这个控件关联的 EllipesAnnotation
		/// </summary>
		public virtual PdfEditor.Base.EllipesAnnotation EllipesAnnotation
		{
			get
			{
				// The cast passes null through unchanged.
				return (PdfEditor.Base.EllipesAnnotation)base.Annotation;
			}
			set
			{
				base.Annotation = value;
			}
		}

		/// <summary>
		/// 在鼠标按下时，检查指定的 鼠标位置，是否在内容可见区域上
		/// </summary>
		/// <param name="mouseLocation">鼠标的本控件位置</param>
		/// <returns>布尔值,True:是，可见; False:否，不可见</returns>
		protected override bool GetIsCanDrag(Point mouseLocation)
		{
			//如果椭圆未填像，则只允许 画在线上才能移动

			if (this.EllipesAnnotation.InnerColor.ToArgb() != System.Drawing.Color.Transparent.ToArgb())
			{
				//这里应该使用 椭圆的 Path 进行判断
				GraphicsPath path = new GraphicsPath();
				// With any non-transparent fill, a press anywhere inside the ellipse inscribed in
				// ContentRect counts as a hit.
				path.AddEllipse(this.ContentRect);
				Region rgn = new Region(path);

				return rgn.IsVisible(mouseLocation);
			}
			else
			{
				// An unfilled ellipse leaves the hit decision to the base control.
				return base.GetIsCanDrag (mouseLocation);
			}
		}

		/// <summary>
		/// 当内容移动后
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMovedGraphic(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMovedGraphic (e);
			// After the base move handling, listeners learn the annotation's position changed.
			this.OnAnnotationChanged(new AnnotEventArgs(this.Annotation));
		}

		/// <summary>
		/// 绘制内容
		/// </summary>
		/// <param name="g"></param>
		protected override void OnDrawAnnotation(Graphics g)
		{
			base.OnDrawAnnotation(g);

			if (this.Annotation != null)
			{
				// Ceiling turns the float rectangle into whole pixels, rounding up.
				g.DrawRectangle(Pens.LightSkyBlue,  System.Drawing.Rectangle.Ceiling(this.Annotation.Rect) );
				g.DrawRectangle(Pens.LightSkyBlue, this.ContentBounds );
			}
		}

		/// <summary>
		/// 释放所有使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{

			// The components are disposed only on an explicit Dispose, not from finalization.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用
		/// 代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
