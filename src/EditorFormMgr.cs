using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PdfEditor.BLL;
using PdfEditor.Forms;
using WUL.Localization;

namespace PdfEditor
{
    /// <summary>
    /// Keeps every open editor window (one document each) in the order they were opened, opens
    /// new ones, arranges and switches them, and ends the message loop of Program.Main when the
    /// last one closes (the loop runs on an ApplicationContext without a main form).
    /// </summary>
    public class EditorFormMgr
    {
        /// <summary>
        /// Most editor windows open at the same time.
        /// </summary>
        private const int MaxFormsCount = 10;

        private static readonly EditorFormMgr instance = new EditorFormMgr();

        private readonly List<EditorForm> forms = new List<EditorForm>();

        /// <summary>
        /// The window last activated; files handed over by a second start go there.
        /// </summary>
        private EditorForm activeForm;

        private EditorFormMgr()
        {
        }

        public static EditorFormMgr Instance
        {
            get { return instance; }
        }

        public int FormsCount
        {
            get { return forms.Count; }
        }

        public EditorForm GetEditorForm(int index)
        {
            return forms[index];
        }

        /// <summary>
        /// False once the window cap is reached.
        /// </summary>
        public bool AllowOpenFile()
        {
            return forms.Count < MaxFormsCount;
        }

        public void WarningForm()
        {
            MsgForm.ShowWarning(activeForm, string.Format(ML.GetText("Info_MaxWindows",
                "No more than {0} windows can be open at the same time. Please close one first."), MaxFormsCount));
        }

        /// <summary>
        /// Opens a new editor window that loads the given files once shown (the start page when
        /// none). The window takes the size and state the last one was left with, and a second
        /// window opens a little below and right of the active one.
        /// </summary>
        public void NewPDFEditor(params string[] fileNames)
        {
            if (!AllowOpenFile())
            {
                WarningForm();
                return;
            }
            EditorForm form = new EditorForm(fileNames);
            if (AppSetting.Insance.LastWindowWidth > 0 && AppSetting.Insance.LastWindowHeight > 0)
            {
                form.Size = new Size(AppSetting.Insance.LastWindowWidth, AppSetting.Insance.LastWindowHeight);
            }
            if (activeForm != null && activeForm.WindowState == FormWindowState.Normal)
            {
                int step = SystemInformation.CaptionHeight;
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new Point(activeForm.Left + step, activeForm.Top + step);
            }
            if (AppSetting.Insance.LastWindowState == FormWindowState.Maximized)
            {
                form.WindowState = FormWindowState.Maximized;
            }
            form.Activated += new EventHandler(EditorForm_Activated);
            form.FormClosed += new FormClosedEventHandler(EditorForm_FormClosed);
            forms.Add(form);
            activeForm = form;
            form.Show();
        }

        /// <summary>
        /// Files handed over by a second start ("*a.pdf*b.pdf" split on '*', so empty items
        /// occur). With no file the active window comes to the front; a file already open brings
        /// its window forward; otherwise the active window opens them (into itself when it has no
        /// document, the rest in new windows).
        /// </summary>
        public void OpenPDFFiles(string[] files)
        {
            string[] names = Array.FindAll(files, f => !string.IsNullOrEmpty(f));
            EditorForm open = names.Length == 1 ? FindEditorForm(names[0]) : null;
            if (forms.Count == 0)
            {
                NewPDFEditor(names);
            }
            else if (names.Length == 0 || open != null)
            {
                BringFormToFront((open ?? activeForm).Handle);
            }
            else
            {
                BringFormToFront(activeForm.Handle);
                activeForm.OpenFile(names);
            }
        }

        /// <summary>
        /// Opens a file the program has just written (merge, extract): its window comes forward
        /// if it is open already, else it opens in a new window, or in the active one.
        /// </summary>
        public void OpenPDFFile(string fileName, bool newWindow)
        {
            EditorForm form = FindEditorForm(fileName);
            if (form != null)
            {
                BringFormToFront(form.Handle);
            }
            else if (newWindow || activeForm == null)
            {
                NewPDFEditor(fileName);
            }
            else
            {
                activeForm.OpenFile(new string[] { fileName });
            }
        }

