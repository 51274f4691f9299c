/*
 * A recent-file entry holding a path and its open time for XML storage; the file name is derived
 * from the path and is not stored.
 */
using System;
using System.Xml.Serialization;

namespace PdfEditor.BLL
{
    public class HistoryFile
    {

        public HistoryFile()
        {
        }

        public HistoryFile(string filePath, DateTime addTime)
        {
            FilePath = filePath;
            OpenTime = addTime;
        }

        public string FilePath { set; get; }

        /// <summary>
        /// The name is recomputed from FilePath on each read, and it is null when FilePath is null.
        /// </summary>
        [XmlIgnore]
        public string FileName
        {
            get
            {
                return System.IO.Path.GetFileName(FilePath);
            }
        }

        public DateTime OpenTime { set; get; }
    }
}
