// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: the open document (load, permissions, save, info).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using nsQUARAVIK.nsPdfEditor.Interop;

namespace nsPDFEditor_CLR
{
    /// <summary>
    /// One PDF document held by PDFium. It is always loaded from memory, so saving over its own file is safe.
    /// Open returns 0, or an OpenFileState code: 1 unknown, 2 file or format, 4 password, 5 security handler, 6 already open.
    /// </summary>
    public partial class ClrDocument : IDisposable
    {
        public enum ClrOpenMode { ClrOpenModeNormal, ClrOpenModeUpdate }
        public enum ClrPermissionType { ClrPermissionTypeOwner, ClrPermissionTypeUser }
        /// <summary>The permission bits of the /P entry (PDF 1.7, table 3.20).</summary>
        public enum ClrEPdfPermessionType
        {
            ePdfPermPrint = 1 << 2, ePdfPermModify = 1 << 3, ePdfPermCopy = 1 << 4, ePdfPermAnnotate = 1 << 5,
            ePdfPermFillForm = 1 << 8, ePdfPermExtract = 1 << 9, ePdfPermAssemble = 1 << 10, ePdfPermPrintHigh = 1 << 11
        }

        public class ClrEPdfPermessions
        {
            internal ClrEPdfPermessions(uint bits) { this.Bits = bits; }
            public uint Bits { get; private set; }
            public bool Has(ClrEPdfPermessionType t) { return (this.Bits & (uint)t) != 0; }
        }

        public class ClrEncryptInfo
        {
            public bool Encrypted { get; internal set; }
            /// <summary>Security handler revision, -1 when not encrypted.</summary>
            public int Revision { get; internal set; }
        }

        public class ClrInformation
        {
            public string Title { get; set; }
            public string Author { get; set; }
            public string Subject { get; set; }
            public string Keywords { get; set; }
            public string Creator { get; set; }
            public string Producer { get; set; }
            public string CreationDate { get; internal set; }
            public string ModDate { get; internal set; }
            /// <summary>PDF version, e.g. "1.7".</summary>
            public string Version { get; internal set; }
        }

        /// <summary>1-based pages [Start, End).</summary>
        public class ClrPageRange
        {
            public uint Start { get; set; }
            public uint End { get; set; }
        }

        public class ClrMergeFileInfo
        {
            public ClrMergeFileInfo() { this.Pages = new List<ClrPageRange>(); }
            public string FileName { get; set; }
            public string Password { get; set; }
            public List<ClrPageRange> Pages { get; private set; }
        }

        public class ClrMergeFileParams
        {
            public ClrMergeFileParams() { this.Files = new List<ClrMergeFileInfo>(); }
            public string OutputFileName { get; set; }
            public List<ClrMergeFileInfo> Files { get; private set; }
        }

        public class ClrExtractParams
        {
            public ClrExtractParams() { this.Pages = new List<ClrPageRange>(); }
            public string FileName { get; set; }
            public List<ClrPageRange> Pages { get; set; }
            public bool ExtraceBookmarks { get; set; }
        }

        private IntPtr handle;
        private IntPtr memory;              // the bytes PDFium reads the document from (FPDF_LoadMemDocument64 keeps no copy)
        private string path;
        private string password;
        private string openPassword;        // the password the file was opened with (its user password unless it was the owner's)
        private bool ownerAuthenticated;
        private ClrOpenMode mode;
        private ClrPageRender render;
        private ClrBookmarks bookmarks;
        private readonly List<ClrPage> openPages = new List<ClrPage>();
        private readonly Dictionary<int, ClrPage> pages = new Dictionary<int, ClrPage>();

        private ClrDocument() { }

        ~ClrDocument()
        {
            this.Dispose();
        }

        public static void GetInstance(ref ClrDocument document)
        {
            Pdfium.Init();
            document = new ClrDocument();
        }

        /// <summary>FPDF_DOCUMENT; use under Pdfium.Sync.</summary>
        internal IntPtr Handle { get { return this.handle; } }

        internal string FilePath { get { return this.path; } }

