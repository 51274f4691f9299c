/*
 * Reads and writes objects as XML files with XmlSerializer and never lets I/O or format errors
 * escape. Load turns a missing or malformed file into a newly constructed T. Save creates the
 * parent directory first and only traces failures.
 */
namespace PdfEditor.Utils {
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;

    public static class XmlHelper {
        public static T Load<T>(string filename) {
            XmlTextReader textreader = null;
            try {
                XmlSerializer xmlSer = new XmlSerializer(typeof(T));
                textreader = new XmlTextReader(filename);
                // A null resolver stops the reader from fetching external DTDs or entities.
                textreader.XmlResolver = null;
                T result = (T)xmlSer.Deserialize(textreader);
                textreader.Close();
                return result;
            } catch {
                if (textreader != null) {
                    textreader.Close();
                }
                // This needs a public parameterless constructor on T; otherwise GetConstructor
                // returns null and this line throws.
                return (T)typeof(T).GetConstructor(Type.EmptyTypes).Invoke(null);
            }
        }

        public static void Save<T>(string fileName, T Obj) {
            FileStream fs = null;
            try {
                string directoryPath = Path.GetDirectoryName(fileName);
                if (!string.IsNullOrEmpty(directoryPath) && !Directory.Exists(directoryPath)) {
                    Directory.CreateDirectory(directoryPath);
                }
                // The runtime type of Obj is used, so a derived instance is written with its own
                // members. A null Obj fails here and is only traced.
                XmlSerializer serializer = new XmlSerializer(Obj.GetType());
                // FileMode.Create replaces the contents of any existing file at this path.
                fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                serializer.Serialize(fs, Obj);
                fs.Close();
            } catch (Exception ex) {
                Trace.WriteLine(ex.Message);
            } finally {
                if (fs != null) {
                    fs.Close();
                }
            }
        }
    }
}
