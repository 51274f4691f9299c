/*
 * Keeps the recent-documents list as a singleton that is loaded lazily from the XML file at the
 * application's history path. Insert, Remove and Clear change the list, and FilesChanged then
 * saves it and raises HistoryFileChanged. Sort keeps entries newest-first, and the list is trimmed
 * to the configured recent-list count. GetTopHistoryFiles returns at most five entries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Security.AccessControl;
using System.Security.Principal;
using PdfEditor.Utils;
namespace PdfEditor.BLL
{
    public class HistoryFileList
    {
        private static string HistoryFilePath = AppSetting.HistoryDataFile;
        private const int ViewHistoryCount = 5;
        /// <summary>
        /// Stays null until HistoryFiles is first read, and that getter replaces it with an empty
        /// list.
        /// </summary>
        private List<HistoryFile> historyFiles = null;///列表

        /// <summary>
        /// Read from the configuration on every access, so a changed setting takes effect at the
        /// next Insert or Refresh.
        /// </summary>
        private int HistoryMaxConut
        {
            get
            {
                return Config.Instance.general.RecentListCount;
            }
        }
        /// <summary>
        /// 列表改变
        /// </summary>
        public event EventHandler HistoryFileChanged;

        private static HistoryFileList instance;

        public static HistoryFileList Instance
        {
            get
            {
                if (instance == null)
                {
                    // Loaded once on first access; later accesses return the same object without
                    // reading the file again.
                    instance = Load(HistoryFilePath);
                }
                return instance;
            }
        }

        public List<HistoryFile> HistoryFiles
        {
            get
            {
                // A null field, whether never set or cleared through the setter, becomes an empty
                // list, so callers never receive null.
                if (historyFiles == null)
                {
                    historyFiles = new List<HistoryFile>();
                }
                return historyFiles;
            }
            set
            {
                historyFiles = value;
            }
        }

        /// <summary>
        /// 获取最访问的文档，排在最前面的几个文档
        /// </summary>
        /// <returns></returns>
        public List<HistoryFile> GetTopHistoryFiles()
        {
            List<HistoryFile> files = new List<HistoryFile>();
            Sort();
            // Takes the smaller of five and the entry count: 3 entries give 3, and 8 entries give
            // 5, the newest five after sorting.
            int count = ViewHistoryCount > HistoryFiles.Count ? HistoryFiles.Count : ViewHistoryCount;
            for (int i = 0; i < count; ++i)
            {
                files.Add(HistoryFiles[i]);
            }
            return files;
        }

        /// <summary>
        /// 插入一个用户此次访问的文档
        /// </summary>
        /// <param name="pdfFileName"></param>
        public void Insert(string pdfFileName)
        {
            // Drops any earlier entry for the same path so it appears only once. The match is
            // exact string equality, so a difference in case or separators leaves both entries.
            HistoryFiles.RemoveAll(item => { return item.FilePath == pdfFileName; });
            HistoryFiles.Add(new HistoryFile(pdfFileName, DateTime.Now));
            Sort();
            // Sorting first means the trim removes the oldest entries. With a limit of 10 and 11
            // entries, index 10, the oldest, is removed.
            if (HistoryFiles.Count > HistoryMaxConut)
            {
                HistoryFiles.RemoveRange(HistoryMaxConut, HistoryFiles.Count - HistoryMaxConut);
            }
            FilesChanged();
        }

        public void Refresh()
        {
            Sort();
            // Refresh saves and notifies only when it trimmed something; sorting alone triggers
            // neither.
            int historyMaxConut = HistoryMaxConut;
            if (HistoryFiles.Count > historyMaxConut)
            {
                HistoryFiles.RemoveRange(historyMaxConut, HistoryFiles.Count - historyMaxConut);
                FilesChanged();
            }
        }

        public void Clear()
        {
            HistoryFiles.Clear();
            FilesChanged();
        }

        /// <summary>
        /// 移除掉历史记录里某文档
        /// </summary>
        /// <param name="pdfFileName"></param>
        public void Remove(string pdfFileName)
        {
            HistoryFiles.RemoveAll(item => { return item.FilePath == pdfFileName; });
            FilesChanged();
        }

        private void FilesChanged()
        {
            // The file is saved before handlers run, so they see the stored state.
            Save();
            if (HistoryFileChanged != null)
            {
                HistoryFileChanged(this, null);
            }
        }

        #region load sava
        private static HistoryFileList Load(string fileName)
        {
            return XmlHelper.Load<HistoryFileList>(fileName);
        }
        #endregion

        private void Save()
        {
            XmlHelper.Save<HistoryFileList>(HistoryFilePath, this);
        }

        /// <summary>
        /// 进行排序
        /// </summary>
        private void Sort()
        {
            // Orders by OpenTime descending. List.Sort is not stable, so entries with equal times
            // may change order.
            HistoryFiles.Sort((file1, file2) =>
            {
                if (file1.OpenTime > file2.OpenTime)
                    return -1;
                else if (file1.OpenTime < file2.OpenTime)
                    return 1;
                else
                    return 0;
            });
        }
    }
}