        /// <summary>Counts loads and page-handle resets (reload, page insert/delete/new): cached readings and handles are stale when it changed.</summary>
        internal int Version { get; private set; }

        /// <summary>Probes a file: 0 when it is a PDF (also when it needs a password), else a PDFium error code.</summary>
        public static int FileInfo(string path, ref ClrFileInformation info)
        {
            Pdfium.Init();
            if (info == null) info = new ClrFileInformation();
            lock (Pdfium.Sync)
            {
                IntPtr doc = Pdfium.FPDF_LoadDocument(path, null);
                if (doc == IntPtr.Zero)
                {
                    int err = (int)Pdfium.FPDF_GetLastError();
                    if (err != Pdfium.ERR_PASSWORD)
                        return err == 0 ? Pdfium.ERR_UNKNOWN : err;
                    info.Encrypted = true;
                    info.NeedPassword = true;
                    return 0;
                }
                int rev = Pdfium.FPDF_GetSecurityHandlerRevision(doc);
                info.Encrypted = rev != -1;
                info.EncryptType = rev > 0 ? (ClrFileInformation.ClrEncryptType)rev : ClrFileInformation.ClrEncryptType.None;
                Pdfium.FPDF_CloseDocument(doc);
                return 0;
            }
        }

        public uint Open(string path, ClrOpenMode mode, string userPwd, string ownerPwd)
        {
            if (this.handle != IntPtr.Zero) return 6;
            byte[] data;
            try
            {
                data = File.ReadAllBytes(path);
            }
            catch (Exception e)
            {
                Utility.RaiseWarning(Pdfium.ERR_FILE, e.Message);
                return Pdfium.ERR_FILE;
            }
            int err;
            lock (Pdfium.Sync)
            {
                err = this.Load(data, ownerPwd);
                if (err == Pdfium.ERR_PASSWORD && userPwd != ownerPwd)
                    err = this.Load(data, userPwd);
            }
            if (err != 0)
            {
                Utility.RaiseWarning(err, "PDFium could not open " + path);
                return err == Pdfium.ERR_FORMAT ? (uint)Pdfium.ERR_FILE : (uint)err;
            }
            this.path = path;
            this.mode = mode;
            this.openPassword = this.password;
            return 0;
        }

        /// <summary>Loads data as this document with the password (under Sync); 0 or the PDFium error.</summary>
        private int Load(byte[] data, string pwd)
        {
            IntPtr mem = Marshal.AllocHGlobal(Math.Max(1, data.Length));
            Marshal.Copy(data, 0, mem, data.Length);
            IntPtr doc = Pdfium.FPDF_LoadMemDocument64(mem, (UIntPtr)data.Length, string.IsNullOrEmpty(pwd) ? null : pwd);
            if (doc == IntPtr.Zero)
            {
                int err = (int)Pdfium.FPDF_GetLastError();
                Marshal.FreeHGlobal(mem);
                return err == 0 ? Pdfium.ERR_UNKNOWN : err;
            }
            this.handle = doc;
            this.memory = mem;
            this.password = pwd;
            this.Version++;
            return 0;
        }

        /// <summary>Closes the page handles and the PDFium document (under Sync).</summary>
        private void Unload()
        {
            this.ClosePageHandles();
            if (this.handle != IntPtr.Zero)
                Pdfium.FPDF_CloseDocument(this.handle);
            if (this.memory != IntPtr.Zero)
                Marshal.FreeHGlobal(this.memory);
            this.handle = IntPtr.Zero;
            this.memory = IntPtr.Zero;
        }

        /// <summary>Closes every loaded FPDF_PAGE; pages load again on their next use (under Sync).</summary>
        internal void ClosePageHandles()
        {
            foreach (ClrPage page in this.openPages)
                page.CloseHandle();
            this.openPages.Clear();
            this.Version++;
        }

        internal void PageOpened(ClrPage page)
        {
            this.openPages.Add(page);
        }

        internal void PageClosed(ClrPage page)
        {
            this.openPages.Remove(page);
        }