        public EditorForm FindEditorForm(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return null;
            string full = Path.GetFullPath(fileName);
            return forms.Find(f => f.EditorProj != null && f.EditorProj.Loaded && !string.IsNullOrEmpty(f.EditorProj.FileName)
                && string.Equals(Path.GetFullPath(f.EditorProj.FileName), full, StringComparison.OrdinalIgnoreCase));
        }

        public bool CheckExistsPdfForm(string fileName)
        {
            return FindEditorForm(fileName) != null;
        }

        /// <summary>
        /// Closes every window in turn; a window whose save prompt is cancelled stays open and
        /// stops the rest. The last one closing ends the program.
        /// </summary>
        public void Exit()
        {
            foreach (EditorForm form in forms.ToArray())
            {
                form.Close();
                if (forms.Contains(form))
                    return;
            }
        }

        public void MinimizeAllWindows()
        {
            foreach (EditorForm form in forms)
            {
                form.WindowState = FormWindowState.Minimized;
            }
        }

        /// <summary>
        /// Overlaps the windows on the screen of the active one, each a caption lower and to the
        /// right of the one before, the active window on top.
        /// </summary>
        public void CascadeWindow()
        {
            Rectangle area = WorkingArea();
            int step = SystemInformation.CaptionHeight + SystemInformation.FrameBorderSize.Height;
            Size size = new Size(area.Width * 3 / 4, area.Height * 3 / 4);
            Arrange(i => new Rectangle(area.X + i * step, area.Y + i * step, size.Width, size.Height));
        }

        /// <summary>
        /// Stacks the windows one above the other, each the full width of the screen.
        /// </summary>
        public void TileHorizontalWindow()
        {
            Rectangle area = WorkingArea();
            int height = area.Height / Math.Max(1, forms.Count);
            Arrange(i => new Rectangle(area.X, area.Y + i * height, area.Width, height));
        }

        /// <summary>
        /// Sets the windows side by side, each the full height of the screen.
        /// </summary>
        public void TileVerticalWindow()
        {
            Rectangle area = WorkingArea();
            int width = area.Width / Math.Max(1, forms.Count);
            Arrange(i => new Rectangle(area.X + i * width, area.Y, width, area.Height));
        }

        public void ViewNextForm(EditorForm form)
        {
            if (forms.Count > 1)
                BringFormToFront(forms[(forms.IndexOf(form) + 1) % forms.Count].Handle);
        }

        public void ViewPreviousForm(EditorForm form)
        {
            if (forms.Count > 1)
                BringFormToFront(forms[(forms.IndexOf(form) + forms.Count - 1) % forms.Count].Handle);
        }

        /// <summary>
        /// Restores the window if it is minimized and activates it (it becomes the active one
        /// also where no window manager reports the activation).
        /// </summary>
        public static void BringFormToFront(IntPtr hWnd)
        {
            Form form = Control.FromHandle(hWnd) as Form;
            if (form == null)
                return;
            if (form.WindowState == FormWindowState.Minimized)
                form.WindowState = FormWindowState.Normal;
            form.Show();
            form.BringToFront();
            form.Activate();
            if (form is EditorForm)
                instance.activeForm = (EditorForm)form;
        }

        private Rectangle WorkingArea()
        {
            return activeForm != null ? Screen.FromControl(activeForm).WorkingArea : Screen.PrimaryScreen.WorkingArea;
        }

        /// <summary>
        /// Gives window i (in opening order, the active one last so it ends on top) the bounds
        /// from layout(i).
        /// </summary>
        private void Arrange(Func<int, Rectangle> layout)
        {
            EditorForm active = activeForm;
            List<EditorForm> order = new List<EditorForm>(forms);
            if (order.Remove(active))
                order.Add(active);
            for (int i = 0; i < order.Count; i++)
            {
                order[i].WindowState = FormWindowState.Normal;
                order[i].Bounds = layout(i);
                order[i].Activate();
            }
        }

        private void EditorForm_Activated(object sender, EventArgs e)
        {
            activeForm = (EditorForm)sender;
        }

        private void EditorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            forms.Remove((EditorForm)sender);
            if (activeForm == sender)
                activeForm = forms.Count > 0 ? forms[forms.Count - 1] : null;
            if (forms.Count == 0)
                Application.Exit();
        }
    }
}
