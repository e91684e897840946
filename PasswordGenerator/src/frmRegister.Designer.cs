namespace PasswordGenerator
{
    partial class frmRegister
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ucStartPage = new PasswordGenerator.UserControls.ucRegisterStartPageView();
            this.ucKeyPage = new PasswordGenerator.UserControls.ucRegisterKeyPageView();
            this.ucStatusPage = new PasswordGenerator.UserControls.ucRegisterStatusPageView();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ucStartPage, ucKeyPage, ucStatusPage: one shown at a time (ShowPage)
            // 
            this.ucStartPage.Location = new System.Drawing.Point(12, 12);
            this.ucStartPage.Size = new System.Drawing.Size(420, 140);
            this.ucKeyPage.Location = new System.Drawing.Point(12, 12);
            this.ucKeyPage.Size = new System.Drawing.Size(420, 140);
            this.ucStatusPage.Location = new System.Drawing.Point(12, 12);
            this.ucStatusPage.Size = new System.Drawing.Size(420, 140);
            // 
            // btnNext, btnClose
            // 
            this.btnNext.Location = new System.Drawing.Point(246, 165);
            this.btnNext.Size = new System.Drawing.Size(90, 26);
            this.btnNext.Text = "Weiter";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(342, 165);
            this.btnClose.Size = new System.Drawing.Size(90, 26);
            this.btnClose.Text = "Schließen";
            // 
            // frmRegister
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(444, 203);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.ucStartPage, this.ucKeyPage, this.ucStatusPage, this.btnNext, this.btnClose});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Registrieren";
            this.ResumeLayout(false);
        }

        internal PasswordGenerator.UserControls.ucRegisterStartPageView ucStartPage;
        internal PasswordGenerator.UserControls.ucRegisterKeyPageView ucKeyPage;
        internal PasswordGenerator.UserControls.ucRegisterStatusPageView ucStatusPage;
        internal System.Windows.Forms.Button btnNext;
        internal System.Windows.Forms.Button btnClose;
    }
}
