namespace PasswordGenerator
{
    partial class frmMain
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
            this.components = new System.ComponentModel.Container();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSavePasswords = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistorySeparator = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOnlineHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProduct = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSupport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOtherProducts = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEULA = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.lblLength = new System.Windows.Forms.Label();
            this.nudLength = new System.Windows.Forms.NumericUpDown();
            this.lblPasswordCount = new System.Windows.Forms.Label();
            this.nudPasswordCount = new System.Windows.Forms.NumericUpDown();
            this.lblAllowDuplicatesAfter = new System.Windows.Forms.Label();
            this.nudAllowDuplicatesAfter = new System.Windows.Forms.NumericUpDown();
            this.chkAvoidChars = new System.Windows.Forms.CheckBox();
            this.txtCharsToAvoid = new System.Windows.Forms.TextBox();
            this.lblMin = new System.Windows.Forms.Label();
            this.lblMax = new System.Windows.Forms.Label();
            this.lblSpecialType = new System.Windows.Forms.Label();
            this.cboSpecialType = new System.Windows.Forms.ComboBox();
            this.lblPositions = new System.Windows.Forms.Label();
            this.dgvPositions = new System.Windows.Forms.DataGridView();
            this.colUcLetters = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colLcLetters = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDigits = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colCustomChars = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colChars = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bsPasswordParts = new System.Windows.Forms.BindingSource(this.components);
            this.btnGenerate = new System.Windows.Forms.Button();
            this.txtPasswords = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPasswordCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAllowDuplicatesAfter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPasswordParts)).BeginInit();
            this.SuspendLayout();
            // 
            // mnuMain, mnuFile: the recent profiles follow mnuHistorySeparator (FillHistoryMenu)
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuFile, this.mnuHelp });
            this.mnuFile.Text = "Datei";
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mnuOpenProfile, this.mnuSaveProfile, this.mnuOpenTemplate, this.mnuSavePasswords, this.mnuHistorySeparator});
            this.mnuOpenProfile.Text = "Profil öffnen…";
            this.mnuOpenProfile.Click += new System.EventHandler(this.mnuOpenProfile_Click);
            this.mnuSaveProfile.Text = "Profil speichern…";
            this.mnuSaveProfile.Click += new System.EventHandler(this.mnuSaveProfile_Click);
            this.mnuOpenTemplate.Text = "Vorlage öffnen…";
            this.mnuOpenTemplate.Click += new System.EventHandler(this.mnuOpenTemplate_Click);
            this.mnuSavePasswords.Text = "Passwörter speichern…";
            this.mnuSavePasswords.Click += new System.EventHandler(this.mnuSavePasswords_Click);
            // 
            // mnuHelp: each web page item holds its address in Tag
            // 
            this.mnuHelp.Text = "Hilfe";
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mnuOnlineHelp, this.mnuProduct, this.mnuSupport, this.mnuOtherProducts, this.mnuEULA, this.mnuOrder,
                new System.Windows.Forms.ToolStripSeparator(), this.mnuRegister});
            this.mnuOnlineHelp.Text = "Online-Hilfe";
            this.mnuOnlineHelp.Tag = Classes.Urls.Help;
            this.mnuOnlineHelp.Click += new System.EventHandler(this.mnuUrl_Click);
            this.mnuProduct.Text = "Produktseite";
            this.mnuProduct.Tag = Classes.Urls.Product;
            this.mnuProduct.Click += new System.EventHandler(this.mnuUrl_Click);
            this.mnuSupport.Text = "Support";
            this.mnuSupport.Tag = Classes.Urls.Support;
            this.mnuSupport.Click += new System.EventHandler(this.mnuUrl_Click);
            this.mnuOtherProducts.Text = "Weitere Produkte";
            this.mnuOtherProducts.Tag = Classes.Urls.OtherProducts;
            this.mnuOtherProducts.Click += new System.EventHandler(this.mnuUrl_Click);
            this.mnuEULA.Text = "Lizenzvertrag";
            this.mnuEULA.Tag = Classes.Urls.EULA;
            this.mnuEULA.Click += new System.EventHandler(this.mnuUrl_Click);
            this.mnuOrder.Text = "Bestellen";
            this.mnuOrder.Tag = Classes.Urls.Order;
            this.mnuOrder.Click += new System.EventHandler(this.mnuUrl_Click);
            this.mnuRegister.Text = "Registrieren…";
            this.mnuRegister.Click += new System.EventHandler(this.mnuRegister_Click);
            // 
            // lblLength, nudLength
            // 
            this.lblLength.Location = new System.Drawing.Point(12, 65);
            this.lblLength.Size = new System.Drawing.Size(190, 20);
            this.lblLength.Text = "Länge:";
            this.nudLength.Location = new System.Drawing.Point(210, 63);
            this.nudLength.Size = new System.Drawing.Size(70, 20);
            this.nudLength.Minimum = 1;
            this.nudLength.Maximum = Classes.Range.cMaxValue;
            this.nudLength.ValueChanged += new System.EventHandler(this.nudLength_ValueChanged);
            // 
            // lblPasswordCount, nudPasswordCount
            // 
            this.lblPasswordCount.Location = new System.Drawing.Point(12, 95);
            this.lblPasswordCount.Size = new System.Drawing.Size(190, 20);
            this.lblPasswordCount.Text = "Anzahl:";
            this.nudPasswordCount.Location = new System.Drawing.Point(210, 93);
            this.nudPasswordCount.Size = new System.Drawing.Size(70, 20);
            this.nudPasswordCount.Minimum = 1;
            this.nudPasswordCount.Maximum = Classes.Range.cMaxValue;
            // 
            // lblAllowDuplicatesAfter, nudAllowDuplicatesAfter
            // 
            this.lblAllowDuplicatesAfter.Location = new System.Drawing.Point(12, 125);
            this.lblAllowDuplicatesAfter.Size = new System.Drawing.Size(190, 20);
            this.lblAllowDuplicatesAfter.Text = "Keine Wiederholung innerhalb:";
            this.nudAllowDuplicatesAfter.Location = new System.Drawing.Point(210, 123);
            this.nudAllowDuplicatesAfter.Size = new System.Drawing.Size(70, 20);
            this.nudAllowDuplicatesAfter.Maximum = Classes.Range.cMaxValue;
            // 
            // chkAvoidChars, txtCharsToAvoid
            // 
            this.chkAvoidChars.Location = new System.Drawing.Point(12, 153);
            this.chkAvoidChars.Size = new System.Drawing.Size(140, 24);
            this.chkAvoidChars.Text = "Zeichen vermeiden:";
            this.txtCharsToAvoid.Location = new System.Drawing.Point(160, 155);
            this.txtCharsToAvoid.Size = new System.Drawing.Size(150, 20);
            // 
            // lblMin, lblMax: headers of the range rows added in AddRangeControls
            // 
            this.lblMin.Location = new System.Drawing.Point(160, 190);
            this.lblMin.Size = new System.Drawing.Size(70, 20);
            this.lblMin.Text = "Min";
            this.lblMax.Location = new System.Drawing.Point(240, 190);
            this.lblMax.Size = new System.Drawing.Size(70, 20);
            this.lblMax.Text = "Max";
            // 
            // lblSpecialType, cboSpecialType
            // 
            this.lblSpecialType.Location = new System.Drawing.Point(12, 340);
            this.lblSpecialType.Size = new System.Drawing.Size(140, 20);
            this.lblSpecialType.Text = "Zeichensatz der Position:";
            this.cboSpecialType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSpecialType.Location = new System.Drawing.Point(160, 337);
            this.cboSpecialType.Size = new System.Drawing.Size(150, 21);
            // 
            // lblPositions, dgvPositions
            // 
            this.lblPositions.Location = new System.Drawing.Point(330, 40);
            this.lblPositions.Size = new System.Drawing.Size(200, 20);
            this.lblPositions.Text = "Positionen:";
            this.dgvPositions.AllowUserToAddRows = false;
            this.dgvPositions.AllowUserToDeleteRows = false;
            this.dgvPositions.AutoGenerateColumns = false;
            this.dgvPositions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.colUcLetters, this.colLcLetters, this.colDigits, this.colCustomChars, this.colChars});
            this.dgvPositions.DataSource = this.bsPasswordParts;
            this.dgvPositions.Location = new System.Drawing.Point(330, 63);
            this.dgvPositions.Size = new System.Drawing.Size(540, 295);
            this.colUcLetters.DataPropertyName = "UcLettersChecked";
            this.colUcLetters.HeaderText = "Großbuchstaben";
            this.colLcLetters.DataPropertyName = "LcLettersChecked";
            this.colLcLetters.HeaderText = "Kleinbuchstaben";
            this.colDigits.DataPropertyName = "DigitsChecked";
            this.colDigits.HeaderText = "Ziffern";
            this.colCustomChars.DataPropertyName = "CustomCharsChecked";
            this.colCustomChars.HeaderText = "Sonderzeichen";
            this.colChars.DataPropertyName = "CustomChars";
            this.colChars.HeaderText = "Zeichen";
            this.colChars.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // btnGenerate
            // 
            this.btnGenerate.Location = new System.Drawing.Point(12, 370);
            this.btnGenerate.Size = new System.Drawing.Size(120, 28);
            this.btnGenerate.Text = "Generieren";
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // txtPasswords
            // 
            this.txtPasswords.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 10F);
            this.txtPasswords.Location = new System.Drawing.Point(12, 405);
            this.txtPasswords.Multiline = true;
            this.txtPasswords.ReadOnly = true;
            this.txtPasswords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPasswords.Size = new System.Drawing.Size(858, 200);
            // 
            // frmMain
            // 
            this.ClientSize = new System.Drawing.Size(884, 617);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.lblLength, this.nudLength, this.lblPasswordCount, this.nudPasswordCount,
                this.lblAllowDuplicatesAfter, this.nudAllowDuplicatesAfter, this.chkAvoidChars, this.txtCharsToAvoid,
                this.lblMin, this.lblMax, this.lblSpecialType, this.cboSpecialType, this.lblPositions, this.dgvPositions,
                this.btnGenerate, this.txtPasswords, this.mnuMain});
            this.MainMenuStrip = this.mnuMain;
            this.Text = Classes.AppData.cAppName;
            ((System.ComponentModel.ISupportInitialize)(this.nudLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPasswordCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAllowDuplicatesAfter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPasswordParts)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.MenuStrip mnuMain;
        internal System.Windows.Forms.ToolStripMenuItem mnuFile;
        internal System.Windows.Forms.ToolStripMenuItem mnuOpenProfile;
        internal System.Windows.Forms.ToolStripMenuItem mnuSaveProfile;
        internal System.Windows.Forms.ToolStripMenuItem mnuOpenTemplate;
        internal System.Windows.Forms.ToolStripMenuItem mnuSavePasswords;
        internal System.Windows.Forms.ToolStripSeparator mnuHistorySeparator;
        internal System.Windows.Forms.ToolStripMenuItem mnuHelp;
        internal System.Windows.Forms.ToolStripMenuItem mnuOnlineHelp;
        internal System.Windows.Forms.ToolStripMenuItem mnuProduct;
        internal System.Windows.Forms.ToolStripMenuItem mnuSupport;
        internal System.Windows.Forms.ToolStripMenuItem mnuOtherProducts;
        internal System.Windows.Forms.ToolStripMenuItem mnuEULA;
        internal System.Windows.Forms.ToolStripMenuItem mnuOrder;
        internal System.Windows.Forms.ToolStripMenuItem mnuRegister;
        internal System.Windows.Forms.Label lblLength;
        internal System.Windows.Forms.NumericUpDown nudLength;
        internal System.Windows.Forms.Label lblPasswordCount;
        internal System.Windows.Forms.NumericUpDown nudPasswordCount;
        internal System.Windows.Forms.Label lblAllowDuplicatesAfter;
        internal System.Windows.Forms.NumericUpDown nudAllowDuplicatesAfter;
        internal System.Windows.Forms.CheckBox chkAvoidChars;
        internal System.Windows.Forms.TextBox txtCharsToAvoid;
        internal System.Windows.Forms.Label lblMin;
        internal System.Windows.Forms.Label lblMax;
        internal System.Windows.Forms.Label lblSpecialType;
        internal System.Windows.Forms.ComboBox cboSpecialType;
        internal System.Windows.Forms.Label lblPositions;
        internal System.Windows.Forms.DataGridView dgvPositions;
        internal System.Windows.Forms.DataGridViewCheckBoxColumn colUcLetters;
        internal System.Windows.Forms.DataGridViewCheckBoxColumn colLcLetters;
        internal System.Windows.Forms.DataGridViewCheckBoxColumn colDigits;
        internal System.Windows.Forms.DataGridViewCheckBoxColumn colCustomChars;
        internal System.Windows.Forms.DataGridViewTextBoxColumn colChars;
        internal System.Windows.Forms.BindingSource bsPasswordParts;
        internal System.Windows.Forms.Button btnGenerate;
        internal System.Windows.Forms.TextBox txtPasswords;
    }
}
