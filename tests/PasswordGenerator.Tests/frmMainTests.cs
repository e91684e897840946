/*
 * Drives frmMain through its controls and reads the results from the password box, the positions
 * grid and the profile behind them. Each test runs in its own app-data folder.
 */
using System.Linq;

using PasswordGenerator.Classes;
using Xunit;

namespace PasswordGenerator.Tests
{
    public class frmMainTests : AppDataTest
    {
        [Fact]
        public void GenerateFillsTheBoxWithPasswordsThatFollowTheControls()
        {
            using (frmMain frm = new frmMain())
            {
                frm.Show();
                // The values are set through Text, so clicking Generate must also pick up typed
                // input that was never committed as Value.
                frm.nudLength.Text = "12";
                frm.nudPasswordCount.Text = "20";
                frm.chkAvoidChars.Checked = true;
                // Avoiding 0 to 3 still leaves the digits 4 to 9, so the minimum of three digits
                // per password can be met.
                frm.txtCharsToAvoid.Text = "aeiouAEIOU0123";
                frm.nudMin[PasswordPart.CharTypes.Digit].Text = "3";
                frm.nudMax[PasswordPart.CharTypes.Digit].Text = "3";

                frm.btnGenerate.PerformClick();

                Assert.Equal(20, frm.txtPasswords.Lines.Length);
                Assert.All(frm.txtPasswords.Lines, p => Assert.Equal(12, p.Length));
                Assert.DoesNotContain(frm.txtPasswords.Lines, p => p.Any(c => "aeiouAEIOU0123".Contains(c)));
                // Only the lower bound of three digits is asserted, although Max is also 3.
                Assert.All(frm.txtPasswords.Lines, p => Assert.True(p.Count(char.IsDigit) >= 3, p));
            }
        }

        [Fact]
        public void LengthMakesThePositionsFollowUpAndDown()
        {
            using (frmMain frm = new frmMain())
            {
                // The window is not shown, and changing the length alone must resize both the
                // profile's parts and the grid, up and down.
                frm.nudLength.Value = 9;
                Assert.Equal(9, frm.profile.PasswordParts.Count);
                Assert.Equal(9, frm.dgvPositions.Rows.Count);

                frm.nudLength.Value = 4;
                Assert.Equal(4, frm.profile.PasswordParts.Count);
                Assert.Equal(4, frm.dgvPositions.Rows.Count);
            }
        }

        [Fact]
        public void PickingACharacterSetChangesOnlyTheCurrentPosition()
        {
            using (frmMain frm = new frmMain())
            {
                frm.Show();
                // Row 2 becomes the current position that the character-set selection applies to.
                frm.dgvPositions.CurrentCell = frm.dgvPositions.Rows[2].Cells[0];

                frm.cboSpecialType.SelectedValue = SpecialType.Types.HexadecimalChars;
                Assert.Equal("0123456789ABCDEF", frm.profile.PasswordParts[2].CustomChars);
                Assert.Equal(new PasswordPart().CustomChars, frm.profile.PasswordParts[1].CustomChars);

                // CustomChars clears the set to an empty string, and SpecialChars brings back the
                // same set a new part starts with.
                frm.cboSpecialType.SelectedValue = SpecialType.Types.CustomChars;
                Assert.Equal("", frm.profile.PasswordParts[2].CustomChars);

                frm.cboSpecialType.SelectedValue = SpecialType.Types.SpecialChars;
                Assert.Equal(new PasswordPart().CustomChars, frm.profile.PasswordParts[2].CustomChars);
            }
        }
    }
}
