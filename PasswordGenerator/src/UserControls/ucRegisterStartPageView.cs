/*
 * Shows the first page of the registration dialog: a fixed info label and an upgrade check box.
 * The dialog sets whether the box may be used through SetUpgradableStatus and reads the user's
 * choice back through GetUpgradeSelected.
 */
namespace PasswordGenerator.UserControls
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// First page of the registration dialog: offers the upgrade key where the licence allows one.
    /// </summary>
    public class ucRegisterStartPageView : UserControl, IRegisterStartPageView
    {
        internal Label lblInfo = new Label() { Location = new Point(0, 0), Size = new Size(420, 60),
            Text = "Mit einem Lizenzschlüssel schalten Sie die Vollversion frei. Klicken Sie auf Weiter, um den Schlüssel einzugeben." };
        internal CheckBox chkUpgrade = new CheckBox() { Location = new Point(0, 70), Size = new Size(300, 24), Text = "Upgrade-Schlüssel eingeben" };

        public ucRegisterStartPageView()
        {
            this.Controls.Add(lblInfo);
            this.Controls.Add(chkUpgrade);
        }

        /// <summary>
        /// Only enables or disables the box. A tick that is already set stays set while the box is
        /// disabled, so GetUpgradeSelected can still return true.
        /// </summary>
        public void SetUpgradableStatus(bool upgradable)
        {
            chkUpgrade.Enabled = upgradable;
        }

        public bool GetUpgradeSelected()
        {
            return chkUpgrade.Checked;
        }
    }
}
