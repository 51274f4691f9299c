/*
 * Collects facts about the open document and the editing session, and turns them and several UI
 * values into short tagged strings of the form prefix_value. One instance is kept in the static
 * globleUEData, created by InitUEData, which reads the document info once and starts the open-time
 * clock. Instance properties read from that snapshot, from the project file or from the live
 * document. GetPrevEditModeTime and GetDocOpendTime both restart editModeStartTime, so the order
 * of calls decides what interval the next mode time covers. The static helpers map enums, types
 * and counts to fixed labels, each with a catch-all default.
 */
using System;
using System.Collections.Generic;
using static nsPDFEditor_CLR.ClrDocument;
using PdfEditor.Base;
using PdfEditor.BLL;
using PdfEditor.BLL.Configs;
using PdfEditor.Utils;
using PdfEditor.Controls;

namespace PdfEditor.Forms.CBS
{
    public class UEBaseData
    {
        ClrInformation docInfo;
        PdfDocument doc;
        DateTime docOpenTime;
        EditorProj editorProj;
        /// <summary>
        /// Shared instance. It is null until InitUEData runs, and each later call replaces it,
        /// resetting all flags and clocks.
        /// </summary>
        public static UEBaseData globleUEData;

        /// <summary>
        /// Private, so instances come only from InitUEData. docInfo is read here once, so later
        /// property reads reflect the document as it was when opened. The three flags start false.
        /// </summary>
        private UEBaseData(EditorProj editorProj)
        {
            this.editorProj = editorProj;
            doc = editorProj.Document;
            docInfo = doc.GetDocumentInfo();
            docOpenTime = DateTime.Now;
            IsEditd = false;
            IsSaved = false;
            IsConverted = false;
        }

        public static void InitUEData(EditorProj editorProj)
        {
            globleUEData = new UEBaseData(editorProj);
        }

        #region Public Properties

        /// <summary>
        /// This class only sets these three flags to false at construction.
        /// </summary>
        public bool IsEditd
        {
            set;
            get;
        }

        public bool IsSaved
        {
            set;
            get;
        }

        public bool IsConverted
        {
            set;
            get;
        }

        public string PDFProducer
        {
            get
            {
                return "PDFProducer_"+docInfo.Creator;
            }
        }

        public string PDFVersion
        {
            get
            {
                return docInfo.Version;
            }
        }

        /// <summary>
        /// Reads the file length on every call. Any exception, such as a missing file, is
        /// swallowed, and then nothing follows the prefix.
        /// </summary>
        public string PDFSize
        {
            get
            {
                string sSize=string.Empty;
                try
                {
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(editorProj.FileName);
                    sSize = CommonTools.FileLengthToString(fileInfo.Length);
                }
                catch
                {
                }
                return "PDFSize_"+sSize;
            }
        }

        /// <summary>
        /// Uses only the first page's size, with width and height joined by underscores.
        /// </summary>
        public string PDFPageSize
        {
            get
            {
                return "PDFPageSize_"+doc.Pages[0].PageSize.Width + "_" + doc.Pages[0].PageSize.Height;
            }
        }

        public string PDFPagesCount
        {
            get
            {
                return "TotalPages_" + doc.PageCount.ToString();
            }
        }
        /// <summary>
        /// Returns the prefix alone, with no value appended.
        /// </summary>
        private string PDFLanguage
        {
            get
            {
                return "Language_";
            }
        }

        public string PDFName
        {
            get
            {
                return "PDFName_"+editorProj.FileName;
            }
        }
        #endregion

        /// <summary>
        /// A field initializer, so the mode timer starts when the instance is created.
        /// </summary>
        private DateTime editModeStartTime = DateTime.Now;
        /// <summary>
        /// Restarts the timer, so each call reports only the interval since the previous call,
        /// in whole seconds, so 75 s gives "75".
        /// </summary>
        public string GetPrevEditModeTime()
        {
            TimeSpan ts = DateTime.Now - editModeStartTime;
            editModeStartTime = DateTime.Now;

            return ((int)ts.TotalSeconds).ToString();
        }

        /// <summary>
        /// Whole seconds since construction, truncated. It also restarts the mode timer, so the
        /// next GetPrevEditModeTime measures from this call.
        /// </summary>
        public int GetDocOpendTime()
        {
            TimeSpan ts = DateTime.Now - docOpenTime;
            editModeStartTime = DateTime.Now;
            return (int)ts.TotalSeconds;
        }

