/*
 * Holds a Profile and moves its values between the controls and the profile. ShowProfile fills the
 * controls from a profile, and ReadProfile writes them back before generating or saving. Opening
 * or saving a profile file also puts it at the head of the history, records it as the last profile
 * in the settings, and rebuilds the File menu entries after the separator. The constructor builds
 * the Min/Max rows, fills the special-type list, loads settings and history, and then shows the
 * last profile or a new one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using PasswordGenerator.Classes;

namespace PasswordGenerator
{
    /// <summary>
    /// Main window: edits the profile, generates the passwords and shows them.
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// Indexed by the CharTypes value, so the enum's values must run 0 to 3 in this order.
        /// </summary>
        private static readonly string[] cCharTypeNames = { "Großbuchstaben", "Kleinbuchstaben", "Ziffern", "Sonderzeichen" };

        private const string cProfileFilter = "Profile (*" + Profile.cExtension + ")|*" + Profile.cExtension;

        internal Profile profile;
        internal Settings settings;
        internal ProfileHistory history;
        /// <summary>
        /// Filled by AddRangeControls. ShowProfile and ReadProfile loop over these keys, so
        /// profile.Ranges needs an entry for every CharTypes value.
        /// </summary>
        internal Dictionary<PasswordPart.CharTypes, NumericUpDown> nudMin = new Dictionary<PasswordPart.CharTypes, NumericUpDown>();
        internal Dictionary<PasswordPart.CharTypes, NumericUpDown> nudMax = new Dictionary<PasswordPart.CharTypes, NumericUpDown>();

        public frmMain()
        {
            InitializeComponent();
            // Must run before ShowProfile, which would otherwise find nudMin empty and skip every
            // range.
            AddRangeControls();
            UpdateTitle();

            cboSpecialType.ValueMember = SpecialType.ValueMember;
            cboSpecialType.DisplayMember = SpecialType.DisplayMember;
            cboSpecialType.DataSource = SpecialType.GetValues();
            cboSpecialType.SelectedValue = SpecialType.DefaultValue;
            // Attached only after DataSource and SelectedValue are set. Those assignments can
            // raise SelectedIndexChanged while no profile is bound, and the handler would then
            // overwrite a part's characters.
            cboSpecialType.SelectedIndexChanged += cboSpecialType_SelectedIndexChanged;

            settings = Settings.Load();
            history = ProfileHistory.Load();
            FillHistoryMenu();
            // File.Exists is false for a null or empty path, so a first run with no saved path
            // starts from a new Profile(true).
            ShowProfile(File.Exists(settings.LastProfilePath) ? Profile.Load(settings.LastProfilePath) : new Profile(true));
        }

        /// <summary>
        /// Without a valid licence the title tells the days left of the trial.
        /// </summary>
        private void UpdateTitle()
        {
            Text = AppData.GetIsValidAppStatus() ? AppData.cAppName
                : AppData.cAppName + " - Testversion (noch " + Program.GetTrialDaysLeft() + " Tage)";
        }

        /// <summary>
        /// One row a char kind: its name, then Min and Max of its Range.
        /// </summary>
        private void AddRangeControls()
        {
            foreach (PasswordPart.CharTypes t in Enum.GetValues(typeof(PasswordPart.CharTypes)))
            {
                // Rows are 30 pixels apart below the Min/Max headers. For example, the CharTypes
                // value 2 gets y = 215 + 60 = 275.
                int y = 215 + 30 * (int)t;
                nudMin[t] = new NumericUpDown() { Minimum = Range.cMinValue, Maximum = Range.cMaxValue, Location = new Point(160, y), Size = new Size(70, 20) };
                nudMax[t] = new NumericUpDown() { Minimum = Range.cMinValue, Maximum = Range.cMaxValue, Location = new Point(240, y), Size = new Size(70, 20) };
                Controls.Add(new Label() { Text = cCharTypeNames[(int)t] + ":", Location = new Point(12, y + 2), Size = new Size(140, 20) });
                Controls.Add(nudMin[t]);
                Controls.Add(nudMax[t]);
            }
        }

        /// <summary>
        /// Makes the given profile the current one and fills the controls from it.
        /// </summary>
        internal void ShowProfile(Profile profile)
        {
            // Must be assigned first, because the nudLength_ValueChanged call below works on
            // this.profile.
            this.profile = profile;
            bsPasswordParts.DataSource = profile.PasswordParts;
            nudPasswordCount.Value = profile.PasswordCount;
            nudAllowDuplicatesAfter.Value = profile.AllowDuplicatesAfter;
            chkAvoidChars.Checked = profile.AvoidCharsChecked;
            txtCharsToAvoid.Text = profile.CharsToAvoid;
            foreach (PasswordPart.CharTypes t in nudMin.Keys)
            {
                nudMin[t].Value = profile.Ranges[t].Min;
                nudMax[t].Value = profile.Ranges[t].Max;
            }
            // Length is set last, after the new profile's parts are bound, so the handler trims
            // that list.
            nudLength.Value = profile.Length;
            // Called directly because NumericUpDown raises ValueChanged only when the value
            // actually changes. If the loaded length equals the previous one, the parts would
            // otherwise never be trimmed or padded.
            nudLength_ValueChanged(nudLength, EventArgs.Empty);
        }

        /// <summary>
        /// Writes the controls back to the current profile.
        /// </summary>
        internal void ReadProfile()
        {
            // Commits a cell still being edited to its bound PasswordPart; without this, the last
            // grid edit is lost.
            dgvPositions.EndEdit();
            profile.Length = GetValue(nudLength);
            profile.PasswordCount = GetValue(nudPasswordCount);
            profile.AllowDuplicatesAfter = GetValue(nudAllowDuplicatesAfter);
            profile.AvoidCharsChecked = chkAvoidChars.Checked;
            profile.CharsToAvoid = txtCharsToAvoid.Text;
            foreach (PasswordPart.CharTypes t in nudMin.Keys)
            {
                profile.Ranges[t].Min = GetValue(nudMin[t]);
                profile.Ranges[t].Max = GetValue(nudMax[t]);
            }
        }

        /// <summary>
        /// Mono's NumericUpDown drops a value typed right after one it took (its ChangingText flag
        /// stays set when the shown text did not change); setting the text anew makes Value parse it.
        /// </summary>
        private static int GetValue(NumericUpDown nud)
        {
            string text = nud.Text;
            nud.Text = "";
            // Any number that fails to parse is handled by NumericUpDown itself, not here.
            nud.Text = text;
            return (int)nud.Value;
        }

        /// <summary>
        /// Makes PasswordParts exactly Length long: Initialize pads, the parts past the end are
        /// removed here.
        /// </summary>
        private void nudLength_ValueChanged(object sender, EventArgs e)
        {
            profile.Length = (int)nudLength.Value;
            profile.Initialize();
            // Example: if Length is lowered from 12 to 8, RemoveRange(8, 4) drops the last four
            // parts.
            profile.PasswordParts.RemoveRange(profile.Length, profile.PasswordParts.Count - profile.Length);
            // The list was changed in place, so the grid is told to rebind and show the new row
            // count.
            bsPasswordParts.ResetBindings(false);
        }

        private void cboSpecialType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid row that is current when the selection changes gets the characters of the
            // chosen type.
            PasswordPart part = (PasswordPart)bsPasswordParts.Current;
            switch ((SpecialType.Types)cboSpecialType.SelectedValue)
            {
                case SpecialType.Types.SpecialChars:
                    // A fresh PasswordPart supplies the default set of special characters.
                    part.CustomChars = new PasswordPart().CustomChars; break;
                case SpecialType.Types.HexadecimalChars:
                    part.CustomChars = "0123456789ABCDEF"; break;
                default:
                    // Any other type clears the custom characters.
                    part.CustomChars = ""; break;
            }
            bsPasswordParts.ResetCurrentItem();
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            ReadProfile();
            // Calls GeneratePassword once per line, PasswordCount times in total. The profile is
            // read first, so the output matches the controls as they are now.
            txtPasswords.Lines = Enumerable.Range(0, profile.PasswordCount).Select(i => profile.GeneratePassword()).ToArray();
        }

        internal void OpenProfile(string fileName)
        {
            // Here the profile comes from the file rather than from the controls, so ReadProfile
            // is not needed.
            ShowProfile(Profile.Load(fileName));
            AddToHistory(fileName);
        }

        internal void SaveProfile(string fileName)
        {
            ReadProfile();
            profile.SaveProfile(fileName);
            AddToHistory(fileName);
        }

        /// <summary>
        /// The file opened or saved heads the history and becomes the last profile.
        /// </summary>
        private void AddToHistory(string fileName)
        {
            history.Add(fileName);
            history.Save();
            settings.LastProfilePath = fileName;
            settings.Save();
            FillHistoryMenu();
        }

        private void FillHistoryMenu()
        {
            // Everything after the separator is history. The loop removes it all, and the current
            // list is then added in order.
            int first = mnuFile.DropDownItems.IndexOf(mnuHistorySeparator) + 1;
            while (mnuFile.DropDownItems.Count > first)
                mnuFile.DropDownItems.RemoveAt(first);
            foreach (string fileName in history.List)
                mnuFile.DropDownItems.Add(fileName, null, (sender, e) => OpenProfile(fileName));
        }

        internal void SavePasswords(string fileName)
        {
            // Overwrites the file. Encoding.UTF8 writes a byte order mark first.
            File.WriteAllLines(fileName, txtPasswords.Lines, Encoding.UTF8);
            settings.LastOutputPath = fileName;
            settings.Save();
        }

        private void OpenProfileFromDialog(string initialDirectory)
        {
            // A null InitialDirectory leaves the start folder to the dialog.
            using (OpenFileDialog dlg = new OpenFileDialog() { Filter = cProfileFilter, InitialDirectory = initialDirectory })
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    OpenProfile(dlg.FileName);
        }

        private void mnuOpenProfile_Click(object sender, EventArgs e)
        {
            OpenProfileFromDialog(null);
        }

        private void mnuOpenTemplate_Click(object sender, EventArgs e)
        {
            // Templates are ordinary profile files, only opened from the template directory.
            OpenProfileFromDialog(AppData.GetTemplateDirectory());
        }

        private void mnuSaveProfile_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog() { Filter = cProfileFilter })
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    SaveProfile(dlg.FileName);
        }

        private void mnuSavePasswords_Click(object sender, EventArgs e)
        {
            // Starts the dialog at the last output path, if there is one.
            using (SaveFileDialog dlg = new SaveFileDialog() { Filter = "Textdateien (*.txt)|*.txt", FileName = settings.LastOutputPath })
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    SavePasswords(dlg.FileName);
        }

        private void mnuUrl_Click(object sender, EventArgs e)
        {
            // The address comes from the Tag set on each Help item.
            string url = (string)((ToolStripItem)sender).Tag;
            // Mono's shell execute on Linux gives up before its xdg-open fallback, so xdg-open is
            // started directly there.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", url);
            else
                Process.Start(url);
        }

        private void mnuRegister_Click(object sender, EventArgs e)
        {
            using (frmRegister frm = new frmRegister())
                frm.ShowDialog(this);
            // Runs after the dialog closes, so the title drops the trial days once a valid licence
            // has been entered.
            UpdateTitle();
        }
    }
}
