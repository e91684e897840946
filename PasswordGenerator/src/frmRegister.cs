/*
 * Runs a three-step registration wizard whose pages share one area and are shown one at a time by
 * index. On opening it reads the app-data folder to decide whether the upgrade option is offered.
 * Pressing Next on the key page writes the entered key into that folder, sets the status page from
 * what is read back, then moves on.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Decryption;
using PasswordGenerator.Classes;
using PasswordGenerator.UserControls;

namespace PasswordGenerator
{
    /// <summary>
    /// Registration dialog: start page, key page, status page, one at a time.
    /// </summary>
    public partial class frmRegister : Form
    {
        private readonly IRegisterStartPageView startPageView;
        private readonly IRegisterKeyPageView keyPageView;
        private readonly IRegisterStatusPageView statusPageView;
        /// <summary>
        /// The array order fixes the page index: 0 is start, 1 is key, 2 is status. ShowPage and
        /// btnNext_Click step through it in that order.
        /// </summary>
        private readonly Control[] pages;
        private int page;

        public frmRegister()
        {
            InitializeComponent();
            startPageView = ucStartPage;
            keyPageView = ucKeyPage;
            statusPageView = ucStatusPage;
            pages = new Control[] { ucStartPage, ucKeyPage, ucStatusPage };

            APGLManager manager = new APGLManager();
            manager.ParseFileContent(AppData.GetAppDataDirectory());
            // Upgrade is offered only when the files found are upgradable and not already valid,
            // so with no licence file the option stays disabled.
            startPageView.SetUpgradableStatus(manager.Upgradable && !manager.Valid);
            ShowPage(0);
        }

        private void ShowPage(int index)
        {
            page = index;
            for (int i = 0; i < pages.Length; i++)
                pages[i].Visible = i == index;
            // Next is disabled on the last page, so the page + 1 in btnNext_Click never goes past
            // the array.
            btnNext.Enabled = index < pages.Length - 1;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (pages[page] == ucKeyPage)
                Register();
            ShowPage(page + 1);
        }

        /// <summary>
        /// Writes the key to the licence file, or to the upgrade file where that was chosen, then
        /// reads the folder again and shows the outcome.
        /// </summary>
        private void Register()
        {
            string fileName = startPageView.GetUpgradeSelected() ? LManager.GetUpgradeFileName() : LManager.GetFileName();
            // This creates the folder on the first registration, because WriteAllText throws if
            // the directory is missing.
            Directory.CreateDirectory(AppData.GetAppDataDirectory());
            File.WriteAllText(AppData.GetAppDataPath(fileName), keyPageView.GetKey());

            APGLManager manager = new APGLManager();
            manager.ParseFileContent(AppData.GetAppDataDirectory());
            // Valid is tested before Upgradable, so a folder that is both shows Registered.
            if (manager.Valid)
                statusPageView.SetStatus(ucRegisterStatusPageView.RegisterStatus.Registered);
            else if (manager.Upgradable)
                statusPageView.SetStatus(ucRegisterStatusPageView.RegisterStatus.UpgradeRequired);
            else
                statusPageView.SetStatus(ucRegisterStatusPageView.RegisterStatus.Invalid);
        }
    }
}
