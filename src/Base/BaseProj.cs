/*
 * Keeps the name and password of a PDF project and gives subclasses overridable load, save and
 * new-file operations. LoadFile records both values, and SaveFile goes through SaveAsFile with the
 * current name. NewFile sets a default name and marks the project as new.
 */
namespace PdfEditor.Base
{
    /// <summary>
    /// 一个工程属性类
    /// </summary>
    public class BaseProj
    {

        #region properties
        /// <summary>
        /// PDF文件名
        /// </summary>
        public string FileName
        {
            get;
            set;
        }
      
        /// <summary>
        /// PDF文件密码
        /// </summary>
        public string FilePassword
        {
            get;
            set;
        }
        #endregion properties

        #region events
        public virtual int LoadFile(string fileName, string password)
        {
            FileName = fileName;
            FilePassword = password;

            AfterLoadFile();

            return 0;
        }

     
        /// <summary>
        /// 是否为新的文件
        /// </summary>
        public bool IsNewFile
        {
            get;
            set;
        }

        public virtual int SaveFile()
        {
            // Because the current FileName is passed in, an override of SaveAsFile also decides
            // what a plain save does.
            SaveAsFile(FileName);
            AfterSaveFile();
            return 0;
        }

        public virtual int SaveAsFile(string fileName)
        {
            FileName = fileName;
            return 0;
        }

        public virtual void NewFile()
        {
            FileName = "Untitle.pdf";
            // IsNewFile is set to true only here; LoadFile and SaveAsFile leave it as it is.
            IsNewFile = true;
        }


        private void AfterLoadFile()
        {
         
        }

        private void AfterSaveFile()
        {
        }

        #endregion events
    }
}
