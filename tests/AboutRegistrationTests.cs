using System.Collections.Generic;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;
using ProxyUI;
using Xunit;

namespace BeltaTro.Tests
{
    public class AboutRegistrationTests
    {
        [Fact]
        public void AboutFromMenuShowsVersionAccountAndElevation()
        {
            TestEnv.StartService(null);
            using (MainForm form = new MainForm())
            {
                form.Show();
                List<string> seen = TestEnv.AnswerDialogs(TestEnv.Field<ToolStripMenuItem>(form, "miAbout").PerformClick);
                Assert.Single(seen);
                Assert.Contains(System.Windows.Forms.Application.ProductVersion, seen[0]);
                Assert.Contains("\n" + WindowsIdentity.GetCurrent().Name + "\n", seen[0]);
                // The tests run as root, which Mono gives the administrator role: the elevated line.
                Assert.Contains(StringTable.Get(1034131137), seen[0]);
            }
        }

        static RegistrationDialog OpenRegistration()
        {
            TestEnv.StartService();
            Globals.Service.Update();
            Assert.True(Protect.IsTrial);
            RegistrationDialog dialog = new RegistrationDialog();
            dialog.Show();
            Assert.Equal(new BeltaTro.Managed.RelayManager().GetRegistrationInfo().hardwareId, TestEnv.Field<TextBox>(dialog, "eHID").Text);
            return dialog;
        }

        [Fact]
        public void EMailWithoutMailProgramShowsTheMessageText()
        {
            using (RegistrationDialog dialog = OpenRegistration())
            {
                List<string> seen = TestEnv.AnswerDialogs(TestEnv.Field<Button>(dialog, "bSendEmail").PerformClick);
                Assert.Equal(2, seen.Count);
                Assert.Contains("Can not launch default email client program.", seen[0]);
                Assert.Contains("Hardware ID: " + Protect.HardwareId, seen[1]);
            }
        }

        [Fact]
        public void KeyFileIsCheckedAgainstTheHardwareIdAndNothingRegisters()
        {
            using (RegistrationDialog dialog = OpenRegistration())
            {
                string key = Path.Combine(Path.GetTempPath(), "test.lickey");
                TestEnv.Field<OpenFileDialog>(dialog, "openReg").FileName = key;
                Button select = TestEnv.Field<Button>(dialog, "bReg");

                File.WriteAllText(key, "REGEDIT4\r\n\"HardwareId\"=\"0123\"\r\n");
                List<string> seen = TestEnv.AnswerDialogs(select.PerformClick);
                Assert.Contains("Selected license doesn't suit this computer.", seen[1]);

                // A matching id reaches the registry step, which cannot run here: still trial.
                File.WriteAllText(key, "REGEDIT4\r\n\"HardwareId\"=\"" + Protect.HardwareId + "\"\r\n");
                seen = TestEnv.AnswerDialogs(select.PerformClick);
                Assert.Contains("Can't run regedit program to write key to registry.", seen[1]);
                Assert.True(Protect.IsTrial);
                Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
                File.Delete(key);
            }
        }
    }
}
