using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using ProxyUI;
using Xunit;
using Application = System.Windows.Forms.Application;

namespace BeltaTro.Tests
{
    /// <summary>
    /// The proxies window as the main window's Proxies button opens it. Modal windows are driven
    /// by a timer: each step acts on the next window of its kind once that window has the input.
    /// </summary>
    public class ProxiesDialogTests
    {
        class Step { public Func<Form, bool> Fits; public Action<Form> Act; }

        static Step On<T>(Action<T> act) where T : Form
        {
            return new Step { Fits = f => f is T, Act = f => act((T)f) };
        }

        /// <summary>Mono's message box is a form; its text is kept in a field.</summary>
        static Step OnMessage(Action<string> act)
        {
            return new Step
            {
                Fits = f => f.GetType().Name == "MessageBoxForm",
                Act = f =>
                {
                    act((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.Close();
                }
            };
        }

        static void Drive(Action start, params Step[] steps)
        {
            Queue<Step> queue = new Queue<Step>(steps);
            Exception error = null;
            DateTime end = DateTime.Now.AddSeconds(20);
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // After a failure the modal windows are closed so that start returns.
                    if (error == null && queue.Count > 0 && DateTime.Now > end)
                        error = new TimeoutException("No window for step " + (steps.Length - queue.Count + 1));
                    foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>()))
                    {
                        if (error != null)
                        {
                            if (f.Modal)
                                f.Close();
                        }
                        // A window behind a modal one is disabled, so a step never acts too early.
                        else if (queue.Count > 0 && f.Visible && f.Enabled && queue.Peek().Fits(f))
                        {
                            // Posted, so that a window it opens runs its loop outside this tick.
                            Step step = queue.Dequeue();
                            f.BeginInvoke((Action)(() =>
                            {
                                try { step.Act(f); }
                                catch (Exception ex) { error = ex; }
                            }));
                            return;
                        }
                    }
                };
                timer.Start();
                start();
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
            Assert.Empty(queue);
        }

        static void Click(Control form, string bar, string item)
        {
            ((ToolStrip)form.Controls.Find(bar, true)[0]).Items[item].PerformClick();
        }

        static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        static void Select(ProxiesDialog d, string name)
        {
            foreach (DataGridViewRow row in d.dataGrid.Rows)
                if (((Proxy)row.DataBoundItem).Name == name)
                    d.dataGrid.CurrentCell = row.Cells[0];
        }

        static void Ok(Form d)
        {
            Find<Button>(d, "bOK").PerformClick();
        }

        /// <summary>Saves a free proxy and one that the rule "Mail rule" uses, then opens the main window.</summary>
        static MainForm Start()
        {
            TestEnv.StartService(null);
            Proxy used = new Proxy { Name = "Used", Type = ProxyUI.ProxyType.SOCKS5, Host = "127.0.0.1", Port = 1080 };
            Globals.Proxies.Clear();
            Globals.Proxies.Add(used);
            Globals.Proxies.Add(new Proxy { Name = "Free", Type = ProxyUI.ProxyType.HTTP, Host = "localhost", Port = 3128 });
            Globals.Rules.Clear();
            Globals.Rules.Add(new Rule { Name = "Mail rule", IsMainProxies = false, Proxies = new ProxyList { used } });
            Globals.ServiceConfig.Save();
            Globals.ServiceConfig.Load();
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        static void OpenProxies(MainForm form, params Step[] steps)
        {
            Drive(() => Click(form, "toolStrip", "tbProxies"), steps);
        }

        static List<string> SavedProxies()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(TestEnv.DataFile("settings.xml"));
            List<string> list = new List<string>();
            foreach (XmlElement e in doc.SelectNodes("//ModuleConfig[@moduleName='Proxy Client']"))
                list.Add(e.GetAttribute("proxyName") + " " + e.SelectSingleNode("*[@name='port']/@value").Value);
            return list;
        }

