/*
 * Drives the main window end to end against the per-test app-data folder. Profiles are saved to
 * temporary files and reopened, the recent-profile history and settings are read back from disk,
 * and generated passwords are written to a text file. Every file lands in the folder the base
 * class deletes afterwards.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;

using PasswordGenerator.Classes;
using Xunit;

namespace PasswordGenerator.Tests
{
    public class ProfileFilesTests : AppDataTest
    {
        [Fact]
        public void SavedProfileOpensAgainWithItsSettingsAndPositionsAndHeadsTheHistory()
        {
            string a = TempFile("a" + Profile.cExtension), b = TempFile("b" + Profile.cExtension);
            using (frmMain frm = new frmMain())
            {
                frm.Show();
                frm.nudLength.Value = 8;
                frm.nudPasswordCount.Value = 7;
                frm.nudAllowDuplicatesAfter.Value = 2;
                frm.chkAvoidChars.Checked = false;
                frm.txtCharsToAvoid.Text = "xyz";
                frm.nudMin[PasswordPart.CharTypes.Digit].Value = 2;
                frm.nudMax[PasswordPart.CharTypes.Digit].Value = 3;
                // Row 3 of the positions grid gets digits unchecked and its own character set, so
                // the reopened profile must carry per-position settings as well as the global
                // ones.
                frm.dgvPositions.Rows[3].Cells[frm.colDigits.Index].Value = false;
                frm.dgvPositions.Rows[3].Cells[frm.colChars.Index].Value = "#+";
                frm.SaveProfile(a);

                // Each value changed here differs from profile a, so the checks after reopening a
                // pass only if the file's values replaced them.
                frm.nudLength.Value = 5;
                frm.nudPasswordCount.Value = 50;
                frm.txtCharsToAvoid.Text = "";
                frm.nudMax[PasswordPart.CharTypes.Digit].Value = 0;
                frm.dgvPositions.Rows[3].Cells[frm.colDigits.Index].Value = true;
                frm.SaveProfile(b);

                frm.OpenProfile(a);

                Assert.Equal(new[] { 8m, 7m, 2m, 2m, 3m }, new[] { frm.nudLength.Value, frm.nudPasswordCount.Value,
                    frm.nudAllowDuplicatesAfter.Value, frm.nudMin[PasswordPart.CharTypes.Digit].Value, frm.nudMax[PasswordPart.CharTypes.Digit].Value });
                Assert.False(frm.chkAvoidChars.Checked);
                Assert.Equal("xyz", frm.txtCharsToAvoid.Text);
                // There are eight rows because profile a was saved with length 8 and the grid
                // follows the length.
                Assert.Equal(8, frm.dgvPositions.Rows.Count);
                Assert.Equal(false, frm.dgvPositions.Rows[3].Cells[frm.colDigits.Index].Value);
                Assert.Equal("#+", frm.dgvPositions.Rows[3].Cells[frm.colChars.Index].Value);
                // Opening a after saving b puts a first, because the history lists the most
                // recently used path at its head.
                Assert.Equal(new[] { a, b }, ProfileHistory.Load().List);
            }
        }

        [Fact]
        public void NewWindowOpensTheLastProfileAndListsTheRecentOnes()
        {
            string a = TempFile("a" + Profile.cExtension), b = TempFile("b" + Profile.cExtension);
            // This window is never shown, so saving alone must record b as the last profile for
            // the next window to open.
            using (frmMain frm = new frmMain())
            {
                frm.nudLength.Value = 9;
                frm.SaveProfile(a);
                frm.nudLength.Value = 7;
                frm.SaveProfile(b);
            }
            using (frmMain frm = new frmMain())
            {
                frm.Show();
                Assert.Equal(7, frm.nudLength.Value);

                ToolStripItem recent = frm.mnuFile.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == a);
                recent.PerformClick();
                Assert.Equal(9, frm.nudLength.Value);
                Assert.Equal(a, Settings.Load().LastProfilePath);
            }
        }

        [Fact]
        public void EmptySettingsAndProfileFilesGiveTheDefaults()
        {
            string a = TempFile("a" + Profile.cExtension);
            // Both files exist but are empty, yet the window must still start and open the
            // profile, ending with the default six positions.
            File.WriteAllText(a, "");
            Directory.CreateDirectory(AppData.GetAppDataDirectory());
            File.WriteAllText(AppData.GetAppDataPath("Settings.json"), "");
            using (frmMain frm = new frmMain())
            {
                frm.OpenProfile(a);
                Assert.Equal(6, frm.dgvPositions.Rows.Count);
            }
        }

        [Fact]
        public void HistoryDropsMissingFilesAndKeepsTenEntries()
        {
            ProfileHistory history = new ProfileHistory();
            // Each path gets a real file because the history drops entries whose file is missing.
            for (int i = 0; i < 12; i++)
            {
                File.WriteAllText(TempFile(i + Profile.cExtension), "");
                history.Add(TempFile(i + Profile.cExtension));
            }
            // Twelve adds keep the newest ten, newest first. Range(2, 10) gives 2 to 11, reversed
            // to 11 down to 2, so paths 0 and 1 fall off.
            Assert.Equal(Enumerable.Range(2, 10).Reverse().Select(i => TempFile(i + Profile.cExtension)), history.List);

            // After file 5 is deleted, a save and a reload leave nine of the ten entries.
            File.Delete(TempFile("5" + Profile.cExtension));
            history.Save();
            Assert.DoesNotContain(TempFile("5" + Profile.cExtension), ProfileHistory.Load().List);
            Assert.Equal(9, ProfileHistory.Load().List.Count);
        }

        [Fact]
        public void SavePasswordsWritesTheShownLines()
        {
            string file = TempFile("passwords.txt");
            using (frmMain frm = new frmMain())
            {
                frm.Show();
                frm.btnGenerate.PerformClick();
                frm.SavePasswords(file);

                Assert.Equal(frm.txtPasswords.Lines, File.ReadAllLines(file));
                Assert.Equal(file, Settings.Load().LastOutputPath);
            }
        }
    }
}
