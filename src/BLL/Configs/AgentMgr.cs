using System.IO;
using System.Windows.Forms;
using PdfEditor.Utils;

namespace PdfEditor.BLL.Configs
{
    /// <summary>
    /// Settings of the reseller the program is shipped by: its web pages and whether the program checks for updates
    /// and opens a page after a registration. They are read from Agent.xml beside the program; a page missing there
    /// is a page of the web server on this machine.
    /// </summary>
    public static class AgentMgr
    {
        private static readonly AgentSettings settings = XmlHelper.Load<AgentSettings>(Path.Combine(Application.StartupPath, "Agent.xml"));

        public static string HomePage { get { return settings.HomePage; } }
        public static string HelpPage { get { return settings.HelpPage; } }
        public static string OrderPage { get { return settings.OrderPage; } }
        public static string SupportPage { get { return settings.SupportPage; } }
        public static string ContactPage { get { return settings.ContactPage; } }
        public static string FeedbackPage { get { return settings.FeedbackPage; } }
        public static string FacebookPage { get { return settings.FacebookPage; } }
        public static string ProductPage { get { return settings.ProductPage; } }
        public static string BetaUpdatePage { get { return settings.BetaUpdatePage; } }
        public static string RegJumpPage { get { return settings.RegJumpPage; } }

        /// <summary>The first window checks for updates (in the user's update period).</summary>
        public static bool AutoUpdate { get { return settings.AutoUpdate; } }

        /// <summary>RegJumpPage is opened after a successful registration.</summary>
        public static bool Jump { get { return settings.Jump; } }

        /// <summary>The content of Agent.xml.</summary>
        public class AgentSettings
        {
            private const string Site = "http://localhost/";

            public AgentSettings()
            {
                HomePage = Site;
                HelpPage = Site + "help";
                OrderPage = Site + "order";
                SupportPage = Site + "support";
                ContactPage = Site + "contact";
                FeedbackPage = Site + "feedback";
                FacebookPage = Site + "facebook";
                ProductPage = Site + "product";
                BetaUpdatePage = Site + "upgrade";
                RegJumpPage = Site + "registered";
                AutoUpdate = true;
                Jump = false;
            }

            public string HomePage { get; set; }
            public string HelpPage { get; set; }
            public string OrderPage { get; set; }
            public string SupportPage { get; set; }
            public string ContactPage { get; set; }
            public string FeedbackPage { get; set; }
            public string FacebookPage { get; set; }
            public string ProductPage { get; set; }
            public string BetaUpdatePage { get; set; }
            public string RegJumpPage { get; set; }
            public bool AutoUpdate { get; set; }
            public bool Jump { get; set; }
        }
    }
}
