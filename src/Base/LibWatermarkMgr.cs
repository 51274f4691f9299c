/*
 * Manages the watermarks of one PdfDocument by forwarding add, delete, replace, preview and count
 * requests to the document's native watermark collection. It also turns WatermarkInfo settings
 * into native watermark objects. The native collection is fetched once on first use and cached.
 * Most changing calls lock ModifyRenderLockObject, which is the ClrConvertTools instance, so that
 * property must be set before those calls. Change notifications arrive in DoNotifyEvent, which
 * raises OnWatermarkEvent and marks the document as savable. A separate group of methods adds,
 * updates or removes a fixed Register watermark built from GetDefaultRegWatermark, and they do
 * nothing when the version type is Beta.
 */
using System;
using System.Drawing;
using PdfEditor.BLL;
using PdfEditor.Forms;
using PdfEditor.Properties;
using System.Collections.Generic;
using nsPDFEditor_CLR;
using System.Xml.Serialization;

namespace PdfEditor.Base
{
    public class LibWatermarkMgr : LibBaseMgr
    {
        private PdfDocument document;
        public LibWatermarkMgr(PdfDocument docObj)
        {
            document = docObj;
        }
        #region viriable
        private event PDFNotifyEventHandler watermarkEvented;

        private nsPDFEditor_CLR.ClrWatermarks libObj;
        #endregion

        #region define var
        public ClrConvertTools ClrConvertTools
        {
            get;
            set;
        }

        /// <summary>
        /// The lock target is the ClrConvertTools instance itself. A C# lock on null throws
        /// ArgumentNullException, so every locking member here depends on ClrConvertTools having
        /// been assigned.
        /// </summary>
        public object ModifyRenderLockObject
        {
            get
            {
                return ClrConvertTools;
            }
        }

        public event PDFNotifyEventHandler OnWatermarkEvent
        {
            add
            {
                watermarkEvented += value;
            }
            remove
            {
                watermarkEvented -= value;
            }
        }

        /// <summary>
        /// Only the set, delete and modify watermark notifications are accepted. Each one raises
        /// OnWatermarkEvent if anyone has subscribed, then sets CanSave. Any other notification id
        /// throws ArgumentException.
        /// </summary>
        protected override void DoNotifyEvent(Object sender, PdfEventArgs e)
        {
            switch (e.NotifyId)
            {
                case ClrNotification.ClrTNotifyID.NI_SET_WATERMARK_MSG:
                case ClrNotification.ClrTNotifyID.NI_DEL_WATERMARK_MSG:
                case ClrNotification.ClrTNotifyID.NI_MOD_WATERMARK_MSG:
                    if (watermarkEvented != null)
                        watermarkEvented(sender, e);
                    document.CanSave = true;
                    break;
                default:
                    throw new ArgumentException();
            }
        }

        public bool Add(ClrWatermark watermark)
        {
            lock (ModifyRenderLockObject)
            {
                return Watermarks.Add(watermark, NotifyObj);
            }
        }

        public bool Delete(ClrWatermark watermark)
        {
            lock (ModifyRenderLockObject)
            {
                return Watermarks.Delete(watermark, NotifyObj);
            }
        }

        public bool DeleteAll()
        {
            lock (ModifyRenderLockObject)
            {
                return Watermarks.DeleteAll(NotifyObj);
            }
        }

        /// <summary>
        /// Reads without taking the lock, unlike the members that change the collection; Count does
        /// the same.
        /// </summary>
        public ClrWatermark this[int index]
        {
            get
            {
                return Watermarks[index];
            }
        }

        public ClrWatermark CreateNewWatermark()
        {
            lock (ModifyRenderLockObject)
            {
                return Watermarks.CreateWatermark();
            }
        }

        public int Count
        {
            get
            {
                return Watermarks.Count;
            }
        }

