using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PdfEditor.Base;

namespace PdfEditor.BLL
{
    /// <summary>
    /// Product values, file locations and the editor's settings. The instance (Insance) is the "setting" section of
    /// the user config (Config.Instance.setting): its read-write properties are kept in the user config file, which
    /// is saved when the program exits; the read-only ones are fixed values of the editor.
    /// </summary>
    public class AppSetting
    {
        static AppSetting()
        {
            Application.ApplicationExit += delegate { Config.Instance.Save(); };
            FirstForm = true;
        }

        public AppSetting()
        {
            DefaultPdfFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            DefaultImageFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            LastWindowState = FormWindowState.Normal;
            ShowVictimInfo = true;

            CloudDefProperty = new GeneralAnnotProperty(Color.Red, Color.Transparent);
            PolygonDefProperty = new GeneralAnnotProperty(Color.Red, Color.Transparent);
            SquareDefProperty = new GeneralAnnotProperty(Color.Red, Color.Transparent);
            CircleDefProperty = new GeneralAnnotProperty(Color.Red, Color.Transparent);
            FreeTextDefProperty = new GeneralAnnotProperty(Color.Red, Color.Transparent);
            LineDefProperty = new LineAnnotProperty(LineEndingStyle.None, LineEndingStyle.None);
            ArrowDefProperty = new LineAnnotProperty(LineEndingStyle.OpenArrow, LineEndingStyle.None);
            PolylineDefProperty = new LineAnnotProperty(LineEndingStyle.None, LineEndingStyle.None);
            InkDefProperty = new InkAnnotProperty(Color.Red, 2f);
            TextAnnotDefProperty = new TextAnnotProperty(Color.Yellow);
            HighlightDefProperty = new TextAnnotProperty(Color.Yellow);
            StrikeOutDefProperty = new TextAnnotProperty(Color.Red);
            UnderlineDefProperty = new TextAnnotProperty(Color.Blue);
        }

        /// <summary>The settings in use (sic: "Insance" is the name the code uses).</summary>
        public static AppSetting Insance
        {
            get { return Config.Instance.setting; }
        }

        #region product and files

        public static string ProductName
        {
            get { return "Syromex PDF Editor"; }
        }

        public static int ProductIdInt
        {
            get { return 10104202; }
        }

        public static string ProductId
        {
            get { return ProductIdInt.ToString(); }
        }

        /// <summary>True until the first editor window has been shown.</summary>
        public static bool FirstForm { get; set; }

        /// <summary>Folder of the user's files of the program.</summary>
        private static string UserDataFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProductName); }
        }

        public static string UserConfigFile
        {
            get { return Path.Combine(UserDataFolder, "UserConfig.xml"); }
        }

        public static string HistoryDataFile
        {
            get { return Path.Combine(UserDataFolder, "History.xml"); }
        }

        /// <summary>Folder for files made on the way (converted copies, extracted pages, mail attachments); created when asked for.</summary>
        public static string TempFilePath
        {
            get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), ProductName)).FullName; }
        }

        /// <summary>Where a crash dump is written: beside the log in the program's Log folder.</summary>
        public static string DumpLogFile
        {
            get { return Path.Combine(Path.Combine(Application.StartupPath, "Log"), "PdfEditor.dmp"); }
        }

        #endregion

        #region kept in the user config

        public string DefaultPdfFolder { get; set; }

        public string DefaultImageFolder { get; set; }

        public int LastWindowWidth { get; set; }

        public int LastWindowHeight { get; set; }

        public FormWindowState LastWindowState { get; set; }

        /// <summary>The counterfeiting warning of the online licence check is shown.</summary>
        public bool ShowVictimInfo { get; set; }

        /// <summary>Day the trial began (RegisterMgr.LeftDay counts from it).</summary>
        public DateTime TrialStart { get; set; }

        public GeneralAnnotProperty CloudDefProperty { get; set; }
        public GeneralAnnotProperty PolygonDefProperty { get; set; }
        public GeneralAnnotProperty SquareDefProperty { get; set; }
        public GeneralAnnotProperty CircleDefProperty { get; set; }
        public GeneralAnnotProperty FreeTextDefProperty { get; set; }
        public LineAnnotProperty LineDefProperty { get; set; }
        public LineAnnotProperty ArrowDefProperty { get; set; }
        public LineAnnotProperty PolylineDefProperty { get; set; }
        public InkAnnotProperty InkDefProperty { get; set; }
        public TextAnnotProperty TextAnnotDefProperty { get; set; }
        public TextAnnotProperty HighlightDefProperty { get; set; }
        public TextAnnotProperty StrikeOutDefProperty { get; set; }
        public TextAnnotProperty UnderlineDefProperty { get; set; }

        #endregion

        #region editor values

        /// <summary>Length of the legs of an arrow head, in pixels.</summary>
        public int ArrowHeadLength { get { return 10; } }

        /// <summary>Angle between an arrow head's leg and the line, in degrees.</summary>
        public float ArrowCorner { get { return 30f; } }

        /// <summary>Radius of the arcs of a cloud, in pixels.</summary>
        public int CloudRadius { get { return 10; } }

        /// <summary>How far the arcs of a cloud overlap, in degrees.</summary>
        public float CloudAngle { get { return 60f; } }

        public float EditRectDotWidth { get { return 6f; } }

        public int InsertCaretWidth { get { return 2; } }

        public SizeF BubbleDefSize { get { return new SizeF(20f, 20f); } }

        /// <summary>A polygon closes when its last point comes this near its first.</summary>
        public float AutoCloseDistance { get { return 5f; } }

        public float EraserRadius { get { return 5f; } }

        /// <summary>Held while drawing, it keeps lines straight and shapes regular.</summary>
        public Keys DrawAdditionalKey { get { return Keys.ShiftKey; } }

        public Size TextBoxDefSize { get { return new Size(150, 50); } }

        public Size DefAnnotPopSize { get { return new Size(200, 120); } }

        #endregion
    }
}