        /// <summary>The document as a PDF file in memory (FPDF_SaveAsCopy); decrypted, without its /Encrypt, when plain.</summary>
        internal byte[] SaveToBytes(bool plain = false)
        {
            lock (Pdfium.Sync)
                return SaveHandle(this.handle, plain ? Pdfium.FPDF_REMOVE_SECURITY : Pdfium.FPDF_NO_INCREMENTAL);
        }

        internal static byte[] SaveHandle(IntPtr doc, int flags = Pdfium.FPDF_NO_INCREMENTAL)
        {
            MemoryStream ms = new MemoryStream();
            Pdfium.FPDF_FILEWRITE fw = new Pdfium.FPDF_FILEWRITE();
            fw.version = 1;
            fw.WriteBlock = delegate(IntPtr self, IntPtr data, ulong size)
            {
                byte[] buf = new byte[size];
                Marshal.Copy(data, buf, 0, (int)size);
                ms.Write(buf, 0, buf.Length);
                return 1;
            };
            if (Pdfium.FPDF_SaveAsCopy(doc, ref fw, (uint)flags) == 0)
                return null;
            GC.KeepAlive(fw.WriteBlock);
            return ms.ToArray();
        }

        /// <summary>Replaces the document by data (after a PDFsharp edit or an undo); pages re-open their handles lazily.</summary>
        internal void ReloadFromBytes(byte[] data)
        {
            lock (Pdfium.Sync)
            {
                string pwd = this.password;
                this.Unload();
                int err = this.Load(data, pwd);
                if (err != 0)
                    Utility.RaiseError(err, "PDFium could not reload the edited document");
            }
        }

        /// <summary>
        /// Runs edit on a PDFsharp copy of the document and loads the result back into PDFium; false (and Utility.Error) when PDFsharp fails.
        /// PDFsharp gets the document decrypted (PDFium writes the catalog's metadata unencrypted, which PDFsharp can't read back), and a
        /// protected document is encrypted again as its security handler revision was, with its /P, the password it was unlocked with
        /// as owner password (only an owner may edit it) and the one the file was opened with as user password.
        /// </summary>
        internal bool EditWithPdfSharp(Action<PdfSharp.Pdf.PdfDocument> edit)
        {
            int rev = this.Revision;
            if (rev != -1 && this.GetPermissionType() != ClrPermissionType.ClrPermissionTypeOwner)
            {
                Utility.RaiseError(Pdfium.ERR_SECURITY, "PDFsharp could not edit the document: the owner password is required");
                return false;
            }
            byte[] data = this.SaveToBytes(true);
            MemoryStream output = new MemoryStream();
            try
            {
                using (MemoryStream input = new MemoryStream(data))
                using (PdfSharp.Pdf.PdfDocument doc = PdfSharp.Pdf.IO.PdfReader.Open(input, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify))
                {
                    edit(doc);
                    if (rev != -1 && !string.IsNullOrEmpty(this.password))
                    {
                        PdfSharp.Pdf.Security.PdfStandardSecurityHandler security = doc.SecurityHandler;
                        if (rev == 2) security.SetEncryptionToV1();
                        else if (rev == 3) security.SetEncryptionToV2With128Bits();
                        else if (rev == 4) security.SetEncryptionToV4UsingAES(false);
                        else security.SetEncryptionToV5(false);
                        uint p = Pdfium.FPDF_GetDocUserPermissions(this.handle);
                        Func<ClrEPdfPermessionType, bool> has = t => (p & (uint)t) != 0;
                        PdfSharp.Pdf.Security.PdfSecuritySettings rights = doc.SecuritySettings;
                        rights.PermitPrint = has(ClrEPdfPermessionType.ePdfPermPrint);
                        rights.PermitModifyDocument = has(ClrEPdfPermessionType.ePdfPermModify);
                        rights.PermitExtractContent = has(ClrEPdfPermessionType.ePdfPermCopy);
                        rights.PermitAnnotations = has(ClrEPdfPermessionType.ePdfPermAnnotate);
                        rights.PermitFormsFill = has(ClrEPdfPermessionType.ePdfPermFillForm);
                        rights.PermitAssembleDocument = has(ClrEPdfPermessionType.ePdfPermAssemble);
                        rights.PermitFullQualityPrint = has(ClrEPdfPermessionType.ePdfPermPrintHigh);
                        security.OwnerPassword = this.password;
                        security.UserPassword = this.openPassword ?? string.Empty;
                    }
                    doc.Save(output, false);
                }
            }
            catch (Exception e)
            {
                Utility.RaiseError(Pdfium.ERR_UNKNOWN, "PDFsharp could not edit the document: " + e.Message);
                return false;
            }
            this.ReloadFromBytes(output.ToArray());
            return true;
        }

