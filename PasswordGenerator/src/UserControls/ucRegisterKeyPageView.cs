namespace PasswordGenerator.UserControls
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Second page of the registration dialog: the key is typed or pasted here.
    /// </summary>
    public class ucRegisterKeyPageView : UserControl, IRegisterKeyPageView
    {
        internal Label lblKey = new Label() { Location = new Point(0, 0), Size = new Size(420, 20), Text = "Lizenzschlüssel:" };
        internal TextBox txtKey = new TextBox() { Location = new Point(0, 25), Size = new Size(420, 100), Multiline = true };

        public ucRegisterKeyPageView()
        {
            this.Controls.Add(lblKey);
            this.Controls.Add(txtKey);
        }

        public string GetKey()
        {
            return txtKey.Text.Trim();
        }
    }
}
