using System.IO;
using System.Windows.Forms;
using ProxyUI;
using Xunit;

namespace BeltaTro.Tests
{
    public class GuiCoreTests
    {
        static T F<T>(object owner, string name) { return TestEnv.Field<T>(owner, name); }

        static void FillRule(string name, string app, string ports)
        {
            TestEnv.OnNextDialog(form =>
            {
                F<TextBox>(form, "eName").Text = name;
                form.GetType().GetMethod("AddApplications", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(form, new object[] { new[] { app } });
                F<TextBox>(form, "ePorts").Text = ports;
                // The trial keeps the destination part locked.
                Assert.False(F<CheckBox>(form, "cbAnyAddress").AutoCheck);
                F<Button>(form, "bOK").PerformClick();
            });
        }

        [Fact]
        public void RulesAreAddedEditedMovedToggledDeletedAndSaved()
        {
            string state = TestEnv.StartService(new BeltaTro.Managed.ConnectionInfo[0]);
            Globals.Service.Update();
            Globals.Rules.Clear();
            using (var dialog = new RulesDialog())
            {
                dialog.Show();
                FillRule("web", "/opt/apps/browser.exe", "80, 443, 8080-8090");
                F<ShotcutKeysAction>(dialog, "addAction").DoAction();
                FillRule("mail", "/opt/apps/mail.exe", "25");
                TestEnv.AnswerNextDialog("OK"); // the notice that rule order matters
                F<ShotcutKeysAction>(dialog, "addAction").DoAction();
                RuleList list = F<RulesView>(dialog, "rules").RuleList;
                Assert.Equal(new[] { "mail", "web" }, new[] { list[0].Name, list[1].Name });
                Assert.Equal("80, 443, 8080-8090", list[1].Ports.ToString());

                F<ShotcutKeysAction>(dialog, "downAction").DoAction();
                Assert.Equal("web", list[0].Name);
                F<ShotcutKeysAction>(dialog, "enableAction").DoAction();
                Assert.False(list[1].Enabled);
                FillRule("mail2", "/opt/apps/mail.exe", "25, 110");
                F<ShotcutKeysAction>(dialog, "editAction").DoAction();
                Assert.Equal("mail2", list[1].Name);

                F<ShotcutKeysAction>(dialog, "upAction").DoAction();
                TestEnv.AnswerNextDialog("Yes");
                F<ShotcutKeysAction>(dialog, "deleteAction").DoAction();
                Assert.Single(list);
                // With one rule, Up is disabled and its key is left to the list.
                KeyEventArgs ctrlUp = new KeyEventArgs(Keys.Control | Keys.Up);
                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(F<RulesView>(dialog, "rules"), new object[] { ctrlUp });
                Assert.False(ctrlUp.Handled);
                F<Button>(dialog, "bOK").PerformClick();
            }
            Assert.Equal(1, TestEnv.ReadService(state).reloads);
            // As at the next start: the settings file is read again.
            Globals.ServiceConfig.Load();
            Globals.ServiceConfig.Parse();
            Assert.Equal("web", Globals.Rules[0].Name);
            Assert.Equal("/opt/apps/browser.exe", Globals.Rules[0].Applications[0].Path);
            TestEnv.StartService(null);
        }

        [Theory]
        [InlineData("rbDomain", "*.example.com", "", "", "DomainName", "")]
        [InlineData("rbSingle", "127.0.0.1", "", "", "Single", "")]
        [InlineData("rbMask", "10.0.0.0", "255.0.0.0", "", "Mask", "255.0.0.0")]
        [InlineData("rbRange", "10.0.0.1", "10.0.0.9", "", "Range", "10.0.0.9")]
        [InlineData("rbNet", "10.0.0.0", "", "024", "Network", "24")]
        [InlineData("rbDomain", " ", "", "", null, null)]
        [InlineData("rbSingle", "300.1.1.1", "", "", null, null)]
        [InlineData("rbMask", "10.0.0.0", "ffff::", "", null, null)]
        [InlineData("rbNet", "10.0.0.0", "", "33", null, null)]
        [InlineData("rbNet", "10.0.0.0", "", "", null, null)]
        public void AddressDialogChecksEachAddressKind(string kind, string ip, string second, string prefix, string type, string host2)
        {
            var address = new Address();
            using (var dialog = new AddressDialog(address))
            {
                dialog.Show();
                F<RadioButton>(dialog, kind).Checked = true;
                F<TextBox>(dialog, "eIP").Text = ip;
                F<TextBox>(dialog, "eMask").Text = second;
                F<TextBox>(dialog, "ePrefix").Text = prefix;
                bool refused = false;
                if (type == null)
                    TestEnv.AnswerNextDialog("OK", d => refused = true);
                F<Button>(dialog, "bOK").PerformClick();
                Assert.Equal(type == null, refused);
                if (type != null)
                {
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                    Assert.Equal(type, address.Type.ToString());
                    Assert.Equal(host2, address.Host2);
                }
            }
        }

        [Fact]
        public void NewProxyFromMainDropDownBecomesMainProxy()
        {
            using (var form = new MainForm())
            {
                form.Show();
                TestEnv.OnNextDialog(d =>
                {
                    F<TextBox>(d, "eName").Text = "office";
                    F<TextBox>(d, "eHost").Text = "127.0.0.1";
                    F<NumericUpDown>(d, "ePort").Value = 1080;
                    F<RadioButton>(d, "rbSOCKS5").Checked = true;
                    F<Button>(d, "bOK").PerformClick();
                });
                ContextMenuStrip menu = F<ContextMenuStrip>(form, "proxiesMenu");
                menu.Items[menu.Items.Count - 1].PerformClick();
                Assert.Equal("office", Globals.MainProxy.Name);
                Assert.Contains("office", F<Control>(form, "bMainProxy").Text);
                menu.Items[0].PerformClick();
                Assert.Null(Globals.MainProxy);
            }
            Globals.ServiceConfig.Load();
            Globals.ServiceConfig.Parse();
            Assert.Contains(Globals.Proxies, p => p.Name == "office" && p.Port == 1080 && p.Type == ProxyUI.ProxyType.SOCKS5);
        }

        [Fact]
        public void MenuSwitchesWriteSettingsAndProxificationStaysLocked()
        {
            TestEnv.StartService(null);
            using (var form = new MainForm())
            {
                form.Show();
                F<ToolStripMenuItem>(form, "miAnimTray").PerformClick();
                Assert.Equal(F<ToolStripMenuItem>(form, "miAnimTray").Checked, Globals.Settings.AnimTray);
                F<ToolStripMenuItem>(form, "miAutorun").PerformClick();
                Assert.Equal(F<ToolStripMenuItem>(form, "miAutorun").Checked, Globals.Settings.Autorun);

                TestEnv.AnswerNextDialog("Yes", d => F<CheckBox>(d, "checkNoAsk").Checked = true);
                F<ToolStripMenuItem>(form, "miProcessDirect").PerformClick();
                Assert.True(Globals.ServiceConfig.ProcessDirect);
                // "Don't ask again" is kept in UI.xml.
                Assert.Contains("qprocessdirect=\"0\"", File.ReadAllText(TestEnv.DataFile("UI.xml")));

                string said = null;
                TestEnv.AnswerNextDialog("OK", d => said = d.Text);
                F<ToolStripMenuItem>(form, "miEnableProxification").PerformClick();
                Assert.NotNull(said);
                Assert.False(Globals.ServiceConfig.EnableProxification);

                TestEnv.StartService(new BeltaTro.Managed.ConnectionInfo[0]);
                TestEnv.AnswerNextDialog("No", d => said = d.Text);
                F<ToolStripMenuItem>(form, "miEnableProxification").PerformClick();
                Assert.Equal("Question", said);
                Assert.False(Globals.ServiceConfig.EnableProxification);
            }
            TestEnv.StartService(null);
        }

        [Fact]
        public void AbortConnectionRemovesItAndColumnChoiceIsKept()
        {
            string state = TestEnv.StartService(TestEnv.Connection(1, "/opt/apps/alpha.exe", "localhost", 1, 2),
                TestEnv.Connection(2, "/opt/apps/beta.exe", "mail.local", 3, 4), TestEnv.Connection(3, "/opt/apps/gamma.exe", "news.local", 5, 6));
            using (var form = new MainForm())
            {
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                ConnectionsView view = F<ConnectionsView>(form, "connectionsPage");
                // Sorted by name, then a refresh from the service, as the timer does, before the user's choice.
                view.dataGrid.Sort(view.dataGrid.Columns["NameColumn"], System.ComponentModel.ListSortDirection.Ascending);
                Globals.Service.Update();
                view.dataGrid.CurrentCell = view.dataGrid.Rows[1].Cells[2];
                System.Windows.Forms.Application.DoEvents();
                uint chosen = ((Connection)view.dataGrid.Rows[1].DataBoundItem).Id;
                TestEnv.AnswerNextDialog("Yes");
                view.GetType().GetMethod("dataGrid_KeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(view, new object[] { view.dataGrid, new KeyEventArgs(Keys.Delete) });
                BeltaTro.Managed.ConnectionInfo[] left = TestEnv.ReadService(state).state.activeConnections;
                Assert.Equal(2, left.Length);
                Assert.DoesNotContain(left, c => c.id == chosen);
                Assert.Equal(2, view.dataGrid.Rows.Count);
                view.dataGrid.Columns["HostColumn"].Visible = false;
                form.Close();
            }
            Assert.Contains("visible=\"0\"", File.ReadAllText(TestEnv.DataFile("UI.xml")));
            TestEnv.StartService(null);
        }

        [Fact]
        public void ChoosingAnotherLanguageRetranslatesAndIsKept()
        {
            string second = Path.Combine(TestEnv.BinDir, "langs", "Test.xml");
            File.WriteAllText(second, "<Lang name=\"Testish\"><Table Name=\"MainForm\"><bRules>Regeln</bRules></Table>" +
                "<Table Name=\"ConnectionsPage\"><miAbort>Abbrechen</miAbort></Table></Lang>");
            try
            {
                using (var form = new MainForm())
                {
                    form.Show();
                    ToolStripMenuItem languages = F<ToolStripMenuItem>(form, "miLanguage");
                    Assert.Equal(2, languages.DropDownItems.Count);
                    foreach (ToolStripItem item in languages.DropDownItems)
                        if (item.Text == "Testish")
                            item.PerformClick();
                    Assert.Equal("Regeln", F<ToolStripItem>(form, "tbRules").Text);
                    Assert.Equal("Abbrechen", F<ToolStripItem>(F<ConnectionsView>(form, "connectionsPage"), "miAbort").Text);
                    Assert.Contains("lang=\"Test\"", File.ReadAllText(TestEnv.DataFile("UI.xml")));
                    Globals.Translator.Language = Globals.Settings.Language = "English";
                }
            }
            finally
            {
                File.Delete(second);
            }
        }
    }
}
