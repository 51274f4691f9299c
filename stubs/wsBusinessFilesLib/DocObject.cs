// Stand-in for the document converter wsBusinessFilesLib: a document of one plug-in kind, a PDF read through PDFium
// or a .docx/.rtf written page after page.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace wsBusinessFilesLib
{
    internal enum DocKind { Pdf, Word, Rtf }

    public class DocObject : IDocObject
    {
        /// <summary>Control codes the documents answer to (the caller's emCtrlSetPasswd, emCtrlRegisterInfo).</summary>
        internal const int CtrlSetPasswd = 103, CtrlRegisterInfo = 104;

        private readonly DocKind kind;
        private readonly List<KeyValuePair<string, int>> notice = new List<KeyValuePair<string, int>>();
        private readonly List<string> pages = new List<string>();
        private string noticeFont = "Tahoma";
        private string password;
        private string path;
        private PdfText pdf;

        internal DocObject(DocKind kind)
        {
            this.kind = kind;
        }

        /// <summary>Opens path to read (the PDF plug-in) or to write (Word, RTF); result is 0, or -1 when it can't be opened.</summary>
        public void Open(string path, TCapability capability, out int result)
        {
            this.Close();
            this.path = path;
            this.pages.Clear();
            if (this.kind == DocKind.Pdf)
            {
                this.pdf = capability == TCapability.cRead ? PdfText.Open(path, this.password) : null;
                result = this.pdf == null ? -1 : 0;
            }
            else
            {
                result = capability == TCapability.cWrite ? 0 : -1;
            }
        }

        /// <summary>emCtrlSetPasswd: data points at a TPasswdInfo; emCtrlRegisterInfo: data points at a RegisterInfo line of the notice.</summary>
        public void Control(int code, IntPtr data)
        {
            if (code == CtrlSetPasswd)
            {
                TPasswdInfo info = (TPasswdInfo)Marshal.PtrToStructure(data, typeof(TPasswdInfo));
                this.password = Bstr(info.mUserPasswd);
                if (string.IsNullOrEmpty(this.password))
                {
                    this.password = Bstr(info.mOwerPasswd);
                }
            }
            else if (code == CtrlRegisterInfo)
            {
                RegisterInfo info = new RegisterInfo();
                Marshal.PtrToStructure(data, info);
                this.noticeFont = Bstr(info.mFont) ?? this.noticeFont;
                this.notice.Add(new KeyValuePair<string, int>(Bstr(info.Caption) ?? string.Empty, info.mSizeY));
            }
        }

        public void Close()
        {
            if (this.pdf != null)
            {
                this.pdf.Dispose();
                this.pdf = null;
            }
        }

        internal PdfText Pdf
        {
            get { return this.pdf; }
        }

        /// <summary>Adds the text of one page and writes the whole document so far to its file.</summary>
        internal void AddPage(string text)
        {
            this.pages.Add(text);
            if (this.kind == DocKind.Word)
            {
                this.WriteDocx();
            }
            else
            {
                File.WriteAllText(this.path, this.ToRtf(), Encoding.ASCII);
            }
        }

        private void WriteDocx()
        {
            using (WordprocessingDocument doc = WordprocessingDocument.Create(this.path, WordprocessingDocumentType.Document))
            {
                Body body = new Body();
                foreach (KeyValuePair<string, int> line in this.notice)
                {
                    RunProperties props = new RunProperties(new RunFonts() { Ascii = this.noticeFont, HighAnsi = this.noticeFont },
                        new FontSize() { Val = (line.Value * 2).ToString() });
                    body.Append(new Paragraph(new Run(props, new Text(XmlText(line.Key)) { Space = SpaceProcessingModeValues.Preserve })));
                }
                for (int i = 0; i < this.pages.Count; i++)
                {
                    if (i > 0 || this.notice.Count > 0)
                    {
                        body.Append(new Paragraph(new Run(new Break() { Type = BreakValues.Page })));
                    }
                    foreach (string line in Lines(this.pages[i]))
                    {
                        body.Append(new Paragraph(new Run(new Text(XmlText(line)) { Space = SpaceProcessingModeValues.Preserve })));
                    }
                }
                doc.AddMainDocumentPart().Document = new Document(body);
            }
        }

        private string ToRtf()
        {
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Times New Roman;}{\f1 ");
            rtf.Append(RtfText(this.noticeFont)).Append(";}}\r\n");
            foreach (KeyValuePair<string, int> line in this.notice)
            {
                rtf.Append(@"{\f1\fs").Append(line.Value * 2).Append(' ').Append(RtfText(line.Key)).Append("}\\par\r\n");
            }
            for (int i = 0; i < this.pages.Count; i++)
            {
                if (i > 0 || this.notice.Count > 0)
                {
                    rtf.Append("\\page\r\n");
                }
                foreach (string line in Lines(this.pages[i]))
                {
                    rtf.Append(RtfText(line)).Append("\\par\r\n");
                }
            }
            return rtf.Append('}').ToString();
        }

        /// <summary>The paragraphs of a page: its lines as PDFium separates them.</summary>
        private static string[] Lines(string text)
        {
            return text.Replace("\r\n", "\n").Split('\n', '\r');
        }

        /// <summary>Drops the control characters XML can't hold (PDFium marks hyphens and the like with them).</summary>
        private static string XmlText(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                if (c >= ' ' || c == '\t')
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        private static string RtfText(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            foreach (char c in XmlText(s))
            {
                if (c == '\\' || c == '{' || c == '}')
                {
                    sb.Append('\\').Append(c);
                }
                else if (c == '\t')
                {
                    sb.Append(@"\tab ");
                }
                else if (c > 127)
                {
                    sb.Append(@"\u").Append((short)c).Append('?');
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        private static string Bstr(IntPtr p)
        {
            return p == IntPtr.Zero ? null : Marshal.PtrToStringBSTR(p);
        }
    }
}
