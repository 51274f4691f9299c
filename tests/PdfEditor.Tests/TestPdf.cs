using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using PdfSharp.Pdf.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PdfEditor.Tests
{
    /// <summary>Makes the PDFs the tests open: one line of Helvetica text on each page.</summary>
    public static class TestPdf
    {
        public static string Dir
        {
            get
            {
                string dir = Path.Combine(Path.GetTempPath(), "pdfeditor-tests");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        /// <summary>Where the desktop's launchers, replaced for the run, note their calls.</summary>
        public static string HostsLog
        {
            get { return Path.Combine(Dir, "hosts", "calls.log"); }
        }

        /// <summary>
        /// Runs before the tests: the program keeps its settings under ApplicationData, which Mono takes from
        /// XDG_CONFIG_HOME; the run gets a fresh folder of its own there, so it neither reads nor changes the user's.
        /// The desktop's launchers xdg-open and xdg-email are replaced on PATH by scripts that note their arguments,
        /// so no test starts the user's browser or mail client.
        /// </summary>
        [ModuleInitializer]
        internal static void OwnSettingsFolder()
        {
            string config = Path.Combine(Dir, "config");
            if (Directory.Exists(config)) Directory.Delete(config, true);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            string bin = Path.GetDirectoryName(HostsLog);
            Directory.CreateDirectory(bin);
            foreach (string name in new[] { "xdg-open", "xdg-email" })
            {
                File.WriteAllText(Path.Combine(bin, name), "#!/bin/sh\necho \"" + name + " $*\" >> \"" + HostsLog + "\"\n");
                System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(bin, name) + "\"").WaitForExit();
            }
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        public static string Make(string name, params string[] pageTexts)
        {
            var objs = new List<string>();
            objs.Add("<< /Type /Catalog /Pages 2 0 R >>");
            var kids = new StringBuilder();
            for (int i = 0; i < pageTexts.Length; i++) kids.Append(3 + i * 2).Append(" 0 R ");
            objs.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pageTexts.Length + " >>");
            int font = 3 + pageTexts.Length * 2;
            foreach (string text in pageTexts)
            {
                string content = "BT /F1 24 Tf 72 700 Td (" + text + ") Tj ET";
                objs.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 " + font +
                         " 0 R >> >> /Contents " + (objs.Count + 2) + " 0 R >>");
                objs.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
            }
            objs.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>");
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int n = 0; n < objs.Count; n++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(n + 1).Append(" 0 obj\n").Append(objs[n]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objs.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int o in offsets) pdf.Append(o.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objs.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            string path = Path.Combine(Dir, name);
            File.WriteAllText(path, pdf.ToString(), Encoding.ASCII);
            return path;
        }

        /// <summary>A copy of a made PDF, encrypted with a user and an owner password.</summary>
        public static string MakeEncrypted(string name, string userPassword, string ownerPassword, params string[] pageTexts)
        {
            string plain = Make("plain-" + name, pageTexts);
            using (var doc = PdfReader.Open(plain, PdfDocumentOpenMode.Modify))
            {
                doc.SecuritySettings.UserPassword = userPassword;
                doc.SecuritySettings.OwnerPassword = ownerPassword;
                string path = Path.Combine(Dir, name);
                doc.Save(path);
                return path;
            }
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>The compiler's mark for a module initializer (net48 lacks the attribute).</summary>
    sealed class ModuleInitializerAttribute : Attribute { }
}
