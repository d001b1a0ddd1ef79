using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BeltaTro.Tests
{
    public class StartupTests
    {
        [Fact]
        public void MainWindowWithoutServiceIsDisabled()
        {
            TestEnv.StartService(null);
            using (Form form = new ProxyUI.MainForm())
            {
                form.Show();
                Application.DoEvents();
                Assert.Contains("[Disabled]", form.Text);
            }
        }

        [Fact]
        public void ConnectionsViewListsServiceConnectionsAndTotals()
        {
            TestEnv.StartService(TestEnv.Connection(1, "C:\\Apps\\browser.exe", "localhost", 2048, 10240),
                TestEnv.Connection(2, "C:\\Apps\\mail.exe", "mail.local", 512, 4096));
            using (Form form = new ProxyUI.MainForm())
            {
                form.Show();
                Application.DoEvents();
                DataGridView grid = TestEnv.Field<ProxyUI.ConnectionsView>(form, "connectionsPage").dataGrid;
                Assert.Equal(2, grid.Rows.Count);
                var shown = new System.Collections.Generic.List<string>();
                foreach (DataGridViewRow row in grid.Rows)
                    shown.Add(row.Cells[3].FormattedValue + " " + row.Cells[11].FormattedValue + " " + row.Cells[12].FormattedValue);
                shown.Sort();
                Assert.Equal(new[] { "localhost 10 KB 2 KB", "mail.local 4 KB 512 B" }, shown);
                Assert.Equal("14 KB", TestEnv.Field<Label>(form, "lTotalInValue").Text);
                Assert.Equal("2.5 KB", TestEnv.Field<Label>(form, "lTotalOutValue").Text);
            }
            TestEnv.StartService(null);
        }

        [Fact]
        public void UpgradeConfigRewritesSettingsAndUnknownSwitchExits()
        {
            string settings = TestEnv.DataFile("settings.xml");
            File.Delete(settings);
            Assert.Equal(0, TestEnv.Run("BeltaTroUI.exe", "--upgradeConfig"));
            Assert.True(File.Exists(settings));
            File.Delete(settings);
            Assert.Equal(0, TestEnv.Run("BeltaTroUI.exe", "--bogus", 10000));
            Assert.False(File.Exists(settings));
        }

        [Fact]
        public void TasksRunToTheirExitCodes()
        {
            Assert.Equal(0, TestEnv.Run("BeltaTroTasks.exe", ""));
            // No Windows service manager under Mono: the service is not found.
            Assert.Equal(2, TestEnv.Run("BeltaTroTasks.exe", "--restart"));
        }
    }
}