        public bool Replace(List<ClrWatermark> oldWatermarks, ClrWatermark newWatermark)
        {
            lock (ModifyRenderLockObject)
            {
                // Swaps the listed existing watermarks for one new watermark in a single native
                // call.
                return Watermarks.Replace(oldWatermarks, newWatermark, NotifyObj);
            }
        }

        public nsPDFEditor_CLR.ClrRenderBitmap Preview(nsPDFEditor_CLR.ClrWatermark elem, List<nsPDFEditor_CLR.ClrWatermark> watermarksToReplace, nsPDFEditor_CLR.ClrPage page,
            nsPDFEditor_CLR.ClrRect rect, int rotation, float dpi)
        {
            lock (ModifyRenderLockObject)
            {
                // Watermarks.Preview draws into the document's page render, and DetachOutput hands
                // the resulting bitmap to the caller. All of this runs under the lock, so no other
                // locked change can alter the collection during the preview.
                ClrPageRender render = document.GetPagesRender();
                Watermarks.Preview(elem, watermarksToReplace, page, render, dpi, rect, rotation);
                return render.DetachOutput();
            }
        }
        #endregion


        #region 支持Register水印
        /// <summary>
        /// 增加Register
        /// </summary>
        /// <returns></returns>
        public bool AddRegisterWatermarks()
        {
            lock (ModifyRenderLockObject)
            {
                // Beta builds return false before touching the document, so the Register watermark
                // is never added there.
                if (AppEnvironment.VersionType == VersionType.Beta)
                {
                    return false;
                }
                // An existing Register watermark is updated rather than added a second time.
                // Otherwise the default settings are converted with InfoToClr and added.
                if (ExistsRegisterWatermark)
                {
                    return document.ClrDocument.UpdateRegisterWateramrks(NotifyObj);
                }
                else
                {


                    return document.ClrDocument.AddRegisterWatermarks(InfoToClr(this, GetDefaultRegWatermark()), NotifyObj);
                }
            }
        }

        /// <summary>
        /// 去除Register
        /// </summary>
        /// <returns></returns>
        public bool RemoveRegisterWatermarks()
        {
            lock (ModifyRenderLockObject)
            {
                if (AppEnvironment.VersionType == VersionType.Beta)
                {
                    return false;
                }
                // A false result can mean a Beta build, no Register watermark present, or a false
                // result from the native removal.
                if (ExistsRegisterWatermark)
                {
                    return document.ClrDocument.RemoveRegisterWatermarks(NotifyObj);
                }
                else
                {
                    return false;
                }
            }
        }

        public bool ExistsRegisterWatermark
        {
            get
            {
                // The two methods above call this while already holding the lock. C# locks are
                // re-entrant on the same thread, so taking it again does not block.
                lock (ModifyRenderLockObject)
                {
                    return document.ClrDocument.NeedRemoveRegisterWatermarks();
                }
            }
        }

        public nsPDFEditor_CLR.ClrWatermarks Watermarks
        {
            get
            {
                // Fetched on first use and cached in libObj without locking; later calls reuse the
                // same object.
                if (libObj == null)
                    libObj = document.ClrDocument.GetWatermarks();
                return libObj;
            }
        }



        public WatermarkInfo GetDefaultRegWatermark()
        {
            // Covers pages 1 through the document's page count and uses the RegisterWatermark
            // resource image, with no rotation and in front of the page content. Traced through
            // InfoToClr, VerticalAlign 2 maps to top and HorizontalAlign 0 maps to left, each with
            // an offset of 10. The watermark therefore sits near the top-left corner.
            WatermarkInfo info = new WatermarkInfo();
            info.BeginPage = 1;
            info.EndPage = document.PageCount;
            info.ElementType = ClrWaterElementType.Html;
            info.Image = Resources.RegisterWatermark;
            info.Rotation = 0;
            info.VerticalAlign = 2;
            info.VerticalDistance = 10;
            info.HorizontalAlign = 0;
            info.HorizontalDistance = 10;
            info.AppearBehind = false;

            return info;
        }

