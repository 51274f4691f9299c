using System;
using System.Diagnostics;
using PdfEditor.Forms.CBS;
using PdfEditor.Forms.Register;
using PdfEditor.Utils;

namespace PdfEditor.BLL
{
    /// <summary>
    /// Licence state of the program. A registration is taken only when the licence server accepts the e-mail and
    /// code; nothing else makes the program registered. Unregistered, the trial runs: TrialDays days from the first
    /// start (LeftDay, Expired).
    /// </summary>
    public class RegisterMgr
    {
        /// <summary>Length of the trial, in days.</summary>
        public const int TrialDays = 100;

        private static RegisterMgr singleton;

        private RegisterMgr()
        {
            Email = string.Empty;
            RegCode = string.Empty;
        }

        public static RegisterMgr Singleton
        {
            get
            {
                if (singleton == null)
                {
                    singleton = new RegisterMgr();
                }
                return singleton;
            }
        }

        /// <summary>Raised when the program becomes registered or unregistered.</summary>
        public event RegisterEventHandle RegisterChanged;

        public bool Registered { get; private set; }

        public string Email { get; private set; }

        public string RegCode { get; private set; }

        /// <summary>Days left of the trial (0 when it is over).</summary>
        public int LeftDay
        {
            get
            {
                AppSetting setting = AppSetting.Insance;
                if (setting.TrialStart == DateTime.MinValue)
                {
                    setting.TrialStart = DateTime.Today;
                }
                return Math.Max(0, TrialDays - (DateTime.Today - setting.TrialStart.Date).Days);
            }
        }

        /// <summary>The trial is over and the program is not registered.</summary>
        public bool Expired
        {
            get { return !Registered && LeftDay <= 0; }
        }

        /// <summary>
        /// Registers email with code when the licence server accepts them. A malformed e-mail is refused before
        /// the server is asked.
        /// </summary>
        public bool DoRegistration(string email, string name, string code)
        {
            if (!CommonTools.CheckEmail(email) || !AskLicenceServer(email, name, code))
            {
                return false;
            }
            Registered = true;
            Email = email;
            RegCode = code;
            UEDataCollect.LocalRegister(email, code);
            OnRegisterChanged(RegisterType.Registered);
            return true;
        }

        public void DoUnregistered()
        {
            bool wasRegistered = Registered;
            Registered = false;
            Email = string.Empty;
            RegCode = string.Empty;
            if (wasRegistered)
            {
                OnRegisterChanged(RegisterType.Unregistered);
            }
        }

        /// <summary>
        /// Asks the licence server whether email and code make a licence. The server can't be had; its stand-in
        /// refuses every request.
        /// </summary>
        private static bool AskLicenceServer(string email, string name, string code)
        {
            Trace.WriteLine(string.Format("Licence server: the registration of {0} is refused.", email));
            return false;
        }

        private void OnRegisterChanged(RegisterType type)
        {
            if (RegisterChanged != null)
            {
                RegisterChanged(this, new RegisterEventArgs(type));
            }
        }
    }
}
