/*
 * Turns a RegisterStatus into one fixed German sentence, shown on a label that fills the whole
 * control. The dialog calls SetStatus once it knows the outcome of the key check.
 */
namespace PasswordGenerator.UserControls
{
    using System.Windows.Forms;

    /// <summary>
    /// Last page of the registration dialog: tells the outcome as a German sentence.
    /// </summary>
    public class ucRegisterStatusPageView : UserControl, IRegisterStatusPageView
    {
        public enum RegisterStatus
        {
            Registered, UpgradeRequired, Invalid
        }

        internal Label lblStatus = new Label() { Dock = DockStyle.Fill };

        public ucRegisterStatusPageView()
        {
            this.Controls.Add(lblStatus);
        }

        /// <summary>
        /// Each call replaces the label text, so only the latest status is shown.
        /// </summary>
        public void SetStatus(RegisterStatus status)
        {
            switch (status)
            {
                case RegisterStatus.Registered:
                    lblStatus.Text = "Vielen Dank! Die Registrierung war erfolgreich."; break;
                case RegisterStatus.UpgradeRequired:
                    lblStatus.Text = "Der Schlüssel gilt für eine frühere Version. Bitte geben Sie einen Upgrade-Schlüssel ein."; break;
                // Invalid, and any integer cast to RegisterStatus outside the three named values,
                // both land here and show the invalid-key text.
                default:
                    lblStatus.Text = "Der eingegebene Schlüssel ist ungültig."; break;
            }
        }
    }
}
