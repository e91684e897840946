using System;
using System.Windows.Forms;

using PasswordGenerator.Classes;

namespace PasswordGenerator
{
    static class Program
    {
        /// <summary>
        /// Days the program runs without a valid licence, counted from its first start.
        /// </summary>
        public const int cTrialDays = 30;

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung. Past the trial the registration dialog
        /// comes first, and without a valid licence after it the program ends.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (!AppData.GetIsValidAppStatus() && GetTrialDaysLeft() <= 0)
            {
                using (frmRegister frm = new frmRegister())
                    frm.ShowDialog();
                if (!AppData.GetIsValidAppStatus())
                    return;
            }
            Application.Run(new frmMain());
        }

        internal static int GetTrialDaysLeft()
        {
            return cTrialDays - new APGLManager().GetDaysUsed(AppData.cAppName);
        }
    }
}
