// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: page rendering on a worker thread.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;

namespace nsPDFEditor_CLR
{
    /// <summary>One render request: the pixel region rect of page at dpi.</summary>
    public class ClrRenderTask : IDisposable
    {
        public ClrRenderTask(ClrPage page, ClrRect rect, int rotate, float dpi, bool original, ClrNotification notify)
        {
            this.Page = page;
            this.Rect = rect;
            this.Rotate = rotate;
            this.Dpi = dpi;
            this.Original = original;
            this.Notify = notify;
        }

        public ClrPage Page { get; private set; }
        internal ClrRect Rect { get; private set; }
        internal int Rotate { get; private set; }
        internal float Dpi { get; private set; }
        /// <summary>Without annotations.</summary>
        internal bool Original { get; private set; }
        internal ClrNotification Notify { get; private set; }

        /// <summary>Nothing to free: the renderer keeps the task it was handed.</summary>
        public void Dispose() { }
    }

    /// <summary>
    /// The renderer of a document: AddtoNextTask queues and returns at once; a worker thread renders each task
    /// and calls the task's Notify(…, page number) with the bitmap ready for DetachOutput.
    /// </summary>
    public class ClrPageRender
    {
        private readonly Queue<ClrRenderTask> queue = new Queue<ClrRenderTask>();
        private Thread worker;
        private ClrRenderBitmap output;

        internal ClrPageRender(ClrDocument document)
        {
            this.Document = document;
        }

        internal ClrDocument Document { get; private set; }

        internal bool Released { get; private set; }

        public bool AddtoNextTask(ClrRenderTask task)
        {
            if (task == null || this.Released) return false;
            lock (this.queue)
            {
                this.queue.Enqueue(task);
                if (this.worker == null)
                {
                    this.worker = new Thread(this.Run) { IsBackground = true, Name = "ClrPageRender" };
                    this.worker.Start();
                }
                Monitor.Pulse(this.queue);
            }
            return true;
        }

        /// <summary>Hands over the bitmap of the task being notified (or of the last preview).</summary>
        public ClrRenderBitmap DetachOutput()
        {
            return Interlocked.Exchange(ref this.output, null);
        }

        /// <summary>Stores a bitmap for DetachOutput (synchronous previews).</summary>
        internal void SetOutput(ClrRenderBitmap bitmap)
        {
            ClrRenderBitmap old = Interlocked.Exchange(ref this.output, bitmap);
            if (old != null) old.Bitmap.Dispose();
        }

        /// <summary>Stops the worker without waiting for it.</summary>
        public void Release(bool flag)
        {
            lock (this.queue)
            {
                this.Released = true;
                this.queue.Clear();
                Monitor.PulseAll(this.queue);
            }
        }

        private void Run()
        {
            while (true)
            {
                ClrRenderTask task;
                lock (this.queue)
                {
                    while (this.queue.Count == 0 && !this.Released)
                        Monitor.Wait(this.queue);
                    if (this.Released) return;
                    task = this.queue.Dequeue();
                }
                Bitmap bitmap;
                lock (Pdfium.Sync)
                    bitmap = Render(task.Page, task.Rect, task.Dpi, task.Rotate, task.Original);
                if (bitmap == null) continue;
                if (task.Notify == null || this.Released)
                {
                    bitmap.Dispose();
                    continue;
                }
                this.SetOutput(new ClrRenderBitmap(bitmap));
                try
                {
                    task.Notify.Notify(ClrNotification.ClrTNotifyID.CLR_NOTIFY_TASK_STOP, task.Page.PageNumber);
                }
                catch (Exception e)
                {
                    nsQUARAVIK.nsPdfEditor.Interop.Utility.RaiseWarning(0, "Render notification failed: " + e.Message);
                }
                ClrRenderBitmap left = this.DetachOutput();
                if (left != null) left.Bitmap.Dispose();
            }
        }

        /// <summary>
        /// Renders the pixel region rect (clipped to the page) of page at dpi into a 32bpp ARGB bitmap on white;
        /// original leaves out annotations. Null when nothing is left to draw. Call under Pdfium.Sync.
        /// </summary>
        internal static Bitmap Render(ClrPage page, ClrRect rect, float dpi, int rotate, bool original)
        {
            IntPtr handle = page.Handle;
            if (handle == IntPtr.Zero) return null;
            float zoom = dpi / 72f;
            bool turned = (rotate & 1) != 0;
            int fullW = (int)Math.Round((turned ? Pdfium.FPDF_GetPageHeightF(handle) : Pdfium.FPDF_GetPageWidthF(handle)) * zoom);
            int fullH = (int)Math.Round((turned ? Pdfium.FPDF_GetPageWidthF(handle) : Pdfium.FPDF_GetPageHeightF(handle)) * zoom);
            int x0 = Math.Max(0, (int)rect.Left), y0 = Math.Max(0, (int)rect.Top);
            int x1 = Math.Min(fullW, (int)Math.Ceiling(rect.Right)), y1 = Math.Min(fullH, (int)Math.Ceiling(rect.Bottom));
            if (x1 <= x0 || y1 <= y0) return null;
            Bitmap bmp = new Bitmap(x1 - x0, y1 - y0, PixelFormat.Format32bppArgb);
            BitmapData bd = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            try
            {
                IntPtr fb = Pdfium.FPDFBitmap_CreateEx(bmp.Width, bmp.Height, Pdfium.FPDFBitmap_BGRA, bd.Scan0, bd.Stride);
                Pdfium.FPDFBitmap_FillRect(fb, 0, 0, bmp.Width, bmp.Height, 0xFFFFFFFF);
                Pdfium.FPDF_RenderPageBitmap(fb, handle, -x0, -y0, fullW, fullH, rotate & 3, original ? 0 : Pdfium.FPDF_ANNOT);
                Pdfium.FPDFBitmap_Destroy(fb);
            }
            finally
            {
                bmp.UnlockBits(bd);
            }
            return bmp;
        }
    }
}
