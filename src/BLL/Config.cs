/*
 * Holds the editor's user settings: general options, font options, update options and an
 * AppSetting. The constructor fills every option from the OptionsDefaultValue constants. Instance
 * creates one shared Config on first read. It loads that Config from the user config file through
 * XmlHelper when the file exists, and otherwise builds it with defaults. Save writes the object
 * back to the same path. Layout, zoom, font styles and colours are stored as plain integers and
 * turned into enums or a Color by read-only properties.
 */
using System;
using System.Drawing;
using PdfEditor.Utils;

namespace PdfEditor.BLL
{
    /// <summary>
    /// Callers share the object returned by Instance; a Config made with new is a separate copy
    /// holding defaults only, yet its Save still overwrites the same file.
    /// </summary>
    public class Config
    {
        /// <summary>   配置文件地址   </summary>
        private static String filePath = AppSetting.UserConfigFile;
        /// <summary>   配置文件单实例   </summary>
        private static Config instance;
        /// <summary>   通用配置类   </summary>
        public GeneralConfig general;
        /// <summary>   字体配置类   </summary>
        public FontConfig font;
        /// <summary>   更新配置类   </summary>
        public UpdateConfig update;
        /// <summary>   程序设置（AppSetting.Insance）   </summary>
        public AppSetting setting;

