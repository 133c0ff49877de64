using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.SA.InstInterfaces;
using Xsa.InstConfiguration;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// The service account: whether the instrument runs in service mode, and the service login
    /// that opens the service keys for the rest of the instrument's run.
    /// </summary>
    public static class Account
    {
        #region Fields

        /// <summary>
        /// The data service of the instrument run a service user logged in to; null before a
        /// login.
        /// </summary>
        private static ISystemDataService _authorizedRun;

        /// <summary>
        /// How the login asks for the service password: the typed password, or null when the user
        /// cancels. Tests may replace it; the instrument shows a password box.
        /// </summary>
        public static Func<string> AskPassword = ShowLoginDialog;

        #endregion

        #region Public properties

        /// <summary>
        /// True when the instrument runs in service mode (registry value ServiceMode = 1).
        /// </summary>
        public static bool IsAgilent
        {
            get
            {
                int serviceMode = 0;
                RegHelper.TryGetKeyValue(RegistryKeys.HKEY_LOCAL_MACHINE, "ServiceMode", out serviceMode, serviceMode);
                return serviceMode == 1;
            }
        }

        /// <summary>
        /// True when a service user has logged in during this run of the instrument.
        /// </summary>
        public static bool Authorize
        {
            get { return _authorizedRun != null && _authorizedRun == InstrumentServiceProvider.GetService<ISystemDataService>(); }
        }

        /// <summary>
        /// True when a service user is logged in already; else asks for the service password and
        /// logs in when it is the instrument's (registry value ServicePassword). Without a service
        /// password nobody logs in.
        /// </summary>
        public static bool AuthorizeWithLogin
        {
            get
            {
                if (!Authorize)
                {
                    string password;
                    RegHelper.TryGetKeyValue(RegistryKeys.HKEY_LOCAL_MACHINE, "ServicePassword", out password, string.Empty);
                    if (password.Length > 0 && password == AskPassword())
                    {
                        _authorizedRun = InstrumentServiceProvider.GetService<ISystemDataService>();
                    }
                }
                return Authorize;
            }
        }

        #endregion

        #region Private methods

        private static string ShowLoginDialog()
        {
            using (Form form = new Form())
            using (Label label = new Label())
            using (TextBox password = new TextBox())
            using (Button ok = new Button())
            {
                form.Text = "Service Login: Password";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ClientSize = new Size(260, 76);
                label.Text = "Service password:";
                label.Dock = DockStyle.Top;
                password.UseSystemPasswordChar = true;
                password.Dock = DockStyle.Top;
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.Dock = DockStyle.Bottom;
                form.Controls.Add(password);
                form.Controls.Add(label);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                return form.ShowDialog() == DialogResult.OK ? password.Text : null;
            }
        }

        #endregion
    }
}