        /// <summary>
        /// 将变量转化为原生Clr数据格式
        /// </summary>
        public static ClrWatermark InfoToClr(LibWatermarkMgr watermarkMgr, WatermarkInfo info)
        {
            // Returns null for a missing manager or info. Below, it also returns null for an Html
            // element with no image or a text element with empty text. In each of those cases no
            // native watermark is created.
            if (watermarkMgr == null || info == null)
            {
                return null;
            }
            ClrWaterElement element = null;
            switch (info.ElementType)
            {
                case ClrWaterElementType.Html:
                    {
                        if (info.Image == null)
                            return null;
                        info.ElementType = ClrWaterElementType.Html;

                        ClrWaterImage elem = new ClrWaterImage();
                        try
                        {
                            // The image is copied into a new Bitmap for the native element. If
                            // that fails, the error message is shown to the user and element stays
                            // null.
                            elem.Bitmap = new Bitmap(info.Image);
                            element = elem;
                        }
                        catch (Exception ex)
                        {
                            MsgForm.ShowError(ex.Message);
                        }
                    }
                    break;
                case ClrWaterElementType.Image:
                    break;
                case ClrWaterElementType.VectorText:
                    break;
                case ClrWaterElementType.Text:
                default:
                    {
                        if (string.IsNullOrEmpty(info.Text))
                            return null;
                        // Any unlisted element type falls into this branch and is rewritten to
                        // Text on the caller's info object.
                        info.ElementType = ClrWaterElementType.Text;

                        ClrWaterText text = new ClrWaterText();
                        text.Text = info.Text;

                        ClrWaterFont font = new ClrWaterFont();
                        font.Name = info.FontFamilyName;
                        font.Style = info.FontStyle;
                        font.Size = (float)info.FontSize;

                        text.Font = font;
                        ClrWaterColor clrColor = new ClrWaterColor();
                        // Color channels go from 0–255 bytes to 0–1 floats; for example, a red
                        // byte of 255 gives 1.0 and 51 gives 0.2.
                        clrColor.Alpha = (float)info.TextColor.A / 255;
                        clrColor.R = (float)info.TextColor.R / 255;
                        clrColor.G = (float)info.TextColor.G / 255;
                        clrColor.B = (float)info.TextColor.B / 255;

                        text.Color = clrColor;
                        text.Underline = info.Underline;

                        element = text;
                    }
                    break;
            }

            // The native watermark is created only after the element checks above, so their early
            // returns create nothing.
            ClrWatermark watermark = watermarkMgr.CreateNewWatermark();
            watermark.InsertElement(element);
            watermark.Rotation = info.Rotation;
            // Opacity and RelativeScale are percentages; the constructor defaults of 100 and 50
            // become 1.0 and 0.5.
            watermark.Opacity = (float)info.Opacity / 100;
            watermark.Scale = (float)info.RelativeScale / 100;
            // AppearBehind sets Bottom; otherwise Top is set. Only one of the two flags is set
            // here.
            if (info.AppearBehind)
            {
                watermark.Bottom = true;
            }
            else
            {
                watermark.Top = true;
            }
            {
                nsPDFEditor_CLR.ClrWatermark.WatermarkLocation location = new nsPDFEditor_CLR.ClrWatermark.WatermarkLocation();
                // Vertically, 0 maps to bottom, 1 to center and any other value to top.
                // Horizontally, 0 maps to left, 1 to center and any other value to right.
                location.VerticalBase = info.VerticalAlign == 0 ? ClrPosKind.PosKindBottom :
                    (info.VerticalAlign == 1 ? ClrPosKind.PosKindCenter : ClrPosKind.PosKindTop);
                location.HorizontalBase = info.HorizontalAlign == 0 ? ClrPosKind.PosKindLeft :
                    (info.HorizontalAlign == 1 ? ClrPosKind.PosKindCenter : ClrPosKind.PosKindRight);

                location.VerticalDistance = info.VerticalDistance;
                location.HorizontalDistance = info.HorizontalDistance;
                watermark.Location = location;
            }
            {
                nsPDFEditor_CLR.ClrWatermark.WatermarkPageRange range = new nsPDFEditor_CLR.ClrWatermark.WatermarkPageRange();
                range.BeginPage = info.BeginPage;
                range.EndPage = info.EndPage;
                range.AddKind = 0;//水印类型始终添加到页面，不覆盖

                watermark.PageRange = range;
            }

            return watermark;
        }
        #endregion
    }

