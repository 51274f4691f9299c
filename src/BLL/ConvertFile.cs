/*
 * Converts the open PDF project to another format on a worker thread, while the calling thread
 * waits in ShowProgress. The project is first saved, with register watermarks added or removed, to
 * a temporary PDF under AppSetting.TempFilePath. PDFConverter reads that copy, not the project's
 * own file. The converter's progress events update the same dialog and close it on completion or
 * failure. Afterwards the user gets an error message, or CommonTools.SelectFiles is called with
 * the output path.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using wsBusinessFilesLib;
using PdfEditor.Forms;
using PdfEditor.Utils;
using PdfEditor.Forms.CBS;

namespace PdfEditor.BLL {
    public class ConvertFile {
        /// <summary>
        /// Static, so it keeps the page count of the most recent conversion between calls.
        /// </summary>
        private static int pageCount;

        private ConvertFile() { }
        // 把PDF转换为其他格式
        public static void ConvertPDFFile(Form owner, EditorProj proj, string outFilePath, FileFormat outFormat) {
            // 先保存获取新的PDF文件
            string newFileName = Path.Combine(AppSetting.TempFilePath, Guid.NewGuid().ToString() + ".pdf");
            ConverterFileInfo cfi = new ConverterFileInfo();
            cfi.OutFile = outFilePath;
            cfi.SrcFile = newFileName;
            cfi.UserPassWord = cfi.OwnerPassWord = proj.FilePassword; // cfi.OwnerPassWord可以为空字符串；但不可以是null

            // Every page is queued, numbered from 1; a document with no pages queues none.
            pageCount = proj.Document.PageCount;
            for (int i = 1; i <= pageCount; i++) {
                cfi.PageList.Add(i);
            }

            cfi.OutFormat = outFormat;

            PDFConverter pdfConverter = new PDFConverter(cfi, RegisterMgr.Singleton.Registered || AppEnvironment.VersionType == VersionType.Beta);

            pdfConverter.WatermarkInfo = "Thank you for evaluating Fabrikam PDF Editor.\r\n You can only convert 5 pages with the trial version.\r\n To get all the pages converted, you need to purchase the software from:\r\n http://www.fabrikam.example";

            // The 5% used by the save steps below: converter progress 0..100 is scaled into
            // 5..100.
            int leftProgress = 5;
            using (ProgressForm pgsForm = new ProgressForm()) {
                bool failed = false;
                // 进度条
                pdfConverter.OnProgress += new ProegressEvenHandle(
                    delegate(MsgItem sender, int eventType, int wParam, int lParam) {
                        // Integer maths: lParam 0 gives 500/105 = 4, lParam 50 gives 5500/105 =
                        // 52, and lParam 100 gives 100.
                        pgsForm.Progress = (lParam + leftProgress) * 100 / (100 + leftProgress);
                        if ((int)ProgressType.Failed == eventType) {
                            failed = true;
                            pgsForm.RightClose();
                        } else {
                            if (lParam == 100) {
                                pgsForm.RightClose();
                            }
                        }
                    });

                // 开始转换
                Thread convertThread = new Thread(new ThreadStart(delegate {
                    // Watermarks must be set before SaveAsFile, and the save must finish before
                    // Start, because the converter reads newFileName as its source.
                    pgsForm.Progress = 1;
                    if (RegisterMgr.Singleton.Registered) {
                        // 去除水印
                        proj.Document.WatermarkMgr.RemoveRegisterWatermarks();
                    } else {
                        proj.Document.WatermarkMgr.AddRegisterWatermarks();
                    }

                    pgsForm.Progress = 3;
                    proj.Document.SaveAsFile(newFileName);

                    pgsForm.Progress = 5;
                    pdfConverter.Start();
                }));
                convertThread.Start();

                // 只能取消
                if (pgsForm.ShowProgress(owner, true, WUL.Localization.ML.GetText("Info_ConvertInfo", "Converting...")) == DialogResult.Cancel) {
                    // Cancel only asks the converter to stop; the worker thread is not joined
                    // here.
                    pdfConverter.Stop();
                } else {
                    // The callback sets failed before it closes the dialog, so the flag is final
                    // by the time ShowProgress returns.
                    if (failed) {
                        MsgForm.ShowMsg(owner, WUL.Localization.ML.GetText("Info_ConvertError", "The convert process has to be cancelled because of some error."));
                    } else {
                        CommonTools.SelectFiles(new string[] { outFilePath });

                    }
                    UEDataCollect.AutoCreatedIncreaseDataCollect("101042020702", "ConvertSuccess");
                }
            }
        }

        public static void RegisterwsBusdocsDll() {
            string path = Path.Combine(Application.StartupPath, "wsBusDocs.dll");

            // The converter is a managed library here: without the COM DLL there is nothing to register.
            if (File.Exists(path))
                RegisterDll(path);
        }

        public static void RegisterDll(string filename) {
            if (String.IsNullOrEmpty(filename)) {
                return;
            }

            try {
                // Quotes are stripped from the path and it is wrapped in a single pair, with /s to
                // suppress dialogs. Only a failure to launch RegSvr32 reaches the catch, since the
                // process is not awaited.
                System.Diagnostics.Process process = System.Diagnostics.Process.Start("RegSvr32", " /s \"" + filename.Replace("\"", string.Empty) + "\"");
            } catch {
                MsgForm.ShowError(string.Format("Register {0} failed", filename));
            }
        }
    }
}