        [Fact]
        public void ListsSavedProxies()
        {
            using (MainForm form = Start())
                OpenProxies(form, On<ProxiesDialog>(d =>
                {
                    DataGridViewRowCollection rows = d.dataGrid.Rows;
                    Assert.Equal(2, rows.Count);
                    Assert.Equal(new object[] { "Free", ProxyUI.ProxyType.HTTP, "localhost", (ushort)3128 },
                        new object[] { rows[1].Cells[0].Value, rows[1].Cells[1].Value, rows[1].Cells[2].Value, rows[1].Cells[3].Value });
                    d.Close();
                }));
        }

        [Fact]
        public void NewProxyIsSavedAndOfferedByMainAndRuleLists()
        {
            using (MainForm form = Start())
            {
                OpenProxies(form,
                    On<ProxiesDialog>(d => Click(d, "toolStrip", "tbAdd")),
                    On<ProxyDialog>(p =>
                    {
                        Find<TextBox>(p, "eName").Text = "Added";
                        Find<TextBox>(p, "eHost").Text = "127.0.0.1";
                        Find<RadioButton>(p, "rbSOCKS5").Checked = true;
                        Find<NumericUpDown>(p, "ePort").Value = 9050;
                        Ok(p);
                    }),
                    On<ProxiesDialog>(Ok));

                Assert.Equal(new[] { "Used 1080", "Free 3128", "Added 9050" }, SavedProxies());
                Assert.Contains("Added", form.Controls.Find("bMainProxy", true)[0].ContextMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
                List<string> offered = new List<string>();
                Drive(() => new RuleDialog().ShowDialog(Globals.Rules[0]), On<RuleDialog>(r =>
                {
                    foreach (ProxyComboItem item in Find<ComboBox>(r, "cbProxies").Items)
                        if (item.Proxy != null)
                            offered.Add(item.Proxy.Name);
                    r.Close();
                }));
                Assert.Contains("Added", offered);
            }
        }

        [Fact]
        public void EditChangesPortOnOkOnly()
        {
            using (MainForm form = Start())
            {
                // A login with an empty password: the box shows only its placeholder.
                Globals.Proxies[1].UseAuthentication = true;
                Globals.Proxies[1].Login = "user";
                // Cancel first: the saved port stays.
                foreach (Action<Form> close in new Action<Form>[] { d => d.Close(), Ok })
                    OpenProxies(form,
                        On<ProxiesDialog>(d => { Select(d, "Free"); Click(d, "toolStrip", "tbEdit"); }),
                        On<ProxyDialog>(p => { Find<NumericUpDown>(p, "ePort").Value = 8118; Ok(p); }),
                        On<ProxiesDialog>(d =>
                        {
                            Assert.Equal(3128, Globals.Proxies[1].Port);
                            close(d);
                        }));
                Assert.Equal(new[] { "Used 1080", "Free 8118" }, SavedProxies());
                byte[] password = ProtectedData.Unprotect(Convert.FromBase64String(Globals.Proxies[1].Password), new byte[7], DataProtectionScope.LocalMachine);
                Assert.Equal("", System.Text.Encoding.UTF8.GetString(password));
            }
        }

        [Fact]
        public void DeleteRemovesFreeProxyAndNamesRulesOfUsedOne()
        {
            using (MainForm form = Start())
            {
                string told = null;
                Globals.MainProxy = Globals.Proxies[1];
                OpenProxies(form,
                    On<ProxiesDialog>(d => { Select(d, "Used"); Click(d, "toolStrip", "tbDelete"); }),
                    OnMessage(text => told = text),
                    On<ProxiesDialog>(d => { Select(d, "Free"); Click(d, "toolStrip", "tbDelete"); Ok(d); }));
                Assert.Contains("Mail rule", told);
                Assert.Equal(new[] { "Used 1080" }, SavedProxies());
                // Free was the main proxy: direct connection takes its place.
                Assert.Null(Globals.MainProxy);
            }
        }
    }
}
