using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using PasswordGenerator.Classes;

namespace PasswordGenerator
{
    /// <summary>
    /// Main window: edits the profile, generates the passwords and shows them.
    /// </summary>
    public partial class frmMain : Form
    {
        private static readonly string[] cCharTypeNames = { "Großbuchstaben", "Kleinbuchstaben", "Ziffern", "Sonderzeichen" };

        internal Profile profile;
        internal Dictionary<PasswordPart.CharTypes, NumericUpDown> nudMin = new Dictionary<PasswordPart.CharTypes, NumericUpDown>();
        internal Dictionary<PasswordPart.CharTypes, NumericUpDown> nudMax = new Dictionary<PasswordPart.CharTypes, NumericUpDown>();

        public frmMain()
        {
            InitializeComponent();
            AddRangeControls();

            cboSpecialType.ValueMember = SpecialType.ValueMember;
            cboSpecialType.DisplayMember = SpecialType.DisplayMember;
            cboSpecialType.DataSource = SpecialType.GetValues();
            cboSpecialType.SelectedValue = SpecialType.DefaultValue;
            cboSpecialType.SelectedIndexChanged += cboSpecialType_SelectedIndexChanged;

            ShowProfile(new Profile(true));
        }

        /// <summary>
        /// One row a char kind: its name, then Min and Max of its Range.
        /// </summary>
        private void AddRangeControls()
        {
            foreach (PasswordPart.CharTypes t in Enum.GetValues(typeof(PasswordPart.CharTypes)))
            {
                int y = 190 + 30 * (int)t;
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
            nudLength.Value = profile.Length;
            nudLength_ValueChanged(nudLength, EventArgs.Empty);
        }

        /// <summary>
        /// Writes the controls back to the current profile.
        /// </summary>
        internal void ReadProfile()
        {
            dgvPositions.EndEdit();
            profile.Length = (int)nudLength.Value;
            profile.PasswordCount = (int)nudPasswordCount.Value;
            profile.AllowDuplicatesAfter = (int)nudAllowDuplicatesAfter.Value;
            profile.AvoidCharsChecked = chkAvoidChars.Checked;
            profile.CharsToAvoid = txtCharsToAvoid.Text;
            foreach (PasswordPart.CharTypes t in nudMin.Keys)
            {
                profile.Ranges[t].Min = (int)nudMin[t].Value;
                profile.Ranges[t].Max = (int)nudMax[t].Value;
            }
        }

        /// <summary>
        /// Makes PasswordParts exactly Length long: Initialize pads, the parts past the end are
        /// removed here.
        /// </summary>
        private void nudLength_ValueChanged(object sender, EventArgs e)
        {
            profile.Length = (int)nudLength.Value;
            profile.Initialize();
            profile.PasswordParts.RemoveRange(profile.Length, profile.PasswordParts.Count - profile.Length);
            bsPasswordParts.ResetBindings(false);
        }

        private void cboSpecialType_SelectedIndexChanged(object sender, EventArgs e)
        {
            PasswordPart part = (PasswordPart)bsPasswordParts.Current;
            switch ((SpecialType.Types)cboSpecialType.SelectedValue)
            {
                case SpecialType.Types.SpecialChars:
                    part.CustomChars = new PasswordPart().CustomChars; break;
                case SpecialType.Types.HexadecimalChars:
                    part.CustomChars = "0123456789ABCDEF"; break;
                default:
                    part.CustomChars = ""; break;
            }
            bsPasswordParts.ResetCurrentItem();
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            ReadProfile();
            txtPasswords.Lines = Enumerable.Range(0, profile.PasswordCount).Select(i => profile.GeneratePassword()).ToArray();
        }
    }
}