    /// <summary>
    /// Plain settings for one watermark, read by InfoToClr. The constructor's defaults give a
    /// watermark centered on both axes, rotated 45 degrees, fully opaque and behind the page
    /// content, with 24-point Tahoma black text.
    /// </summary>
    public class WatermarkInfo
    {
        public WatermarkInfo()
        {
            FontFamilyName = "Tahoma";
            FontSize = 24;
            TextColor = Color.Black;
            ImageScale = 50;
            Rotation = 45;
            Opacity = 100;

            RelativeValid = true;
            RelativeScale = 50;

            VerticalAlign = 1;
            VerticalDistance = 0;
            HorizontalAlign = 1;
            HorizontalDistance = 0;

            PageRangeKind = ClrAddKind.ClrAddKindPagesOver;
            BeginPage = 1;
            AppearBehind = true;
        }

        #region public Data
        public string Name
        {
            get;
            set;
        }
        public ClrWaterElementType ElementType
        {
            get;
            set;
        }

        public string Text
        {
            get;
            set;
        }
        public string FontFamilyName
        {
            get;
            set;
        }
        public nsPDFEditor_CLR.ClrFontStyle FontStyle
        {
            get;
            set;
        }
        public float FontSize
        {
            get;
            set;
        }
        public bool Underline
        {
            set;
            get;
        }
        /// <summary>
        /// Color is left out of XML serialization. TextColorArgb carries it instead as one ARGB
        /// integer; for example, Color.Black is stored as -16777216.
        /// </summary>
        [XmlIgnore]
        public Color TextColor
        {
            get;
            set;
        }
        public int TextColorArgb
        {
            get { return TextColor.ToArgb(); }
            set { TextColor = Color.FromArgb(value); }
        }

        public string ImageFileName
        {
            get;
            set;
        }
        /// <summary>
        /// The image itself is not written to XML; only ImageFileName is.
        /// </summary>
        [XmlIgnore]
        public Image Image
        {
            get;
            set;
        }
        public int ImageScale
        {
            get;
            set;
        }

        public int Rotation//degree
        {
            get;
            set;
        }
        public int Opacity //over all opacity ratio;
        {
            get;
            set;
        }
        public bool RelativeValid
        {
            get;
            set;
        }
        public int RelativeScale //relative Scale;
        {
            get;
            set;
        }

        public bool AppearBehind
        {
            get;
            set;
        }
        public int VerticalDistance//voffsetter distance 
        {
            get;
            set;
        }
        public int VerticalAlign//valign:top(0)，center(1),bottom(2)
        {
            get;
            set;
        }
        public int HorizontalDistance//HOFFSET=hoffsetter distance 
        {
            get;
            set;
        }
        public int HorizontalAlign//hAlign:left(0),center(1),right(2)
        {
            get;
            set;
        }
        /// <summary>
        /// The page range fields are not written to XML. A reloaded info therefore has BeginPage 1
        /// from the constructor and EndPage 0 until it is set.
        /// </summary>
        [XmlIgnore]
        public nsPDFEditor_CLR.ClrAddKind PageRangeKind
        {
            get;
            set;
        }
        [XmlIgnore]
        public int BeginPage
        {
            get;
            set;
        }
        [XmlIgnore]
        public int EndPage
        {
            get;
            set;
        }
        #endregion
    }

}
