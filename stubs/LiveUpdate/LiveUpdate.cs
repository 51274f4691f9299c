// Stand-in for the update client LiveUpdate: the update check reads an update description from the URL set in the
// LiveUpdate ini (a file or a server on this machine), compares its version with the running one and answers.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using WUL.Configuration;

namespace LiveUpdate
{
    public enum CheckUpdateMethod { Auto, PopWindow }

    /// <summary>Names of the LiveUpdate ini beside the program and of its section.</summary>
    public static class UpdateConsts
    {
        public const string SLiveUpdateConfigFile = "LiveUpdate.ini";
        public const string SSystemSec = "System";
    }

    /// <summary>
    /// The update check. Its settings are in the [System] section of the LiveUpdate ini: UpdateUrl, the address of
    /// the update description (default: update.xml beside the program), and LastCheck, the time of the last
    /// automatic check. The description is &lt;LiveUpdate&gt;&lt;Product Id="..." Version="1.2.3.4"
    /// Url="download address"&gt;notes&lt;/Product&gt;...&lt;/LiveUpdate&gt;.
    /// </summary>
    public static class LiveUpdate
    {
        private const string Title = "Live Update";

        private static int updatePeriod;

        public delegate void CheckAppCanUpdateEventHandler(bool canUpdate);

        public delegate void AsycCheckAppCanUpdteHandler(string productId, string email, string version);

        /// <summary>Answer of CheckCanAppUpdate: a newer version is to be had.</summary>
        public static event CheckAppCanUpdateEventHandler CheckAppCanUpdateEvent;

        /// <summary>How often Auto checks, in days (1 daily, 7 weekly, 30 monthly); 0 never.</summary>
        public static void SetUpdatePeriod(int period)
        {
            updatePeriod = period;
        }

        /// <summary>
        /// Looks for a newer version of the running program and offers to download it. Auto checks only once per
        /// update period and keeps quiet unless there is one; PopWindow always tells the outcome.
        /// </summary>
        public static void CheckAppUpdate(IWin32Window owner, CheckUpdateMethod method, string productId, string email)
        {
            IniConfig config = new IniConfig(Path.Combine(Application.StartupPath, UpdateConsts.SLiveUpdateConfigFile));
            if (method == CheckUpdateMethod.Auto)
            {
                DateTime last;
                if (updatePeriod <= 0 || (DateTime.TryParse(config.ReadString(UpdateConsts.SSystemSec, "LastCheck"),
                    CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out last) && DateTime.UtcNow < last.AddDays(updatePeriod)))
                {
                    return;
                }
                config.WriteValue(UpdateConsts.SSystemSec, "LastCheck", DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
            }
            Version running = (Assembly.GetEntryAssembly() ?? typeof(LiveUpdate).Assembly).GetName().Version;
            XElement product;
            try
            {
                product = FindProduct(config, productId);
            }
            catch (Exception e)
            {
                if (!IsReadError(e))
                {
                    throw;
                }
                if (method == CheckUpdateMethod.PopWindow)
                {
                    MessageBox.Show(owner, "The update information could not be read: " + e.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return;
            }
            if (product != null && IsNewer((string)product.Attribute("Version"), running.ToString()))
            {
                string text = string.Format("Version {0} is available (this is {1}).\n{2}\n\nDownload it now?", (string)product.Attribute("Version"), running, product.Value.Trim());
                if (MessageBox.Show(owner, text, Title, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    try
                    {
                        Process.Start(new ProcessStartInfo("xdg-open", "\"" + (string)product.Attribute("Url") + "\"") { UseShellExecute = false });
                    }
                    catch (Win32Exception e)
                    {
                        MessageBox.Show(owner, "The download could not be opened: " + e.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            else if (method == CheckUpdateMethod.PopWindow)
            {
                MessageBox.Show(owner, string.Format("This is the latest version ({0}).", running), Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>Tells through CheckAppCanUpdateEvent whether a version newer than version is to be had.</summary>
        public static void CheckCanAppUpdate(string productId, string email, string version)
        {
            bool canUpdate = false;
            try
            {
                XElement product = FindProduct(new IniConfig(Path.Combine(Application.StartupPath, UpdateConsts.SLiveUpdateConfigFile)), productId);
                canUpdate = product != null && IsNewer((string)product.Attribute("Version"), version);
            }
            catch (Exception e)
            {
                if (!IsReadError(e))
                {
                    throw;
                }
                Trace.WriteLine("Live Update: " + e.Message);
            }
            if (CheckAppCanUpdateEvent != null)
            {
                CheckAppCanUpdateEvent(canUpdate);
            }
        }

        /// <summary>The Product element of productId in the update description (null when it has none).</summary>
        private static XElement FindProduct(IniConfig config, string productId)
        {
            string url = config.ReadString(UpdateConsts.SSystemSec, "UpdateUrl");
            if (string.IsNullOrEmpty(url))
            {
                url = new Uri(Path.Combine(Application.StartupPath, "update.xml")).AbsoluteUri;
            }
            WebRequest request = WebRequest.Create(url);
            request.Timeout = 10000;
            using (WebResponse response = request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            {
                foreach (XElement product in XDocument.Load(stream).Root.Elements("Product"))
                {
                    if ((string)product.Attribute("Id") == productId && product.Attribute("Version") != null)
                    {
                        return product;
                    }
                }
            }
            return null;
        }

        /// <summary>candidate is a later version than current (missing parts count as 0).</summary>
        private static bool IsNewer(string candidate, string current)
        {
            Version a, b;
            return Version.TryParse(Pad(candidate), out a) && Version.TryParse(Pad(current), out b) && a > b;
        }

        private static string Pad(string version)
        {
            string padded = (version ?? string.Empty).Trim();
            for (int parts = padded.Split('.').Length; parts < 4; parts++)
            {
                padded += ".0";
            }
            return padded;
        }

        /// <summary>The update description could not be had or read.</summary>
        private static bool IsReadError(Exception e)
        {
            return e is WebException || e is IOException || e is XmlException || e is UriFormatException || e is NotSupportedException;
        }
    }
}

namespace LiveUpdateSpecils
{
    /// <summary>Editions of the update client.</summary>
    public enum VersionType { Standard, Server2000 }

    public static class AppEnvironment
    {
        /// <summary>Edition this client is built as.</summary>
        public static readonly VersionType VersionType =
#if SERVER2000
            VersionType.Server2000;
#else
            VersionType.Standard;
#endif
    }
}
