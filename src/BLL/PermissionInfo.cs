using nsPDFEditor_CLR;
using PdfEditor.Base;

namespace PdfEditor.BLL
{
    /// <summary>
    /// What the open document allows, read from it on every call (it changes when the owner password is given).
    /// With owner rights everything is allowed; otherwise the bits of the document's /P entry decide.
    /// After CloseDoc nothing is allowed.
    /// </summary>
    public class PermissionInfo
    {
        private PdfDocument document;

        public PermissionInfo(PdfDocument document)
        {
            this.document = document;
        }

        /// <summary>Opened with user rights only: the document is shown protected.</summary>
        public bool IsUserPerssion
        {
            get { return this.document != null && !this.IsOwner; }
        }

        /// <summary>Bit 3: print.</summary>
        public bool IsPrinting
        {
            get { return this.Allows(1 << 2); }
        }

        /// <summary>Bit 4: modify the contents.</summary>
        public bool IsChangingTheDoc
        {
            get { return this.Allows(1 << 3); }
        }

        /// <summary>Bit 5: copy or extract text and graphics.</summary>
        public bool IsContentCopying
        {
            get { return this.Allows(1 << 4); }
        }

        /// <summary>Bit 6: add or modify annotations.</summary>
        public bool IsCommenting
        {
            get { return this.Allows(1 << 5); }
        }

        /// <summary>Bit 11: insert, rotate and delete pages.</summary>
        public bool IsDocAssembly
        {
            get { return this.Allows(1 << 10); }
        }

        /// <summary>Taking pages out into a new document needs the right to extract content (bit 5).</summary>
        public bool IsPageExtraction
        {
            get { return this.Allows(1 << 4); }
        }

        public void CloseDoc()
        {
            this.document = null;
        }

        private bool IsOwner
        {
            get { return this.document.GetPermissionType() == ClrDocument.ClrPermissionType.ClrPermissionTypeOwner; }
        }

        private bool Allows(int bit)
        {
            return this.document != null && (this.IsOwner || (this.document.GetPermissionBits() & bit) != 0);
        }
    }
}
