/*
 * Exercises the registration dialog and the trial check. Keys are typed through the wizard pages,
 * and the licence file and app status are checked afterwards. The trial count is read from a
 * registry value that the test overwrites and then puts back.
 */
using System;
using System.IO;
using System.Text;

using Decryption;
using Microsoft.Win32;
using PasswordGenerator.Classes;
using Xunit;

namespace PasswordGenerator.Tests
{
    public class RegisterTests : AppDataTest
    {
        [Theory]
        [InlineData("0123456789ABCDEF0123456789ABCDEF0123456789ABCDEF0123456789ABCDEF0123456789ABCDEF0123456789ABCDEF")]
        [InlineData("0123456789ABCDEF")]
        [InlineData("  ")]
        public void AWrongOrEmptyKeyIsInvalidAndStaysSo(string key)
        {
            // Each case starts with an empty app-data folder, so no existing licence can make the
            // key valid.
            using (frmRegister frm = new frmRegister())
            {
                frm.Show();
                frm.btnNext.PerformClick();
                frm.ucKeyPage.txtKey.Text = key;
                frm.btnNext.PerformClick();

                Assert.True(frm.ucStatusPage.Visible);
                Assert.Contains("ungültig", frm.ucStatusPage.lblStatus.Text);
                // The file must hold the trimmed key, so the blank case writes an empty file.
                Assert.Equal(key.Trim(), File.ReadAllText(AppData.GetAppDataPath(LManager.GetFileName())));
            }
            Assert.False(AppData.GetIsValidAppStatus());
        }

        [Fact]
        public void WithoutALicenceFileNoUpgradeIsOffered()
        {
            using (frmRegister frm = new frmRegister())
                Assert.False(frm.ucStartPage.chkUpgrade.Enabled);
        }

        [Fact]
        public void AnUnreadableTrialDateCountsAsPastTheTrial()
        {
            string regPath = @"HKEY_CURRENT_USER\SOFTWARE\Ixvidex Software\" + AppData.cAppName;
            object saved = Registry.GetValue(regPath, "InitialUserSettings", null);
            // The registry is not redirected per test, so the earlier value is restored in
            // finally, or the value is deleted if there was none.
            try
            {
                Registry.SetValue(regPath, "InitialUserSettings", Convert.ToBase64String(Encoding.UTF8.GetBytes("kein Datum")));
                Assert.True(Program.GetTrialDaysLeft() <= 0);
            }
            finally
            {
                if (saved != null)
                    Registry.SetValue(regPath, "InitialUserSettings", saved);
                else
                    Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Ixvidex Software\" + AppData.cAppName, true).DeleteValue("InitialUserSettings");
            }
        }
    }
}
