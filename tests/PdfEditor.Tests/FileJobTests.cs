/*
 * End-to-end tests of the editor's file, print, mail, options, register, update and help commands,
 * driven through the main window's private handlers with the Gui helpers. Each test builds its
 * PDFs with TestPdf and opens an editor window, either empty through StartPage or with a file
 * through Gui.Open. It then invokes a handler while Gui.WithDialogs answers each modal box, and
 * checks the dialog texts, the window state, the launcher notes collected by Hosts or the written
 * file as read back through EditorProj or PdfSharp. Every test closes its window at the end, and
 * tests that leave changes unsaved answer No through CloseUnsaved so the file on disk stays as
 * written.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PdfEditor.BLL;
using PdfEditor.BLL.Configs;
using PdfEditor.Controls;
using PdfEditor.Forms;
using PdfEditor.Utils;
using PdfSharp.Pdf.IO;
using WUL.Ctrls;
using Xunit;

namespace PdfEditor.Tests
{
    /// <summary>
    /// File, print, mail, options, register, update and help through the main window's handlers.
    /// </summary>
    public class FileJobTests
    {
        static EditorForm StartPage()
        {
            // Opens an editor with no document. The new window is taken to be the last one the
            // manager holds, and the pump lets it lay out before handlers are called on it.
            EditorFormMgr.Instance.NewPDFEditor();
            EditorForm form = EditorFormMgr.Instance.GetEditorForm(EditorFormMgr.Instance.FormsCount - 1);
            Gui.Pump(300);
            return form;
        }

        static bool IsFileDialog(Form dialog)
        {
            // A form counts as a file chooser when its type is nested inside CommonDialog. Answer
            // callbacks use this to give the chooser a path or Cancel and treat every other box as
            // a message or prompt.
            return dialog.GetType().DeclaringType == typeof(CommonDialog);
        }

        /// <summary>Runs action and returns the notes of the launchers it called (TestPdf.HostsLog).</summary>
        static string[] Hosts(Action action, int calls = 1)
        {
            string log = TestPdf.HostsLog;
            // Deleting the log first means notes left by an earlier test cannot satisfy the wait
            // below or show up in the result.
            File.Delete(log);
            action();
            // Launchers may write after action returns, so this waits (up to Gui.Until's ten
            // seconds) until at least calls lines exist. It returns every line, so extra calls
            // still show up to callers that assert Single.
            Gui.Until(() => File.Exists(log) && File.ReadAllLines(log).Length >= calls);
            return File.ReadAllLines(log);
        }

        /// <summary>A PDF that opens without a password but allows nothing until the owner password "owner1" is given.</summary>
        static string Restricted(string name)
        {
            string path = Path.Combine(TestPdf.Dir, name);
            // The source is written under a "plain-" name so the restricted copy can be saved to
            // its own path. No user password is set, so the copy still opens without one.
            using (var doc = PdfReader.Open(TestPdf.Make("plain-" + name, "restricted page"), PdfDocumentOpenMode.Modify))
            {
                doc.SecuritySettings.OwnerPassword = "owner1";
                // Chained assignment sets all three permissions to false at once.
                doc.SecuritySettings.PermitModifyDocument = doc.SecuritySettings.PermitPrint = doc.SecuritySettings.PermitAnnotations = false;
                doc.SecuritySettings.PermitExtractContent = doc.SecuritySettings.PermitAssembleDocument = false;
                doc.Save(path);
            }
            return path;
        }

        /// <summary>Pages and trial watermark of a written PDF, as the program reads them.</summary>
        static Tuple<int, bool> ReadBack(string path)
        {
            var proj = new EditorProj();
            // LoadFile returns 0 on success, and the empty string is the password given. Reading
            // through the program checks what the editor itself will see rather than raw PDF
            // structure.
            Assert.Equal(0, proj.LoadFile(path, ""));
            var result = Tuple.Create(proj.Document.PageCount, proj.Document.WatermarkMgr.ExistsRegisterWatermark);
            // The project is closed before returning, so callers can reopen, move or check the
            // same file afterwards.
            proj.CloseFile();
            return result;
        }

        static void CloseUnsaved(Form form)
        {
            // Closing a changed window raises a save prompt. Answering No lets the window close
            // without hanging the test and without writing the change.
            Gui.WithDialogs(() => Gui.Close(form), d => Gui.Press(d, "No"));
        }

        /// <summary>
        /// A dropped file list is handled one file at a time. The damaged file only gives an error,
        /// the encrypted one asks for its password, and a wrong password leads to one more answer.
        /// The first password answer is "wrong" and the second is "user1". Any other dialog is
        /// simply closed.
        /// </summary>
        [Fact]
        public void DroppedFilesOpenRefusingADamagedOneAndAskingThePassword()
        {
            string damaged = Path.Combine(TestPdf.Dir, "drop-damaged.pdf");
            // The text starts like a PDF header but has no valid body, so opening it fails.
            File.WriteAllText(damaged, "%PDF-1.4\nnot a pdf");
            string locked = TestPdf.MakeEncrypted("drop-locked.pdf", "user1", "owner1", "dropped page");
            EditorForm form = StartPage();
            var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { damaged, locked }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);

            int asked = 0;
            var seen = Gui.WithDialogs(() => Gui.Call(form, "EditorForm_DragDrop", form, drop), d =>
            {
                if (d is PasswordForm)
                {
                    Gui.Field<GEdit>(d, "gEditPassword").Text = asked++ == 0 ? "wrong" : "user1";
                    Gui.Press(d, "OK");
                }
                else d.Close();
            });
            Assert.Contains("Could not open 'drop-damaged.pdf'", seen[0]);
            Assert.Contains("\"drop-locked.pdf\" is protected", seen[1]);
            Assert.Contains("The password is incorrect", seen[2]);
            // The locked file ends up loaded, which shows that the damaged file before it did not
            // stop the rest of the drop.
            Assert.Equal(locked, form.EditorProj.FileName);
            Gui.Close(form);
        }

        [Fact]
        public void RecentFileOpensWhenItsNameIsClickedOnTheFilePanel()
        {
            string path = TestPdf.Make("recent.pdf", "recent page");
            // Opening and closing the file first puts it on the recent list shown by the file
            // panel.
            Gui.Close(Gui.Open(path));
            EditorForm form = StartPage();
            Gui.Click(form, "btnFile_Click");
            FileRecent recent = Gui.Descendants<FileRecent>(form).Single();
            // Recent entries are found by their Tag, which holds the full path.
            CustomButton item = Gui.Descendants<CustomButton>(recent).First(b => (string)b.Tag == path);

            // The click lands on the file name label, as it does under the mouse.
            Gui.Call(Gui.Field<GLabel>(item, "lblTitle"), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
            // The load can finish after the click returns, so the test waits for Loaded before
            // checking the name.
            Gui.Until(() => form.EditorProj.Loaded);
            Assert.Equal(path, form.EditorProj.FileName);
            Gui.Close(form);
        }

        /// <summary>
        /// The new page makes two pages in all. Both the saved original and the Save As copy must
        /// read back as (2, true), which shows that each save writes the change together with the
        /// trial watermark.
        /// </summary>
        [Fact]
        public void SaveAndSaveAsWriteTheChangeWithTheTrialWatermark()
        {
            string path = TestPdf.Make("save.pdf", "save page");
            string copy = Path.Combine(TestPdf.Dir, "save-copy.pdf");
            File.Delete(copy);
            EditorForm form = Gui.Open(path);
            Assert.True(form.EditorProj.Document.CreateNewPage(1, 612, 792));

            Gui.Click(form, "saveToolStripMenuItem_Click");
            // A successful save clears CanSave.
            Assert.False(form.EditorProj.Document.CanSave);
            Gui.WithDialogs(() => Gui.Click(form, "saveAsToolStripMenuItem_Click"), d => { if (IsFileDialog(d)) Gui.ChooseFile(d, copy); });
            // Save As completes through the chooser, so the test waits until the project's file
            // name has switched to the copy.
            Gui.Until(() => form.EditorProj.FileName == copy);
            Gui.Close(form);
            Assert.Equal(Tuple.Create(2, true), ReadBack(path));
            Assert.Equal(Tuple.Create(2, true), ReadBack(copy));
        }

        /// <summary>
        /// Three pages are marked over two load sessions. The original is marked and saved, then
        /// page two is added, marked and saved, and after reopening page three is added, marked and
        /// saved. The check reads every page's content streams as ASCII with PdfSharp and expects
        /// "/RegisterWatermark" on each one, not just on the pages marked first.
        /// </summary>
        [Fact]
        public void TrialSavesMarkPagesAddedAfterTheFileWasMarkedInThisOrAnEarlierSession()
        {
            string path = TestPdf.Make("remarked.pdf", "marked page");
            var proj = new EditorProj();
            Assert.Equal(0, proj.LoadFile(path, ""));
            Assert.True(proj.Document.WatermarkMgr.AddRegisterWatermarks());
            Assert.Equal(0, proj.Document.SaveFile());
            Assert.True(proj.Document.CreateNewPage(1, 612, 792));
            Assert.True(proj.Document.WatermarkMgr.AddRegisterWatermarks());
            Assert.Equal(0, proj.Document.SaveFile());
            proj.CloseFile();

            proj = new EditorProj();
            Assert.Equal(0, proj.LoadFile(path, ""));
            Assert.True(proj.Document.CreateNewPage(2, 612, 792));
            Assert.True(proj.Document.WatermarkMgr.AddRegisterWatermarks());
            Assert.Equal(0, proj.Document.SaveFile());
            proj.CloseFile();
            using (var doc = PdfReader.Open(path, PdfDocumentOpenMode.Import))
                Assert.All(doc.Pages.Cast<PdfSharp.Pdf.PdfPage>(), p => Assert.Contains("/RegisterWatermark", string.Concat(Enumerable.Range(0, p.Contents.Elements.Count)
                    .Select(i => System.Text.Encoding.ASCII.GetString(p.Contents.Elements.GetDictionary(i).Stream.UnfilteredValue)))));
        }

        [Fact]
        public void ConvertToRtfWritesTheTrialTextAndShowsTheFolder()
        {
            string rtf = Path.Combine(TestPdf.Dir, "tortf.rtf");
            File.Delete(rtf);
            EditorForm form = Gui.Open(TestPdf.Make("tortf.pdf", "rtf page one", "rtf page two"));

            // The converter is expected to make exactly one launcher call, opening the folder that
            // holds the output.
            string[] calls = Hosts(() => Gui.WithDialogs(() => Gui.Click(form, "rbConvToRtf_Click"), d => { if (IsFileDialog(d)) Gui.ChooseFile(d, rtf); }));
            Assert.Equal("xdg-open " + TestPdf.Dir, calls.Single());
            string text = File.ReadAllText(rtf);
            // The trial notice and the second page's text must both be in the RTF.
            Assert.Contains("You can only convert 5 pages with the trial version.", text);
            Assert.Contains("rtf page two", text);
            CloseUnsaved(form);   // the trial mark was added to the open document too
        }

        [Fact]
        public void AttachToEmailHandsAWatermarkedCopyOfTheChangedDocumentToTheMailClient()
        {
            EditorForm form = Gui.Open(TestPdf.Make("mailed.pdf", "mail page"));
            Assert.True(form.EditorProj.Document.CreateNewPage(1, 612, 792));

            // The attachment is a copy written to the temp "attachment" folder under the
            // document's own file name and handed to the mail client in one call. It must read
            // back with the added page and the watermark.
            string[] calls = Hosts(() => Gui.Click(form, "attachToEamilToolStripMenuItem_Click"));
            string attached = Path.Combine(Path.Combine(AppSetting.TempFilePath, "attachment"), "mailed.pdf");
            Assert.Equal("xdg-email --attach " + attached, calls.Single());
            Assert.Equal(Tuple.Create(2, true), ReadBack(attached));
            CloseUnsaved(form);
        }

        [Fact]
        public void PrintPanelPrintsTheCurrentPageUpToThePrinter()
        {
            EditorForm form = Gui.Open(TestPdf.Make("print.pdf", "print one", "print two"));
            Gui.Click(form, "Print_Click");
            PrintControl print = Gui.Descendants<PrintControl>(form).Single();
            Assert.True(print.Visible);
            // The pages box starts on the current page, which is page 1 right after opening.
            Assert.Equal("1", Gui.Field<GEdit>(print, "edtPages").Text);

            // No printer here (no CUPS): the job gets as far as the printer call, which refuses it.
            var seen = Gui.WithDialogs(() => Gui.Click(print, "btnPrint_Click"));
            Assert.Contains("No printers are installed.", seen.Single());
            Gui.Close(form);
        }

        [Fact]
        public void CtrlPOnADocumentThatForbidsPrintingShowsPrintGreyed()
        {
            EditorForm form = Gui.Open(Restricted("restricted-print.pdf"));
            // Ctrl+P goes through the form's key handler. Restricted sets PermitPrint to false, so
            // the panel still opens but its print button is disabled.
            Gui.Call(form, "EditorForm_KeyDown", form, new KeyEventArgs(Keys.Control | Keys.P));
            PrintControl print = Gui.Descendants<PrintControl>(form).Single();
            Assert.True(print.Visible);
            Assert.False(Gui.Field<GButton>(print, "btnPrint").Enabled);
            Gui.Close(form);
        }

        /// <summary>
        /// A Cancel on the save prompt keeps the document open.
        /// </summary>
        [Fact]
        public void ClosingAChangedDocumentAsksToSaveAndNoLeavesTheFileAsItWas()
        {
            string path = TestPdf.Make("close.pdf", "close page");
            EditorForm form = Gui.Open(path);
            Assert.True(form.EditorProj.Document.CreateNewPage(1, 612, 792));

            var seen = Gui.WithDialogs(() => Gui.Click(form, "closeToolStripMenuItem_Click"), d => Gui.Press(d, "Cancel"));
            Assert.Contains("Do you want to save changes to 'close.pdf' before closing?", seen.Single());
            Assert.True(form.EditorProj.Loaded);

            // Yes, with a save that fails and Save As then cancelled, keeps the document open.
            File.Move(path, path + ".away");
            Directory.CreateDirectory(path);
            Gui.WithDialogs(() => Gui.Click(form, "closeToolStripMenuItem_Click"), d =>
            {
                if (IsFileDialog(d)) Gui.Press(d, "Cancel");
                else Gui.Press(d, Gui.AllText(d).Contains("before closing") ? "Yes" : "OK");
            });
            Assert.True(form.EditorProj.Loaded);
            // The original file is put back so the final No can be checked against the unchanged
            // file.
            Directory.Delete(path);
            File.Move(path + ".away", path);

            Gui.WithDialogs(() => Gui.Click(form, "closeToolStripMenuItem_Click"), d => Gui.Press(d, "No"));
            Assert.False(form.EditorProj.Loaded);
            Assert.True(Gui.Descendants<GuidePage>(form).Single().Visible);
            // After No, the start page shows and the file still has one page and no watermark.
            Assert.Equal(Tuple.Create(1, false), ReadBack(path));
            Gui.Close(form);
        }

        [Fact]
        public void EnableEditingWithTheOwnerPasswordLiftsTheRestriction()
        {
            EditorForm form = Gui.Open(Restricted("restricted.pdf"));
            // A restricted file opens in protected view with document changes not allowed.
            Assert.True(Gui.Field<GPanel>(form, "pnlProtectedView").Visible);
            Assert.False(form.EditorProj.PermissionInstance.IsChangingTheDoc);

            Gui.WithDialogs(() => Gui.Click(form, "btnEnableEdit_Click"), d =>
            {
                // The password dialog is answered with the owner password, which hides the panel
                // and allows changes.
                Gui.Field<GEdit>(d, "gEditPassword").Text = "owner1";
                Gui.Press(d, "OK");
            });
            Assert.False(Gui.Field<GPanel>(form, "pnlProtectedView").Visible);
            Assert.True(form.EditorProj.PermissionInstance.IsChangingTheDoc);
            Gui.Close(form);
        }

        [Fact]
        public void ANoteAddedAfterEnableEditingIsSavedWithThePasswordsAndPermissions()
        {
            string path = Restricted("restricted-note.pdf");
            var proj = new EditorProj();
            Assert.Equal(0, proj.LoadFile(path, ""));
            // Owner authentication comes before the annotation is added. The note takes its parent
            // page and converter from the wrapper page it is added to.
            Assert.True(proj.Document.AuthenticateOwner("owner1"));
            var page = proj.Document.Pages[0];
            page.AddAnnotation(new PdfEditor.Base.TextAnnotation() { ParentPage = page.ClrPage, ClrConvertTools = page.ClrConvertTools, Content = "locked note" });
            Assert.Equal(0, proj.Document.SaveFile());
            proj.CloseFile();

            proj = new EditorProj();
            Assert.Equal(0, proj.LoadFile(path, ""));
            Assert.Equal("locked note", proj.Document.Pages[0].GetAnnotationList().Single().Content);
            // After the reload, the note is present and printing is still not permitted, so the
            // save kept the permissions. The owner password still authenticates too.
            Assert.False(proj.Document.isPermissionOk(nsPDFEditor_CLR.ClrDocument.ClrEPdfPermessionType.ePdfPermPrint));
            Assert.True(proj.Document.AuthenticateOwner("owner1"));
            proj.CloseFile();
        }

        [Fact]
        public void InfoTabShowsTheDocumentPropertiesAndPermissions()
        {
            EditorForm form = Gui.Open(Restricted("restricted-info.pdf"));
            Gui.Click(form, "btnFile_Click");
            FileProperty info = Gui.Descendants<FileProperty>(form).Single();
            // The properties view may show after the click returns, so the test waits for it
            // before reading all its text.
            Gui.Until(() => info.Visible);
            string text = Gui.AllText(info);
            Assert.Contains("restricted-info.pdf", text);
            Assert.Contains("Password security", text);
            Assert.Contains("Printing: Not Allowed", text);
            Assert.Contains("Changing the document: Not Allowed", text);
            Gui.Close(form);
        }

        [Fact]
        public void OptionsOkSavesTheChangedSetting()
        {
            EditorForm form = StartPage();
            // The saved text box font is not installed here: the dialog still opens, on an installed font.
            string font = Config.Instance.font.TxtboxFont;
            // A font name that is not installed tests that the options dialog still opens. The
            // dialog replaces the name on OK, and the original value is restored afterwards.
            Config.Instance.font.TxtboxFont = "No Such Font";
            Gui.WithDialogs(() => Gui.Click(form, "settingToolStripMenuItem_Click"), d =>
            {
                Gui.Field<GSpinEdit>(d, "editListCount").Value = 7;
                Gui.Press(d, "OK");
            });
            Assert.NotEqual("No Such Font", Config.Instance.font.TxtboxFont);
            Config.Instance.font.TxtboxFont = font;
            // The list count must be set in memory and also written to the user config file as
            // XML.
            Assert.Equal(7, Config.Instance.general.RecentListCount);
            Assert.Contains("<RecentListCount>7</RecentListCount>", File.ReadAllText(AppSetting.UserConfigFile));
            Gui.Close(form);
        }

        [Fact]
        public void RegisterNowShowsTheRegisterDialogWhoseBuyNowOpensTheOrderPage()
        {
            EditorForm form = StartPage();
            string[] calls = Hosts(() => Gui.WithDialogs(() => Gui.Click(form, "rbHomeRegiste_Click"), d =>
            {
                // The order button is pressed inside the register dialog, which is then closed.
                // The one launcher call must be the order page, and the title still shows the
                // unregistered state.
                Gui.Click(d, "btnOrder_Click");
                d.Close();
            }));
            Assert.Equal("xdg-open " + AgentMgr.OrderPage, calls.Single());
            Assert.Contains("(Unregistered)", form.Text);
            Gui.Close(form);
        }

        [Fact]
        public void CheckForUpdatesOffersTheNewerVersionAndOpensItsDownload()
        {
            // The update description is read from update.xml beside the program (no LiveUpdate.ini here).
            string xml = Path.Combine(Application.StartupPath, "update.xml");
            // The version 99.0 in this file is treated as newer, and its Url is the page to open.
            File.WriteAllText(xml, "<LiveUpdate><Product Id=\"" + AppSetting.ProductId + "\" Version=\"99.0\" Url=\"http://localhost/download/new\">notes</Product></LiveUpdate>");
            EditorForm form = StartPage();
            try
            {
                // The offer (a Yes/No box) leads to the download page of the version in update.xml.
                string[] calls = Hosts(() => Gui.WithDialogs(() => Gui.Click(form, "MenuItemUpdates_Click"), d => Gui.Press(d, "Yes")));
                Assert.Equal("xdg-open http://localhost/download/new", calls.Single());
            }
            finally
            {
                // The update file and the window are removed even when the assertion fails, so
                // later tests do not find a pending update.
                File.Delete(xml);
                Gui.Close(form);
            }
        }

        [Fact]
        public void HelpSupportAndFeedbackOpenTheirPagesAndAboutShowsTheVersion()
        {
            EditorForm form = StartPage();
            // Four handlers each make one launcher call, so Hosts waits for four lines. The pages
            // are checked with Contains, so their order is not tested.
            string[] calls = Hosts(() =>
            {
                Gui.Click(form, "MenuItemOnlineHelp_Click");
                Gui.Click(form, "MenuItemSupportCenter_Click");
                Gui.Click(form, "MenuItemContact_Click");
                Gui.Click(form, "FeedBack_Click");
            }, 4);
            foreach (string page in new[] { AgentMgr.HelpPage, AgentMgr.SupportPage, AgentMgr.ContactPage, AgentMgr.FeedbackPage })
                Assert.Contains("xdg-open " + page, calls);

            var seen = Gui.WithDialogs(() => Gui.Click(form, "MenuItemAbout_Click"));
            Assert.Contains("Version:\n" + string.Join(".", CommonTools.GetAppVersion().Split('.').Take(3)), seen.Single());
            Gui.Close(form);
        }
    }
}
