/*
 * Drives a plugin-based conversion of chosen pages from a PDF into a Word or RTF document, and
 * reports progress through the OnProgress event. The constructor trims the page list for
 * unregistered use. Start then loads the input and output document plugins in GetDocObject and
 * opens both files in StartFile, which creates the converter, subscribes this object for
 * notifications and starts the first page. Each converter notification arrives in Rev, and a
 * finished page advances curPageIndex and starts the next one. After the last page both documents
 * are closed, and settings such as passwords and watermark text reach the plugins as unmanaged
 * structures through Control codes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using wsBusinessFilesLib;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using PdfEditor.BLL;
using PdfEditor.Utils;

namespace PdfEditor.BLL
{
    /// <summary>
    /// Progress callback signature. msgFlag carries a code such as MsgProc or MsgError. Percentage
    /// is a 0–100 value for status notes, or the plugin's level value for errors.
    /// </summary>
    public delegate void ProegressEvenHandle(MsgItem msgItem, int msgFlag, int curFileIndex, int Percentage);
    /// <summary>
    /// PDF转换功能
    /// </summary>
    class PDFConverter: IRevNotify
    {
        /// <summary>
        /// Windows message base value; WM_PostProgress sits 121 above it, at 0x0479.
        /// </summary>
        public const int WM_USER = 0x0400;
        public const int WM_PostProgress = (WM_USER + 121);

        public event ProegressEvenHandle OnProgress;

        /// <summary>
        /// Command codes passed as the first argument to a document object's Control call, each
        /// paired with a pointer to a matching unmanaged structure. The code below sends
        /// emCtrlSetPasswd and emCtrlRegisterInfo.
        /// </summary>
        public const int emCtrlCommon            = 100;
        public const int emCtrlConfine           = 101;  //转换时间是否加限制
        public const int emCtrlQurePasswd        = 102;  //获取文档是否有密码
        public const int emCtrlSetPasswd         = 103;  //针对指定文档设置密码
        public const int emCtrlRegisterInfo      = 104;  //对指定文档添加水印
        public const int emCtrlCancelClose       = 105;  //当前是取消进度条关闭
        public const int emCtrlRegModify         = 106;  //非注册用户只能转换前5页
        public const int emCtrlRegisterType      = 108;  //设置注册/非注册

        public const int emCtrlAdapterHTML       = 1000; //htmlAdapter
        public const int emCtrlJpegRatio         = 1001; //jpeg质量控制
        public const int emCtrlGenLink           = 1002; //是否生成超链接
        public const int emCtrlGenImage          = 1003; //是否保存图片
        public const int emCtrlSetBKColor        = 1004; //背景色设置
        public const int emCtrlSetReview         = 1005; //复审处理标志
        public const int emCtrlTxtColor          = 1006; //获取/设置指定文本颜色
        public const int emCtrlCustomizeColor    = 1007; //客户化颜色设置

        public const int emCtrlPdfToImg          = 2009;
        public const int emCtrlSetPdfDocInfo     = 2004; //设置出口PDFDocInfo文件名
        public const int emCtrlGetPdfDocInfo     = 2005; //获得PDFDocInfo文件名

        public const int emCtrlSetDocumentDocInfo = 5001;//设置Document出口PDFDocInfo文件名

        public const int emCtrlSetExcelTactics    = 3001;// 设置Excel分页模式

        public const int emCtrlFormsRecognition =111;//表单提取，所有过来提取的都是false的时候执行免反方法

        

        public const int emCtrlAdapterPDF        = 2000;	//PDFAdapter
        public const int emCtrlPdfAdapterUsageType = 2001;   //AdapterPDF usage类型	

        /// <summary>
        /// Message kinds reported as msgFlag through OnProgress.
        /// </summary>
        public const int MsgProc = 0;
        public const int MsgFinish = 1;
        public const int MsgError = 2;
        public const int MsgFinishProc = 3;

        /// <summary>
        /// Folder the plugin enumerator scans in GetDocObject, built from the executable's start-up
        /// directory.
        /// </summary>
        public string Plugins = Application.StartupPath + @"\Plugins\";
        /// <summary>
        /// Job description: source and output paths, target format, user password and the list of
        /// pages to convert.
        /// </summary>
        private ConverterFileInfo fileObj = null;
        private EnumCtrlClass enumCtrl = null;
        private DocObject inDocObject = null;
        private DocObject outDocObject = null;
        /// <summary>
        /// Created by enumCtrl.Convert in StartFile. It stays null if the documents could not be
        /// loaded, which is how Start reports failure.
        /// </summary>
        private OperationCtrl converter = null;
        private RegisterInfo RegInfo = new RegisterInfo();
        /// <summary>
        /// Notification sink id returned by converter.Connect and needed to disconnect the same
        /// sink.
        /// </summary>
        internal int revId;

        public string WatermarkInfo { get; set; }

        /// <summary>
        /// Page limit for unregistered use, applied both when trimming the page list and when
        /// starting pages.
        /// </summary>
        public int NOREG_CONVERT_PAGE = 5; 

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="fileInfo"></param>
        /// <param name="hasReg"></param>
        public PDFConverter(ConverterFileInfo fileInfo, bool hasReg)
        {
            // A null fileInfo leaves fileObj null, and Start then throws on PageList.
            if (fileInfo != null)
            {
                fileObj = fileInfo;
                // The caller's page list is trimmed in place to its first NOREG_CONVERT_PAGE
                // entries. For example, 8 pages become RemoveRange(5, 3), which keeps entries 0 to
                // 4.
                if (!hasReg && fileObj.PageList.Count > NOREG_CONVERT_PAGE)
                {
                    fileObj.PageList.RemoveRange(NOREG_CONVERT_PAGE, fileObj.PageList.Count - NOREG_CONVERT_PAGE);
                }
            }
            // AddRegisterInfo and StartFilePage read regFlag, so it is set before any conversion
            // step runs.
            regFlag = hasReg;
            Init();
        }
        public void Init()
        {
            enumCtrl = new EnumCtrlClass();
        }

        /// <summary>
        /// True for registered users; it skips the watermark and the page cap in StartFilePage.
        /// </summary>
        private bool regFlag = false;
        /// <summary>
        /// 注反版可添加水印等信息
        /// </summary>
        /// <param name="DocObj"></param>
        public virtual void AddRegisterInfo(DocObject DocObj)
        {
            if (regFlag)
            {
                return;
            }
            // WatermarkInfo is split on CRLF and its first four lines are drawn. A null
            // WatermarkInfo makes Split throw here, before the try block.
            Regex regx = new Regex(@"\r\n");
            string[] works = regx.Split(WatermarkInfo);

            //设置为Tahoma字体
            RegInfo.mFont = Marshal.StringToBSTR("Tahoma");
            // RegInfo is a shared field reused for every watermark line; only position, size and
            // caption change between the four Control calls.
            RegInfo.mSizeX = 3600;

            try
            {
                // The first line goes at (50, 50) in 30 pt. The next three use 18 pt at x 180, 100
                // and 180, with y = 50 + j * 60, which gives 110, 170 and 230. If there are fewer
                // lines than the index used, works[j] throws, the catch logs it, and lines already
                // sent stay in place.
                RegInfo.mPosX = 50;
                RegInfo.mPosY = 50;
                RegInfo.mSizeY = 30;//字号为30pt
                IntPtr ipt = Marshal.StringToBSTR(works[0]);
                RegInfo.Caption = ipt;
                // RegInfo is marshalled into unmanaged memory, and its address is passed through
                // Control. Each BSTR and HGlobal block is freed only after Control returns.
                IntPtr pRegInfo1 = Marshal.AllocHGlobal(Marshal.SizeOf(RegInfo));
                Marshal.StructureToPtr(RegInfo, pRegInfo1, false);
                IntPtr mPtr = pRegInfo1;
                DocObj.Control((int)emCtrlRegisterInfo, mPtr);
                Marshal.FreeBSTR(ipt);
                Marshal.FreeHGlobal(pRegInfo1);

                RegInfo.mSizeY = 18;
                // j only steps the vertical offset; it is 1, 2 and 3 for the three smaller lines.
                int j = 0;
                j++;
                RegInfo.mPosX = 180;
                RegInfo.mPosY = 50 + j * 60;
                IntPtr ipt1 = Marshal.StringToBSTR(works[j]);
                RegInfo.Caption = ipt1;
                IntPtr pRegInfo2 = Marshal.AllocHGlobal(Marshal.SizeOf(RegInfo));
                Marshal.StructureToPtr(RegInfo, pRegInfo2, false);
                IntPtr mPtr1 = pRegInfo2;
                DocObj.Control((int)emCtrlRegisterInfo, mPtr1);
                Marshal.FreeBSTR(ipt1);
                Marshal.FreeHGlobal(pRegInfo2);

                j++;
                RegInfo.mPosX = 100;
                RegInfo.mPosY = 50 + j * 60;
                IntPtr ipt2 = Marshal.StringToBSTR(works[j]);
                RegInfo.Caption = ipt2;
                IntPtr pRegInfo3 = Marshal.AllocHGlobal(Marshal.SizeOf(RegInfo));
                Marshal.StructureToPtr(RegInfo, pRegInfo3, false);
                IntPtr mPtr2 = pRegInfo3;
                DocObj.Control((int)emCtrlRegisterInfo, mPtr2);
                Marshal.FreeBSTR(ipt2);
                Marshal.FreeHGlobal(pRegInfo3);

                j++;
                RegInfo.mPosX = 180;
                RegInfo.mPosY = 50 + j * 60;
                IntPtr ipt3 = Marshal.StringToBSTR(works[j]);
                RegInfo.Caption = ipt3;
                IntPtr pRegInfo4 = Marshal.AllocHGlobal(Marshal.SizeOf(RegInfo));
                Marshal.StructureToPtr(RegInfo, pRegInfo4, false);
                IntPtr mPtr3 = pRegInfo4;
                DocObj.Control((int)emCtrlRegisterInfo, mPtr3);
                Marshal.FreeBSTR(ipt3);
                Marshal.FreeHGlobal(pRegInfo4);

                
            }
            catch
            {
                Trace.WriteLine(@"Invoke function AddRegisterInfo Faild.");
            } 
        }

        /// <summary>
        /// Forwards to the converter once StartFile has created it; before that the call only
        /// traces.
        /// </summary>
        public void Pause()
        {
            Trace.WriteLine("Pause Convert");
            if (converter != null)
            {
                converter.Pause();
            }
        }

        /// <summary>
        /// 取消进度
        /// </summary>
        public void Stop()
        {
            try
            {
                Trace.WriteLine("Stop convert");
                if (converter != null)
                {
                    converter.Cancel();
                }
            }
            catch
            {
                // If Cancel throws, listeners get code 2 (MsgError) with zero file index and
                // percentage.
                if (OnProgress != null)
                {
                    OnProgress(null, 2, 0, 0);
                }
                Trace.WriteLine("Stop convert error");
            }
            // Runs whether or not Cancel succeeded.
            AfterStop();
        }

        private void AfterStop()
        {
        }

        /// <summary>
        /// Registers this object as the converter's IRevNotify sink so Rev receives progress, error
        /// and completion notes. The revId obtained when connecting is reused to disconnect.
        /// </summary>
        private void Connect(bool bConnected)
        {
            if (converter != null)
            {
                if (bConnected)
                {
                    converter.Connect(this, out revId);
                    Trace.WriteLine("Connect Notify");
                }
                else
                {
                    converter.Disconnect(revId);
                    Trace.WriteLine("Disconnect Notify");
                }
            }

        }

        /// <summary>
        /// Returns false for an empty page list. Otherwise it loads the plugins, opens the files
        /// and returns whether a converter was created. Conversion then continues page by page
        /// through Rev notifications.
        /// </summary>
        public bool Start()
        {
            Trace.WriteLine("Start Convert");
            if (fileObj.PageList.Count < 1)
                return false;
            GetDocObject();
            StartFile();
            return (converter != null);
        }

        /// <summary>
        /// Enumerates the plugins in the Plugins folder. The one named as the PDF iterator becomes
        /// inDocObject, and the one matching the output format becomes outDocObject. Returns true
        /// even when neither is found; StartFile then returns early on the null objects.
        /// </summary>
        public bool GetDocObject()
        {
            uint iCount = 0;
            object o = null;
            string pdfDocName = "PDF documents iterator";
            string wordDocName = "word documents iterator";
            // Word and RTF select different output plugin names; any other format keeps the Word
            // name.
            switch (fileObj.OutFormat)
            {
                case FileFormat.Word:
                    wordDocName = "word documents iterator";
                    break;
                case FileFormat.RTF:
                    wordDocName = "Rtf documents iterator";
                    break;
            }
            TFileObjectInfo info = new TFileObjectInfo();
            enumCtrl.Reset(Plugins, out iCount);
            IEnumerator myEnumerator;
            enumCtrl.EnumDocuments(out myEnumerator);
            myEnumerator.Reset();
            // The iCount from Reset caps the loop as well as MoveNext. Each Current is a uint
            // handle used to query attributes and to create the document object.
            while ((myEnumerator.MoveNext()) && (iCount-- > 0))
            {
                o = myEnumerator.Current;
                uint k = (uint)o;
                enumCtrl.Attrib(k, out info);
                Trace.WriteLine(string.Format("FileType:{0:s} Version:{1:s} mName: {2:s}", info.mFileType, info.mFileVersion, info.mName));

                // Names are matched exactly; if several plugins match, the last one found is kept.
                if (info.mName.Equals(pdfDocName))
                {
                    enumCtrl.DocObject(k, out inDocObject);
                }
                else if (info.mName.Equals(wordDocName))
                {
                    enumCtrl.DocObject(k, out outDocObject);
                }
            }
            return true;
        }
        /// <summary>
        /// curPageIndex is a position in fileObj.PageList, not a page number. curFileIndex is only
        /// passed through to listeners.
        /// </summary>
        private int curPageIndex = 0;
        private int curFileIndex = 0;

        public void Rev(TNoteType NoteType, ref TNotify Notify)
        {
            switch (NoteType)
            {
                case TNoteType.ntStatus:
                    int filecount = fileObj.PageList.Count;
                    // Overall percent across pages: each finished page counts 100, and mLevel adds
                    // the current page's progress; the sum is divided by the page count. With 4
                    // pages, curPageIndex 1 and mLevel 50, this gives (100 + 50) / 4 = 37.5,
                    // rounded up to 38. Values above 100 are not reported.
                    double dbPercentage = ((curPageIndex * (double)(100)) + Notify.mLevel) / filecount;
                    int percentage = (int)System.Math.Ceiling(dbPercentage);
                    if (percentage <= 100 && OnProgress != null)
                    {
                        OnProgress(null, MsgProc, this.curFileIndex, percentage);
                    }
                    break;
                case TNoteType.ntError:
                    // Errors forward mLevel as the percentage argument, flagged MsgError.
                    OnProgress(null, MsgError, this.curFileIndex, (int)Notify.mLevel);

                    break;
                case TNoteType.ntWarning: break;
                case TNoteType.ntInfo:
                    // iDone advances to the next page, or closes the documents after the last one;
                    // iCancel closes both documents.
                    switch ((int)Notify.mInfo)
                    {
                        case (int)TInfo.iStart:
                            break;
                        case (int)TInfo.iDone:
                            ProcFinishTarge();
                            break;
                        case (int)TInfo.iCancel:
                            ProCancelTarget();
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Closes output before input, the same order used after the final page in ProcFinishTarge.
        /// </summary>
        private void ProCancelTarget()
        {
            outDocObject.Close();
            inDocObject.Close();
          
        }

        /// <summary>
        /// Converts one page: the PageList entry is turned into a uint page number and passed as
        /// both the start and end of the range. For unregistered users, reaching index
        /// NOREG_CONVERT_PAGE starts no page and calls ProcFinishTarge instead. FileIndex is not
        /// read.
        /// </summary>
        private void StartFilePage(int FileIndex, int CurFilePage)
        {
            if (!regFlag)
            {
                if (CurFilePage == NOREG_CONVERT_PAGE)
                {
                    ProcFinishTarge();
                    return;
                }
            }
            uint num = Convert.ToUInt32(fileObj.PageList[CurFilePage]);
            if (converter != null)
            {
                converter.Start(num, num);
            }
        }

        private void StartFile()
        {
            // Returns without any notice if either plugin is missing or the source file does not
            // exist; the output folder is created when absent.
            if (inDocObject == null) return;
            if (outDocObject == null) return;
            if (!File.Exists(fileObj.SrcFile)) return;
            if (!Directory.Exists(Path.GetDirectoryName(fileObj.OutFile)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(fileObj.OutFile));
            }
            // Sent before Open, so the password is already in place when the source is read.
            SetPasswordinfo(fileObj, inDocObject);
            int result;
            inDocObject.Open(fileObj.SrcFile, TCapability.cRead, out result);
            // A negative open result skips creating the converter and calls ProcFinishTarge
            // directly.
            if (result <= -1)
            {
                ProcFinishTarge();
                return;
            }
            int result2;
            outDocObject.Open(fileObj.OutFile, TCapability.cWrite, out result2);
            // The converter is created once; one left from an earlier StartFile is reused.
            if (inDocObject != null && outDocObject != null && converter == null)
            {
                enumCtrl.Convert(inDocObject, outDocObject, out converter);
            }
            if (converter != null)
            {
                // The sink is connected before the watermark is added and before the first page
                // starts, so Rev receives that page's notifications.
                Connect(true);
                AddRegisterInfo(outDocObject);
                curPageIndex = 0;
                StartFilePage(curFileIndex, curPageIndex);
            }
        }

        /// <summary>
        /// Packs the source path, an empty owner password and the user password as BSTRs into a
        /// TPasswdInfo with mPages -1. The structure is copied to unmanaged memory and passed with
        /// emCtrlSetPasswd. After Control returns, the structure is read back and every BSTR and
        /// the block are freed, so the plugin cannot keep these pointers.
        /// </summary>
        public void SetPasswordinfo(ConverterFileInfo FileInfo, IDocObject DocObject)
        {
            //加密文档的密码口令设置
            TPasswdInfo mPasswd;

            IntPtr ipt1 = Marshal.StringToBSTR(FileInfo.SrcFile);
            IntPtr ipt2 = Marshal.StringToBSTR("");
            IntPtr ipt3 = Marshal.StringToBSTR(FileInfo.UserPassWord);
            mPasswd.mName = ipt1;
            mPasswd.mOwerPasswd = ipt2;
            mPasswd.mUserPasswd = ipt3;
            mPasswd.mPages = -1;
            IntPtr pMPasswd = Marshal.AllocHGlobal(Marshal.SizeOf(mPasswd));
            Marshal.StructureToPtr(mPasswd, pMPasswd, false);
            IntPtr mPtr = pMPasswd;
            DocObject.Control((int)emCtrlSetPasswd, mPtr);
            TPasswdInfo vPasswdInfo = (TPasswdInfo)Marshal.PtrToStructure(pMPasswd, typeof(TPasswdInfo));
            Marshal.FreeBSTR(ipt1);
            Marshal.FreeBSTR(ipt2);
            Marshal.FreeBSTR(ipt3);
            Marshal.FreeHGlobal(pMPasswd);
        }

        

        /// <summary>
        /// Called when a page finishes. After the last index in PageList it closes output and then
        /// input. Otherwise it advances curPageIndex and starts that page, so pages run one after
        /// another, driven by iDone notifications.
        /// </summary>
        private void ProcFinishTarge()
        {
            if (curPageIndex == fileObj.PageList.Count - 1)
            {
                outDocObject.Close();
                inDocObject.Close();
                return;
            }
            curPageIndex++;
            StartFilePage(curFileIndex, curPageIndex);
            
        }
    }
}
