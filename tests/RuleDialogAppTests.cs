using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ProxyUI;
using Xunit;

namespace BeltaTro.Tests
{
    public class RuleDialogAppTests
    {
        [Fact]
        public void RunningApplicationsChosenWithShiftInsertAreSavedInTheRule()
        {
            TestEnv.StartService(null);
            List<string> listed = new List<string>(), chosen = new List<string>();
            using (RulesDialog rules = new RulesDialog())
            {
                rules.Show();
                bool asked = false;
                TestEnv.AnswerDialogs(TestEnv.Field<ShotcutKeysAction>(rules, "addAction").DoAction, form =>
                {
                    RuleDialog dialog = form as RuleDialog;
                    if (dialog != null && !asked)
                    {
                        asked = true;
                        dialog.SetActiveTab(1);
                        TabControl tabs = TestEnv.Field<TabControl>(dialog, "tabControl");
                        MethodInfo keyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
                        dialog.BeginInvoke((MethodInvoker)(() => keyDown.Invoke(tabs, new object[] { new KeyEventArgs(Keys.Shift | Keys.Insert) })));
                    }
                    else if (dialog != null)
                        TestEnv.Field<Button>(dialog, "bOK").PerformClick();
                    else if (form is SelectProcessDialog)
                    {
                        foreach (ListViewItem item in TestEnv.Field<ListView>(form, "list").Items)
                        {
                            listed.Add(item.SubItems[1].Text);
                            if (chosen.Count < 2 && !chosen.Contains(item.SubItems[1].Text))
                            {
                                item.Selected = true;
                                chosen.Add(item.SubItems[1].Text);
                            }
                        }
                    }
                    return dialog != null;
                });
                TestEnv.Field<Button>(rules, "bApply").PerformClick();
            }
            // This machine's processes: the test host's runtime is among them.
            Assert.Contains(Process.GetCurrentProcess().MainModule.FileName, listed);
            Assert.Equal(2, chosen.Count);
            string saved = File.ReadAllText(TestEnv.DataFile("settings.xml"));
            foreach (string path in chosen)
            {
                Assert.Contains(Globals.Rules[0].Applications, app => app.Path == path);
                Assert.Contains(path, saved);
            }
        }

        /// <summary>
        /// A shell link file to the target: the header (flags: item id list, link info), an empty
        /// item id list, and a LinkInfo with a volume id, the local base path and an empty suffix.
        /// </summary>
        static string Link(string name, string target)
        {
            string file = Path.Combine(Path.GetTempPath(), name);
            byte[] path = Encoding.Default.GetBytes(target + "\0");
            int volume = 0x1C, local = volume + 0x11, suffix = local + path.Length;
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                w.Write(0x4C); w.Write(new byte[16]); w.Write(0x03); w.Write(new byte[0x4C - 0x18]);
                w.Write((ushort)2); w.Write((ushort)0);
                w.Write(suffix + 1); w.Write(0x1C); w.Write(1); w.Write(volume); w.Write(local); w.Write(0); w.Write(suffix);
                w.Write(0x11); w.Write(3); w.Write(0); w.Write(0x10); w.Write((byte)0);
                w.Write(path); w.Write((byte)0);
            }
            return file;
        }

        [Fact]
        public void DroppedShortcutToAnExecutableIsAddedOtherTargetsAreRefused()
        {
            TestEnv.StartService(null);
            Rule rule = new Rule();
            rule.Applications = new AppList();
            string[] links = { Link("app.lnk", @"C:\Program Files\App\app.exe"), Link("readme.lnk", @"C:\Program Files\App\readme.txt") };
            using (RuleDialog dialog = new RuleDialog())
                TestEnv.AnswerDialogs(() => dialog.ShowDialog(rule), form =>
                {
                    DragEventArgs drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, links), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
                    typeof(RuleDialog).GetMethod("appGrid_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, drop });
                    TestEnv.Field<Button>(dialog, "bOK").PerformClick();
                    return true;
                });
            Assert.Single(rule.Applications);
            Assert.Equal(@"C:\Program Files\App\app.exe", rule.Applications[0].Path);
        }
    }
}
