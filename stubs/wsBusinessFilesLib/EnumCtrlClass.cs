// Stand-in for the document converter wsBusinessFilesLib: the plug-in enumerator (the document kinds this stand-in
// carries: PDF read through PDFium, Word .docx and RTF written) and the conversion it starts.
using System.Collections;
using System.Collections.Generic;

namespace wsBusinessFilesLib
{
    public class EnumCtrlClass
    {
        private static readonly TFileObjectInfo[] plugins =
        {
            new TFileObjectInfo() { mName = "PDF documents iterator", mFileType = "pdf", mFileVersion = "1.7" },
            new TFileObjectInfo() { mName = "word documents iterator", mFileType = "docx", mFileVersion = "2007" },
            new TFileObjectInfo() { mName = "Rtf documents iterator", mFileType = "rtf", mFileVersion = "1.9" },
        };

        /// <summary>Starts an enumeration of the plug-ins (built in here, whatever the folder); count is how many there are.</summary>
        public void Reset(string folder, out uint count)
        {
            count = (uint)plugins.Length;
        }

        /// <summary>The plug-in ids (boxed uint) for Attrib and DocObject.</summary>
        public void EnumDocuments(out IEnumerator documents)
        {
            List<object> ids = new List<object>();
            for (uint id = 0; id < plugins.Length; id++)
            {
                ids.Add(id);
            }
            documents = ids.GetEnumerator();
        }

        public void Attrib(uint id, out TFileObjectInfo info)
        {
            info = plugins[id];
        }

        /// <summary>A new document of plug-in id.</summary>
        public void DocObject(uint id, out DocObject document)
        {
            document = new DocObject((DocKind)id);
        }

        /// <summary>The conversion from an opened source to an opened target document.</summary>
        public void Convert(DocObject source, DocObject target, out OperationCtrl operation)
        {
            operation = new OperationCtrl(source, target);
        }
    }
}