        /// <summary>
        /// 构造配置文件，并赋值系统默认值
        /// </summary>
        public Config()
        {
            // The sub-objects must exist before the assignments below, since every default is
            // written into them.
            general = new GeneralConfig();
            font = new FontConfig();
            update = new UpdateConfig();
            setting = new AppSetting();

            // With the current constants this gives: start page shown, 20 recent entries, layout
            // 0, zoom 0 and case matching off.
            general.ShowStartPage = OptionsDefaultValue.defaultShowStartPage;
            general.RecentListCount = OptionsDefaultValue.defaultRecentListCount;
            general.DefaultPageLayout = OptionsDefaultValue.defaultLayout;
            general.DefaultZoom = OptionsDefaultValue.defaultZoom;
            general.MatchCase = OptionsDefaultValue.defaultMatchCase;

            font.TxtboxFont = OptionsDefaultValue.defaultTxtFont;
            font.TxtboxFontSize = OptionsDefaultValue.defaultTxtFontSize;
            font.TxtboxStyle = OptionsDefaultValue.defaultTxtStyle;
            // Each byte channel only widens to int, so red gives 255, 0, 0.
            font.TxtboxColorR = OptionsDefaultValue.defaultTxtColor.R;
            font.TxtboxColorG = OptionsDefaultValue.defaultTxtColor.G;
            font.TxtboxColorB = OptionsDefaultValue.defaultTxtColor.B;

            // The second font group takes the Ct defaults: Tahoma, size 10, style 3 and black,
            // which gives channels 0, 0, 0.
            font.TxtFont = OptionsDefaultValue.defaultCtFont;
            font.TxtFontSize = OptionsDefaultValue.defaultCtFontSize;
            font.TxtStyle = OptionsDefaultValue.defaultCtStyle;
            font.TxtColorR = OptionsDefaultValue.defaultCtColor.R;
            font.TxtColorG = OptionsDefaultValue.defaultCtColor.G;
            font.TxtColorB = OptionsDefaultValue.defaultCtColor.B;

            // Font matching starts switched on, and the update period starts at 1.
            font.AutoMatchFont = OptionsDefaultValue.defaultAutoMatchFont;
            update.UpdatePeriod = OptionsDefaultValue.defaultUpdatePeriod;
        }
        /// <summary>
        /// Created on the first read only; later reads return the same object even if the file
        /// changes on disk afterwards.
        /// </summary>
        public static Config Instance
        {
            get
            {
                if (instance == null)
                {
                    if (System.IO.File.Exists(filePath))
                    {
                        // If Load throws, instance stays null and the exception reaches the
                        // caller, so the next read tries the file again.
                        instance = Load(filePath);
                    }
                    else
                    {
                        // Reached only when no config file exists, so a first run starts from the
                        // constructor's defaults.
                        instance = new Config();
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Whatever XmlHelper returns here becomes the shared instance, including any value it
        /// gives for a file it cannot fully read.
        /// </summary>
        private static Config Load(String filePath)
        {
            return XmlHelper.Load<Config>(filePath);
        }

        public void Save()
        {
            // Writes to the same path Instance reads, so the next first read of Instance in a new
            // process picks these values up.
            XmlHelper.Save<Config>(filePath, this);
        }

    }

    /// <summary>
    /// 通用配置类
    /// </summary>
    public class GeneralConfig
    {
        /// <summary>   是否打开首页   </summary>
        public Boolean ShowStartPage { get; set; }
        /// <summary>   默认列表数   </summary>
        public Int32 RecentListCount { get; set; }
        /// <summary>   默认布局   </summary>
        public Int32 DefaultPageLayout { get; set; }
        /// <summary>   默认缩放值   </summary>
        public Int32 DefaultZoom { get; set; }
        /// <summary>   匹配大小值   </summary>
        public Boolean MatchCase { get; set; }

        /// <summary>
        /// 扫描时 设置默认布局（view类型）
        /// </summary>
        public PdfEditor.Forms.PageLayoutType DefaultPageLayoutType
        {
            // A plain cast with no range check: an out-of-range number from the file becomes an
            // unnamed enum value rather than an error.
            get { return (Forms.PageLayoutType)DefaultPageLayout; }
        }
        /// <summary>
        /// 扫描时 设置默认缩放比率（缩放类型）
        /// </summary>
        public PdfEditor.Forms.ZoomType DefaultZoomType
        {
            get { return (Forms.ZoomType)DefaultZoom; }
        }
    }

    /// <summary>
    /// 字体配置类
    /// </summary>
    public class FontConfig
    {
        /// <summary>   内容字体类型   </summary>
        public String TxtboxFont { get; set; }
        /// <summary>   内容字体大小   </summary>
        public float TxtboxFontSize { get; set; }
        /// <summary>   内容字体风格   </summary>
        public Int32 TxtboxStyle { get; set; }
        /// <summary>
        /// 扫描时 设置内容字体风格（字体类）
        /// </summary>
        public Forms.FontType TxtboxStyleType
        {
            get { return (Forms.FontType)TxtboxStyle; }
        }

        /// <summary>
        /// 内容字体颜色（Color类）
        /// </summary>
        public Color TextboxFontColor
        {
            get
            {
                // FromArgb gives full opacity and throws ArgumentException if any channel from the
                // file lies outside 0 to 255; the defaults give an opaque 255, 0, 0.
                return Color.FromArgb(TxtboxColorR, TxtboxColorG, TxtboxColorB);
            }
        }
        /// <summary>   内容字体颜色R值   </summary>
        public Int32 TxtboxColorR { get; set; }
        /// <summary>   内容字体颜色G值  </summary>
        public Int32 TxtboxColorG { get; set; }
        /// <summary>   内容字体颜色B值  </summary>
        public Int32 TxtboxColorB { get; set; }


        /// <summary>   摘要字体类型   </summary>
        public String TxtFont { get; set; }
        /// <summary>   摘要字体大小   </summary>
        public float TxtFontSize { get; set; }
        /// <summary>   摘要字体风格   </summary>
        public Int32 TxtStyle { get; set; }
        /// <summary>
        /// 扫描时 设置摘要字体风格（字体类）
        /// </summary>
        public Forms.FontType TxtStyleType
        {
            get { return (Forms.FontType)TxtStyle; }
        }

        /// <summary>
        /// 摘要字体颜色（Color类）
        /// </summary>
        public Color TxtFontColor
        {
            get
            {
                return Color.FromArgb(TxtColorR, TxtColorG, TxtColorB);
            }
        }
        /// <summary>   摘要字体颜色R值   </summary>
        public Int32 TxtColorR { get; set; }
        /// <summary>   摘要字体颜色G值  </summary>
        public Int32 TxtColorG { get; set; }
        /// <summary>   摘要字体颜色B值  </summary>
        public Int32 TxtColorB { get; set; }


        /// <summary>   匹配摘要字体值   </summary>
        public Boolean AutoMatchFont { get; set; }
    }

    /// <summary>
    /// 更新配置类
    /// </summary>
    public class UpdateConfig
    {
        /// <summary>   
        /// 检查更新周期
        /// 0：不检查；1：每天；2：每周;3：每月
        /// </summary> 
        public Int32 UpdatePeriod { get; set; }
    }


    /// <summary>
    /// 默认值
    /// </summary>
    public class OptionsDefaultValue
    {
        /// <summary>
        /// The const values are compiled into the code that uses them. Color cannot be a const, so
        /// the two colours are static fields instead.
        /// </summary>
        public const Boolean defaultShowStartPage = true;
        public const Int32 defaultRecentListCount = 20;
        public const Int32 defaultLayout = 0;
        public const Int32 defaultZoom = 0;
        public const Boolean defaultMatchCase = false;

        public static Color defaultTxtColor = Color.Red;
        public const String defaultTxtFont = "Tahoma";
        public const float defaultTxtFontSize = 10;
        public const Int32 defaultTxtStyle = 3;

        public static Color defaultCtColor = Color.Black;
        public const String defaultCtFont = "Tahoma";
        public const float defaultCtFontSize = 10;
        public const Int32 defaultCtStyle = 3;

        public const Boolean defaultAutoMatchFont = true;
        public const Int32 defaultUpdatePeriod = 1;
    }

}
