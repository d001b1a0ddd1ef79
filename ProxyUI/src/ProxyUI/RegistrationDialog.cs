/*
 * Lets the user get a license key bound to this machine's hardware ID and install it. The
 * constructor shows the ID and sets the file filter. The three step buttons run in order: open the
 * sales site, mail a key request, then import the chosen key file. The import checks the file
 * against the shown ID, runs regedit silently and reads the registry back to confirm. If the user
 * agrees, it then restarts the service and UI through helper executables.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ProxyUI
{
    public partial class RegistrationDialog : Form
    {
        public RegistrationDialog()
        {
            InitializeComponent();
            // The read-only box holds the ID that the key file and the registry value are later
            // compared against.
            eHID.Text = Protect.HardwareId;
            // Replaces the filter set in InitializeComponent with a localized one, with the given
            // default text.
            openReg.Filter = langProvider.GetString("RegFilter", "Key files(*.lickey)|*.lickey|All files(*.*)|*.*");
        }

        private void bOpenSite_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(Properties.Resources.WebSite);
        }

        private void bSendEmail_Click(object sender, EventArgs e)
        {
            string address = "sales@vendor.example";
            string subj = Uri.EscapeUriString("BeltaTro license key request");
            string body = string.Format(Properties.Resources.EMailTemplate, eHID.Text, Properties.Resources.Version);
            // The body is escaped so its spaces and line breaks survive inside the mailto URI.
            string mailto = string.Format("mailto:{0}?subject={1}&body={2}", address, subj, Uri.EscapeUriString(body));
            try
            {
                // Any failure to start a mail handler is caught below, and the same body is then
                // shown in a viewer to copy by hand.
                System.Diagnostics.Process.Start(mailto);
            }
            catch
            {
                Message.Information("ENoMail", "Can not launch default email client program.\nSend the text from a next window manually.");
                TextViewer.Show(langProvider.GetString("ViewerCaption", "E-mail text"), Properties.Resources.NoEMail, body);
            }
        }

        private void bReg_Click(object sender, EventArgs e)
        {
            if (openReg.ShowDialog() == DialogResult.OK)
            {
                string text;
                try
                {
                    text = File.ReadAllText(openReg.FileName);
                    string id = "";
                    // Finds the value after the HardwareId key in .reg syntax. For a file
                    // containing "HardwareId"="AB12", i1 moves past the prefix, i2 lands on the
                    // closing quote, and id becomes AB12.
                    int i1 = text.IndexOf("\"HardwareId\"=\"");
                    if (i1 > 0)
                    {
                        i1 += "\"HardwareId\"=\"".Length;
                        int i2 = text.IndexOf('"', i1);
                        if (i2 > 0)
                        {
                            id = text.Substring(i1, i2 - i1);
                        }
                    }
                    // An empty id means no HardwareId entry was found, so the file is rejected
                    // before anything is imported.
                    if (id == "")
                    {
                        Message.Information("ENotLicenseKey", "This file is not BeltaTro license key!");
                        return;
                    }
                    if (id != eHID.Text)
                    {
                        Message.Information("EInvalidHardwareId", "Selected license doesn't suit this computer.");
                        return;
                    }
                }
                catch
                {
                }
                try
                {
                    // The /s switch makes regedit import the file without prompting. WaitForExit
                    // makes the registry check below run only after the import ends.
                    System.Diagnostics.ProcessStartInfo i = new System.Diagnostics.ProcessStartInfo("regedit", "/s \"" + openReg.FileName + "\"");
                    i.WorkingDirectory = Environment.GetFolderPath(Environment.SpecialFolder.System);
                    i.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    System.Diagnostics.Process p = System.Diagnostics.Process.Start(i);
                    p.WaitForExit();
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    Message.Information("ERunRegedit", "Can't run regedit program to write key to registry.\n{0}", ex.Message);
                    return;
                }
                string hid = string.Empty;
                try
                {
                    // Reading the value back confirms the import. GetValue returns null when the
                    // key is absent, which also fails the comparison below.
                    hid = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\Rendania\BeltaTro Lite", "HardwareId", "");
                }
                catch
                {
                }
                if (hid != eHID.Text)
                {
                    Message.Error("EWriteRegistry", "License key was not added to registry. Refer to BeltaTro Manual (press F1).");
                    return;
                }
                // The result is set before the restart question, so the caller sees success even
                // if the user declines the restart.
                DialogResult = DialogResult.OK;
                if (Message.Question("NeedRestart", "Need restart program to apply changes."))
                {
                    System.Diagnostics.ProcessStartInfo si = new System.Diagnostics.ProcessStartInfo(Globals.AppDir + @"\BeltaTroTasks.exe", "--restart");
                    si.WorkingDirectory = Globals.AppDir;
                    si.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    try
                    {
                        // A nonzero exit code from the helper stops the sequence before the UI is
                        // relaunched.
                        System.Diagnostics.Process p = System.Diagnostics.Process.Start(si);
                        p.WaitForExit();
                        if (p.ExitCode != 0)
                        {
                            Message.Information("ERestartService", "Can't restart service!");
                            return;
                        }
                        si = new System.Diagnostics.ProcessStartInfo(Globals.AppDir + @"\BeltaTroUI.exe", "--closetray --shutdown --opentray --forceopen");
                        System.Diagnostics.Process.Start(si);
                    }
                    catch (Exception ex)
                    {
                        Message.Error("ECantRestart", "Can't restart application!\n{0}", ex.Message);
                        return;
                    }
                    // Exits this instance after the relaunch has been started.
                    System.Windows.Forms.Application.Exit();
                }
            }
        }
    }
}
