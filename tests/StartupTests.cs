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
    }
}