        /// <summary>
        /// Trims and keeps the first three characters, so " 1.4 " and "1.4.2" both give "Version14"
        /// and "1.10" gives "Version11". Anything outside 1.0 to 1.7 maps to "Other_Version". Fewer
        /// than three characters after trimming make Substring throw ArgumentOutOfRangeException.
        /// </summary>
        public static string GetDetailVersion(string version)
        {
            version = version.Trim().Substring(0, 3);
            switch (version)
            {
                case "1.0":
                    version = "Version10";
                    break;
                case "1.1":
                    version = "Version11";
                    break;
                case "1.2":
                    version = "Version12";
                    break;
                case "1.3":
                    version = "Version13";
                    break;
                case "1.4":
                    version = "Version14";
                    break;
                case "1.5":
                    version = "Version15";
                    break;
                case "1.6":
                    version = "Version16";
                    break;
                case "1.7":
                    version = "Version17";
                    break;
                default:
                    version = "Other_Version";
                    break;
            }
            return version;
        }

        /// <summary>
        /// The extension is compared case-insensitively, so "a.DOCX" gives "docx". A path with no
        /// extension, or any other extension, gives "unknown_DocType".
        /// </summary>
        public static string GetFileExtension(string filePath)
        {
            string fileExt=System.IO.Path.GetExtension(filePath);
            string fileType=string.Empty;
            switch (fileExt.ToLower())
            {
                case ".docx":
                    fileType = "docx";
                    break;
                case ".doc":
                    fileType = "doc";
                    break;
                case ".rtf":
                    fileType = "rtf";
                    break;
                default:
                    fileType = "unknown_DocType";
                    break;
            }

            return fileType;
        }

        /// <summary>
        /// Reads and restarts the mode timer before labelling, so the time is measured from the
        /// last timer reset. For example, Hand after 75 s gives "HandMode_75". Tools without a case
        /// use their enum name.
        /// </summary>
        public static string GetEditModeTime(ToolType toolType,UEBaseData ueBaseData)
        {
            string sTime = ueBaseData.GetPrevEditModeTime();
            string sMode = string.Empty;
            switch (toolType)
            {
                case ToolType.Hand:
                    sMode = "HandMode";
                    break;
                case ToolType.Read:
                    sMode = "TextSelectMode";
                    break;
                case ToolType.TextEdit:
                    sMode = "TextEditMode";
                    break;
                case ToolType.ObjEdit:
                    sMode = "ObjectEditMode";
                    break;
                case ToolType.LinkEdit:
                    sMode = "LinkEditMode";
                    break;
                default:
                    sMode = toolType.ToString();
                    break;

            }
            return sMode + "_" + sTime;
        }

        /// <summary>
        /// Checks the types in order and returns the first match. Null or any other object gives
        /// "Unknow_FileType".
        /// </summary>
        public static string GetFileType(object obj)
        {
            string sFileType=string.Empty;

            if (obj is FileProperty)
            {
                sFileType = "FileInfo";
            }
            else if (obj is FileRecent)
            {
                sFileType = "FileRecent";
            }
            else if (obj is PrintControl)
            {
                sFileType = "FilePrint";
            }
            else if (obj is FileHelp)
            {
                sFileType = "FileHelp";
            }
            else
            {
                sFileType = "Unknow_FileType";
            }

            return sFileType;
        }

        /// <summary>
        /// Labels by how many entries the list has, not by their values. Only 1, 2, 4, 8 and 16
        /// have labels, so 3 pages or an empty list give "OtherPrintPages".
        /// </summary>
        public static string GetPrintPagesCount(List<int> pages)
        {
            string sPages = string.Empty;
            switch (pages.Count)
            {
                case 1:
                    sPages = "PrintPages1";
                    break;
                case 2:
                    sPages = "PrintPages2";
                    break;
                case 4:
                    sPages = "PrintPages4";
                    break;
                case 8:
                    sPages = "PrintPages8";
                    break;
                case 16:
                    sPages = "PrintPages16";
                    break;
                default:
                    sPages = "OtherPrintPages";
                    break;
            }

            return sPages;
        }

        /// <summary>
        /// Matches the whole Keys value, so a key pressed with a modifier, such as Shift+Up, does
        /// not equal Keys.Up and gives "UnHandle_Keys".
        /// </summary>
        public static string GetKeyType(System.Windows.Forms.Keys keys)
        {
            string sValue=string.Empty;

            switch (keys)
            {
                case System.Windows.Forms.Keys.Back:
                    sValue = "Backspace";
                    break;
                case System.Windows.Forms.Keys.Up:
                    sValue = "MoveUp";
                    break;
                case System.Windows.Forms.Keys.Down:
                    sValue = "MoveDown";
                    break;
                case System.Windows.Forms.Keys.Left:
                    sValue = "MoveLeft";
                    break;
                case System.Windows.Forms.Keys.Right:
                    sValue = "MoveRight";
                    break;
                default:
                    sValue = "UnHandle_Keys";
                    break;
            }

            return sValue;
        }
    }
}