        public uint GetPageCount()
        {
            lock (Pdfium.Sync)
                return this.handle == IntPtr.Zero ? 0 : (uint)Pdfium.FPDF_GetPageCount(this.handle);
        }

        /// <summary>The page object of the 0-based index (one per index, so edits and renders share one FPDF_PAGE).</summary>
        public ClrPage GetPage(int index)
        {
            lock (this.pages)
            {
                ClrPage page;
                if (!this.pages.TryGetValue(index, out page))
                    this.pages[index] = page = new ClrPage(this, index);
                return page;
            }
        }

        private int Revision
        {
            get
            {
                lock (Pdfium.Sync)
                    return this.handle == IntPtr.Zero ? -1 : Pdfium.FPDF_GetSecurityHandlerRevision(this.handle);
            }
        }

        private uint Permissions
        {
            get
            {
                lock (Pdfium.Sync)
                    return this.handle == IntPtr.Zero || this.ownerAuthenticated ? 0xFFFFFFFC : Pdfium.FPDF_GetDocPermissions(this.handle);
            }
        }

        public bool HasOwnerPassword()
        {
            return this.Revision != -1;
        }

        /// <summary>Owner when unprotected, opened with the owner password, or when every right is granted.</summary>
        public ClrPermissionType GetPermissionType()
        {
            return this.Revision == -1 || (this.Permissions | 3) == 0xFFFFFFFF
                ? ClrPermissionType.ClrPermissionTypeOwner : ClrPermissionType.ClrPermissionTypeUser;
        }

        public int GetPermissionBits()
        {
            return unchecked((int)this.Permissions);
        }

        public bool isPermissionOk(ClrEPdfPermessionType type)
        {
            return (this.Permissions & (uint)type) != 0;
        }

        public ClrEPdfPermessions GetDocPermessions()
        {
            return new ClrEPdfPermessions(this.Permissions);
        }

        public ClrEncryptInfo GetEncryptInfo()
        {
            int rev = this.Revision;
            return new ClrEncryptInfo { Encrypted = rev != -1, Revision = rev };
        }

        /// <summary>Raises the open document to owner rights when pwd is its owner password.</summary>
        public bool AuthenticateOwner(string pwd)
        {
            if (this.handle == IntPtr.Zero) return false;
            if (this.GetPermissionType() == ClrPermissionType.ClrPermissionTypeOwner) return true;
            byte[] data = this.SaveToBytes();
            ClrDocument probe = new ClrDocument();
            lock (Pdfium.Sync)
            {
                bool owner = probe.Load(data, pwd) == 0 && (Pdfium.FPDF_GetDocPermissions(probe.handle) | 3) == 0xFFFFFFFF;
                probe.Unload();
                GC.SuppressFinalize(probe);
                if (!owner) return false;
                this.password = pwd;
            }
            this.ReloadFromBytes(data);
            this.ownerAuthenticated = true;
            return true;
        }

        public ClrOpenMode GetOpenMode()
        {
            return this.mode;
        }

        public ClrPageRender GetRender()
        {
            if (this.render == null || this.render.Released)
                this.render = new ClrPageRender(this);
            return this.render;
        }

        public ClrBookmarks GetBookmarks()
        {
            if (this.bookmarks == null)
                this.bookmarks = new ClrBookmarks(this);
            return this.bookmarks;
        }

