using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using PdfEditor.Forms;

namespace PdfEditor.Tests
{
    /// <summary>Opens editor windows the way the program does (EditorFormMgr) and calls their handlers.</summary>
    public static class Gui
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static EditorForm Open(string file)
        {
            EditorFormMgr.Instance.NewPDFEditor(file);
            EditorForm form = EditorFormMgr.Instance.GetEditorForm(EditorFormMgr.Instance.FormsCount - 1);
            Until(() => form.EditorProj != null && form.EditorProj.Loaded);
            Pump(300);
            return form;
        }

        public static void Close(Form form)
        {
            form.Close();
            Pump(100);
        }

        /// <summary>Runs the message loop until the condition holds (or fails after ten seconds).</summary>
        public static void Until(Func<bool> condition, int ms = 10000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > ms) throw new TimeoutException("condition not met");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void Pump(int ms)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Calls a (private) method, e.g. a ribbon button's Click handler.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(All | BindingFlags.DeclaredOnly))
                    if (m.Name == method && m.GetParameters().Length == args.Length)
                        return m.Invoke(target, args);
            }
            throw new MissingMethodException(target.GetType().Name, method);
        }

        public static void Click(object target, string handler)
        {
            Call(target, handler, target, EventArgs.Empty);
        }

        /// <summary>
        /// Runs action while a timer answers each modal dialog it opens: answer gets the dialog and
        /// closes it. Returns the text of every dialog seen, in order.
        /// </summary>
        public static List<string> WithDialogs(Action action, Action<Form> answer = null)
        {
            var seen = new List<string>();
            var tries = new Dictionary<Form, int>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (!f.Modal || !f.Visible || f.Tag as string == "answered") continue;
                    int n;
                    tries.TryGetValue(f, out n);
                    if (n == 0) seen.Add(AllText(f));
                    tries[f] = n + 1;
                    try
                    {
                        if (answer != null) answer(f); else f.Close();
                        f.Tag = "answered";
                    }
                    catch (Exception)
                    {
                        // Not ready to be answered yet (e.g. not laid out): try again on the next tick,
                        // and after ten seconds close it so that the test fails instead of hanging.
                        if (n > 200) { f.Tag = "answered"; f.Close(); }
                    }
                    break;
                }
            };
            timer.Start();
            try { action(); } finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        /// <summary>Answers a (Mono) file dialog: types the path into its file name box and presses Open/Save.</summary>
        public static void ChooseFile(Form dialog, string path)
        {
            // Mono's file list hands each picture's thumbnail to the window (Invoke) while holding a lock that Open takes
            // too, so Open pressed in between waits for ever: press it holding that lock, or try again on the next tick.
            object thumbs = Field<object>(Descendants<ListView>(dialog).First(), "thumbCreator");
            object gate = thumbs == null ? new object() : Field<object>(thumbs, "lockobject");
            if (!Monitor.TryEnter(gate)) throw new InvalidOperationException("thumbnail being shown");
            try
            {
                Descendants<ComboBox>(dialog).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;   // the file name box, not the file type list
                // OnClick, not PerformClick: a dialog answered before it is laid out can't be selected yet and ignores PerformClick.
                Call(Descendants<Button>(dialog).First(b => b.Text.Contains("Open") || b.Text.Contains("Save")), "OnClick", EventArgs.Empty);
            }
            finally { Monitor.Exit(gate); }
        }

        /// <summary>Presses the dialog button whose caption (without '&amp;') is caption.</summary>
        public static void Press(Form dialog, string caption)
        {
            Descendants<Button>(dialog).First(b => b.Text.Replace("&", "") == caption).PerformClick();
        }

        public static IEnumerable<T> Descendants<T>(Control c) where T : Control
        {
            foreach (Control child in c.Controls)
            {
                if (child is T) yield return (T)child;
                foreach (T t in Descendants<T>(child)) yield return t;
            }
        }

        public static string AllText(Control c)
        {
            var text = new StringBuilder(c.Text);
            foreach (Control child in c.Controls) text.Append('\n').Append(AllText(child));
            return text.ToString();
        }

        /// <summary>Reads a (private) field, e.g. a control of the form.</summary>
        public static T Field<T>(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }
    }
}
