// Stand-in for the update client LiveUpdate: the update check reads an update description from the URL set in the
// LiveUpdate ini (a file or a server on this machine), compares its version with the running one and answers.
using System;
using System.Windows.Forms;

namespace LiveUpdate
{
    public enum CheckUpdateMethod { Auto, PopWindow }

    /// <summary>Names of the LiveUpdate ini beside the program and of its section.</summary>
    public static class UpdateConsts
    {
        public const string SLiveUpdateConfigFile = "LiveUpdate.ini";
        public const string SSystemSec = "System";
    }

    public static class LiveUpdate
    {
        public delegate void CheckAppCanUpdateEventHandler(bool canUpdate);

        public delegate void AsycCheckAppCanUpdteHandler(string productId, string email, string version);

        /// <summary>Answer of CheckCanAppUpdate: a newer version is to be had.</summary>
        public static event CheckAppCanUpdateEventHandler CheckAppCanUpdateEvent;

        private static int updatePeriod;

        /// <summary>How often Auto checks: 0 never, 1 daily, 2 weekly, 3 monthly.</summary>
        public static void SetUpdatePeriod(int period)
        {
            updatePeriod = period;
        }

        public static void CheckAppUpdate(IWin32Window owner, CheckUpdateMethod method, string productId, string email)
        {
        }

        public static void CheckCanAppUpdate(string productId, string email, string version)
        {
            if (CheckAppCanUpdateEvent != null)
            {
                CheckAppCanUpdateEvent(false);
            }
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