        public uint Close(ClrNotification notify, bool flag1, bool flag2, bool flag3)
        {
            if (this.render != null)
                this.render.Release(true);
            lock (Pdfium.Sync)
                this.Unload();
            lock (this.pages)
                this.pages.Clear();
            this.ClearHistory();
            this.path = null;
            this.ownerAuthenticated = false;
            return 0;
        }

        public void Dispose()
        {
            // Environment.Exit suspends the render worker where it stands, maybe holding the locks below, and then runs
            // the finalizers: waiting on those locks held the exit up (Mono's 40 s finalizer timeout, the window not
            // responding), and the process frees everything anyway.
            if (Environment.HasShutdownStarted) return;
            if (this.render != null)
                this.render.Release(true);
            lock (Pdfium.Sync)
                this.Unload();
            GC.SuppressFinalize(this);
        }

        /// <summary>Writes the document to file; 0 = ok.</summary>
        public uint SaveAs(string file, ClrNotification notify, bool flag)
        {
            ClrNotification.Send(notify, ClrNotification.ClrTNotifyID.eCTNfyIDSaveAsProcess, new ClrProgressData(0));
            uint res = this.WriteTo(file);
            ClrNotification.Send(notify, ClrNotification.ClrTNotifyID.eCTNfyIDSaveAsProcess, new ClrProgressData(1000));
            return res;
        }

        /// <summary>Saves in place through a temporary file; 0 = ok.</summary>
        public uint Save(ClrNotification notify, bool flag1, bool flag2)
        {
            if (this.path == null) return Pdfium.ERR_FILE;
            ClrNotification.Send(notify, ClrNotification.ClrTNotifyID.eCTNfyIDSaveProcess, new ClrProgressData(0));
            uint res = this.WriteTo(this.path);
            ClrNotification.Send(notify, ClrNotification.ClrTNotifyID.eCTNfyIDSaveProcess, new ClrProgressData(1000));
            return res;
        }

        private uint WriteTo(string file)
        {
            byte[] data = this.SaveToBytes();
            if (data == null) return Pdfium.ERR_UNKNOWN;
            return WriteFile(file, data);
        }

        private static uint WriteFile(string file, byte[] data)
        {
            string tmp = file + ".tmp";
            try
            {
                File.WriteAllBytes(tmp, data);
                if (File.Exists(file)) File.Delete(file);
                File.Move(tmp, file);
                return 0;
            }
            catch (Exception e)
            {
                Utility.RaiseError(Pdfium.ERR_FILE, e.Message);
                return Pdfium.ERR_FILE;
            }
        }

        public ClrInformation GetDocumentInfo()
        {
            ClrInformation info = new ClrInformation();
            lock (Pdfium.Sync)
            {
                IntPtr doc = this.handle;
                Func<string, string> meta = tag => Pdfium.ReadUtf16((buf, len) => Pdfium.FPDF_GetMetaText(doc, tag, buf, len));
                info.Title = meta("Title");
                info.Author = meta("Author");
                info.Subject = meta("Subject");
                info.Keywords = meta("Keywords");
                info.Creator = meta("Creator");
                info.Producer = meta("Producer");
                info.CreationDate = meta("CreationDate");
                info.ModDate = meta("ModDate");
                int v;
                info.Version = Pdfium.FPDF_GetFileVersion(doc, out v) != 0 ? string.Format("{0}.{1}", v / 10, v % 10) : string.Empty;
            }
            return info;
        }

        /// <summary>Writes the document information dictionary (PDFsharp).</summary>
        public bool SetDocumentInfo(ClrInformation info, ClrNotification notify)
        {
            if (info == null || this.handle == IntPtr.Zero) return false;
            this.RecordUndo();
            return this.EditWithPdfSharp(d =>
            {
                d.Info.Title = info.Title ?? string.Empty;
                d.Info.Author = info.Author ?? string.Empty;
                d.Info.Subject = info.Subject ?? string.Empty;
                d.Info.Keywords = info.Keywords ?? string.Empty;
                d.Info.Creator = info.Creator ?? string.Empty;
            });
        }
    }
}
