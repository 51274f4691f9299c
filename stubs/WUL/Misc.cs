// Stand-in for the UI library WUL: localisation (ML), ini files (IniConfig), the skin engine, the skin-name design editor and the ribbon font item.
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace WUL.Localization
{
    /// <summary>
    /// Texts of the user interface by key. Language files are "&lt;id&gt;.&lt;ext&gt;" in DefaultLanguagesFolder, UTF-8 lines
    /// "key=value" ("\n" in a value is a line break; lines starting with '#' or ';' are comments).
    /// </summary>
    public static class ML
    {
        private static readonly Dictionary<string, Dictionary<string, string>> languages =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        private static Dictionary<string, string> current;

        /// <summary>Folder of the language files; a relative one is under the program's folder.</summary>
        public static string DefaultLanguagesFolder { get; set; }

        /// <summary>Reads every file of DefaultLanguagesFolder that matches the pattern (e.g. "*.dat").</summary>
        public static void LoadDefaultLanguages(string pattern)
        {
            string folder = Path.Combine(Application.StartupPath, DefaultLanguagesFolder ?? "");
            if (!Directory.Exists(folder)) return;
            foreach (string file in Directory.GetFiles(folder, pattern))
            {
                var table = new Dictionary<string, string>();
                foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                {
                    int eq = line.IndexOf('=');
                    if (eq <= 0 || line.StartsWith("#") || line.StartsWith(";")) continue;
                    table[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Replace("\\n", "\n");
                }
                languages[Path.GetFileNameWithoutExtension(file)] = table;
            }
        }

        /// <summary>Makes the loaded language with this id the current one (none when it was not loaded).</summary>
        public static void LoadLangResById(string id)
        {
            languages.TryGetValue(id ?? "", out current);
        }

        /// <summary>The current language's text for the key, else the default.</summary>
        public static string GetText(string key, string defaultText)
        {
            string text;
            var table = current;
            return table != null && key != null && table.TryGetValue(key, out text) ? text : defaultText;
        }
    }
}

namespace WUL.Configuration
{
    /// <summary>An ini file: "[section]" lines followed by "key=value" lines.</summary>
    public class IniConfig
    {
        private readonly string path;

        public IniConfig(string path) { this.path = path; }

        public void WriteValue(string section, string key, string value)
        {
            var lines = File.Exists(path) ? File.ReadAllLines(path).ToList() : new List<string>();
            int start = lines.FindIndex(l => IsSection(l, section));
            if (start < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                int end = lines.FindIndex(start + 1, l => l.TrimStart().StartsWith("["));
                if (end < 0) end = lines.Count;
                int at = lines.FindIndex(start + 1, end - start - 1, l => IsKey(l, key));
                if (at >= 0) lines[at] = key + "=" + value;
                else lines.Insert(end, key + "=" + value);
            }
            File.WriteAllLines(path, lines);
        }

        public int ReadInt(string section, string key, int defaultValue)
        {
            int value;
            return int.TryParse(ReadString(section, key), out value) ? value : defaultValue;
        }

        /// <summary>The value of the key in the section, or null.</summary>
        public string ReadString(string section, string key)
        {
            if (!File.Exists(path)) return null;
            bool inSection = false;
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.TrimStart().StartsWith("[")) inSection = IsSection(line, section);
                else if (inSection && IsKey(line, key)) return line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return null;
        }

        private static bool IsSection(string line, string section)
        {
            return string.Equals(line.Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsKey(string line, string key)
        {
            int eq = line.IndexOf('=');
            return eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase);
        }
    }
}

namespace WUL.Engine
{
    /// <summary>The skin in use; skins only name the look here, the controls draw in the desktop's colours.</summary>
    public static class SkinEngine
    {
        private static string skinName;

        public static void ChangeSkin(string name) { skinName = name; }
    }
}

namespace WUL.Design
{
    /// <summary>Design-time editor of skin-name properties (plain text editing).</summary>
    public class SkinNameAndPartTypeEditor : UITypeEditor
    {
    }
}

namespace WUL.Utils
{
    /// <summary>An entry of a RibbonFontCombox.</summary>
    public class RibbonFontItem
    {
        public RibbonFontItem(string fontName, int style)
        {
            this.FontName = fontName;
        }

        public string FontName { get; private set; }

        public override string ToString() { return this.FontName; }
    }
}
