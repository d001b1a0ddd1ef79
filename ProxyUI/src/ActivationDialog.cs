/*
 * Shows the activation code for this installation and gives three ways to activate: open a help
 * page, ask for a code by email, or load a registration file. The file path checks that the file's
 * code matches the shown code, merges the file with an external command, then reads the registry
 * back to confirm the merge. If that works, the dialog's result becomes OK and the user may
 * restart the application.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;

internal sealed class ActivationDialog : Form
{
    private IContainer components;
    private Label lblPublicCode;
    private TextBox PublicCode;
    private Button lblRegHelp;
    private Button bRequestCode;
    private Button bRegFile;
    private OpenFileDialog ofdRegFile;
    private LangExtender langExtender;
    private Button bClose;
    private Label lblSeparator;
    private TableLayoutPanel tlpPublicCode;

    public ActivationDialog()
    {
        InitializeComponent();

        // Fill the code after InitializeComponent so the field exists. The button handlers compare
        // against this text.
        PublicCode.Text = SessionState.GetPublicCode();

        // This overwrites the untranslated filter set in InitializeComponent, so it must run after
        // that call.
        ofdRegFile.Filter = langExtender.Translate(StringTable.Get(1034131193), StringTable.Get(1034129083));
    }

    private void lblRegHelp_Click(object sender, EventArgs e)
    {
        Process.Start(AppResources.ManualReg1());
    }

    private void bRequestCode_Click(object sender, EventArgs e)
    {
        string address = StringTable.Get(1034129137);
        string subject = Uri.EscapeUriString(StringTable.Get(1034129131));
        string body = string.Format(AppResources.RequestCodeBodyFormat(), PublicCode.Text, AppResources.ProductInfo());
        // The subject and body are URI-escaped before they go into the mailto format, so spaces
        // and line breaks survive in the link.
        string mailto = string.Format(StringTable.Get(1034129166), address, subject, Uri.EscapeUriString(body));
        try
        {
            Process.Start(mailto);
        }
        catch
        {
            // If no mail handler can open the link, the same body goes through FeedbackMailer
            // instead.
            MessageBoxes.ShowInformation(StringTable.Get(1034129236), StringTable.Get(1034129218), new object[0]);
            FeedbackMailer.Send(langExtender.Translate(StringTable.Get(1034129312), StringTable.Get(1034129364)), AppResources.FeedbackRecipient(), body);
        }
    }

    private void bRegFile_Click(object sender, EventArgs e)
    {
        if (ofdRegFile.ShowDialog() != DialogResult.OK)
            return;

        string regFileName,fileContent;

        string register;
        int start, end;

        try
        {

            //find the registration code from it
            regFileName = ofdRegFile.FileName;
            fileContent = File.ReadAllText(regFileName);

            //try to get the reg code from the file
            register = string.Empty;
            // The marker is 14 characters and must match exactly, spaces included. With start > 0,
            // a marker at index 0 counts as not found. For x"Register" = "ABC", start is 1, then
            // 15, end is 18, and register is "ABC".
            start = fileContent.IndexOf("\"Register\" = \"");
            // The part after ”Register”= ” is the register code: 
            if (start > 0)
            {
                start += "\"Register\" = \"".Length;
                end = fileContent.IndexOf('"',start);
                if (end > 0)
                {
                    register = fileContent.Substring(start, end - start);
                }
            }
            if (register == string.Empty)
            {
                MessageBoxes.ShowInformation(RegReasons.CannotFindRegInFile, RegReasons.NoRegFound, new object[0]);
                return;
            }

            // If the code in the file differs from the public code shown, registration fails
            if (register != PublicCode.Text)
            {
                MessageBoxes.ShowInformation(RegReasons.WrongRegFile, RegReasons.WrongRegFileTitle, new object[0]);
                return;
            }

        }
        catch 
        {
            MessageBoxes.ShowInformation(RegReasons.CannotFindRegInFile, RegReasons.NoRegFound, new object[0]);
            return;
        }

        //Step Three: merge the registration file into the registry
        try
        {

            // Only the opening of CommandPara is shown. The closing quote is added here, so paths
            // with spaces reach the command as one argument.
            ProcessStartInfo psi = new ProcessStartInfo(Registrar.CommandExe, Registrar.CommandPara + ofdRegFile.FileName + "\"");
            psi.WorkingDirectory =  System.Environment.GetFolderPath(Environment.SpecialFolder.System);
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            Process proc = Process.Start(psi);
            // Wait for the merge to finish, or the registry check below could run too early.
            proc.WaitForExit();
        }
        catch (Win32Exception ex)
        {
            MessageBoxes.ShowInformation(RegReasons.CannotMergeRegistryContent, RegReasons.CannotMergeRegistryContentTitle,
                new object[] { ex.Message });
            return;
        }

        // verify that the merge gave the correct result
        string registryKeyFound = string.Empty;
        // A read error leaves the value empty. A missing key gives null. Either one fails the
        // comparison.
        try
        {
            registryKeyFound = (string)Microsoft.Win32.Registry.GetValue(Registrar.ComparePublicCodeSubKey, Registrar.ComparePublicCodeValueName, string.Empty);
        }
        catch { }
        if (registryKeyFound != PublicCode.Text)
        {
            MessageBoxes.ShowError(RegReasons.FailedToMerge, RegReasons.FailedToMergeTitle, new object[0]);
            return;
        }

        // Step 4, close the application and run it again
        this.DialogResult = DialogResult.OK;
        if (MessageBoxes.PromptQuestion(RegReasons.RestartASAP, RegReasons.RestartASAPTitle, new object[0]))
        {
            ProcessStartInfo psi = new ProcessStartInfo(AppRuntime.GetApplicationDirectory() + RegCommands.RestartCommand,string.Empty);
            psi.WorkingDirectory = AppRuntime.GetApplicationDirectory();
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            try
            {
                Process proc = Process.Start(psi);
                proc.WaitForExit();
                // A non-zero exit code stops the relaunch, and this application keeps running.
                if (proc.ExitCode != 0)
                {
                    MessageBoxes.ShowInformation(RegCommands.RestReturnCode, RegCommands.RestReturnCodeTitle, new object[0]);
                    return;
                }

                psi = new ProcessStartInfo(AppRuntime.GetApplicationDirectory() + RegCommands.RestartEntry,string.Empty);
                Process.Start(psi);
                // Start the new instance first, then exit this one.
                System.Windows.Forms.Application.Exit();
            }
            catch ( Exception ex)
            {
                MessageBoxes.ShowError(RegCommands.RestartCommandError, RegCommands.RestartCommandErrorTitle,
                    new object[] { ex.Message });
                return;
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
        lblPublicCode = new Label();
        PublicCode = new TextBox();
        lblRegHelp = new Button();
        bRequestCode = new Button();
        bRegFile = new Button();
        ofdRegFile = new OpenFileDialog();
        lblSeparator = new Label();
        bClose = new Button();
        tlpPublicCode = new TableLayoutPanel();
        langExtender = new LangExtender(components);
        tlpPublicCode.SuspendLayout();
        this.SuspendLayout();
        // 
        // lblPublicCode
        // 
        lblPublicCode.AutoSize = true;
        langExtender.SetLangKey(lblPublicCode, StringTable.Get(1034129545));
        lblPublicCode.Location = new Point(0, 3);
        lblPublicCode.Margin = new Padding(0, 3, 3, 0);
        lblPublicCode.Name = StringTable.Get(1034129595);
        lblPublicCode.Size = new Size(70, 13);
        lblPublicCode.TabIndex = 0;
        lblPublicCode.Text = StringTable.Get(1034129574);
        // 
        // PublicCode
        // 
        PublicCode.BackColor = SystemColors.Control;
        PublicCode.BorderStyle = BorderStyle.None;
        PublicCode.Dock = DockStyle.Fill;
        langExtender.SetLangKey(PublicCode, string.Empty);
        PublicCode.Location = new Point(76, 3);
        PublicCode.Name = StringTable.Get(1034129625);
        PublicCode.ReadOnly = true;
        PublicCode.Size = new Size(172, 13);
        PublicCode.TabIndex = 1;
        // 
        // lblRegHelp
        // 
        lblRegHelp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblRegHelp.AutoSize = true;
        langExtender.SetLangKey(lblRegHelp, StringTable.Get(1034128021));
        lblRegHelp.Location = new Point(15, 38);
        lblRegHelp.Name = StringTable.Get(1034128002);
        lblRegHelp.Size = new Size(251, 23);
        lblRegHelp.TabIndex = 2;
        lblRegHelp.Text = StringTable.Get(1034128050);
        lblRegHelp.TextAlign = ContentAlignment.MiddleLeft;
        lblRegHelp.UseVisualStyleBackColor = true;
        lblRegHelp.Click += new EventHandler(lblRegHelp_Click);
        // 
        // bRequestCode
        // 
        bRequestCode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        bRequestCode.AutoSize = true;
        langExtender.SetLangKey(bRequestCode, StringTable.Get(1034128080));
        bRequestCode.Location = new Point(15, 67);
        bRequestCode.Name = StringTable.Get(1034128064);
        bRequestCode.Size = new Size(251, 23);
        bRequestCode.TabIndex = 3;
        bRequestCode.Text = StringTable.Get(1034128113);
        bRequestCode.TextAlign = ContentAlignment.MiddleLeft;
        bRequestCode.UseVisualStyleBackColor = true;
        bRequestCode.Click += new EventHandler(bRequestCode_Click);
        // 
        // bRegFile
        // 
        bRegFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        bRegFile.AutoSize = true;
        langExtender.SetLangKey(bRegFile, StringTable.Get(1034128157));
        bRegFile.Location = new Point(15, 96);
        bRegFile.Name = StringTable.Get(1034129671);
        bRegFile.Size = new Size(251, 23);
        bRegFile.TabIndex = 4;
        bRegFile.Text = StringTable.Get(1034128141);
        bRegFile.TextAlign = ContentAlignment.MiddleLeft;
        bRegFile.UseVisualStyleBackColor = true;
        bRegFile.Click += new EventHandler(bRegFile_Click);
        // 
        // ofdRegFile
        // 
        ofdRegFile.DefaultExt = StringTable.Get(1034129743);
        ofdRegFile.Filter = StringTable.Get(1034129785);
        // 
        // lblSeparator
        // 
        lblSeparator.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblSeparator.BorderStyle = BorderStyle.Fixed3D;
        langExtender.SetLangKey(lblSeparator, string.Empty);
        lblSeparator.Location = new Point(0, 131);
        lblSeparator.Name = StringTable.Get(1034128213);
        lblSeparator.Size = new Size(292, 2);
        lblSeparator.TabIndex = 5;
        // 
        // bClose
        // 
        bClose.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        bClose.DialogResult = DialogResult.Cancel;
        langExtender.SetLangKey(bClose, StringTable.Get(1034128196));
        bClose.Location = new Point(15, 144);
        bClose.Name = StringTable.Get(1034128240);
        bClose.Size = new Size(251, 23);
        bClose.TabIndex = 6;
        bClose.Text = StringTable.Get(1034128196);
        bClose.UseVisualStyleBackColor = true;
        // 
        // tlpPublicCode
        // 
        tlpPublicCode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        tlpPublicCode.AutoSize = true;
        tlpPublicCode.ColumnCount = 2;
        tlpPublicCode.ColumnStyles.Add(new ColumnStyle());
        tlpPublicCode.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        tlpPublicCode.Controls.Add(lblPublicCode, 0, 0);
        tlpPublicCode.Controls.Add(PublicCode, 1, 0);
        tlpPublicCode.Location = new Point(15, 11);
        tlpPublicCode.Margin = new Padding(0);
        tlpPublicCode.Name = StringTable.Get(1034131568);
        tlpPublicCode.RowCount = 1;
        tlpPublicCode.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        tlpPublicCode.Size = new Size(251, 19);
        tlpPublicCode.TabIndex = 0;
        // 
        // langExtender
        // 
        langExtender.SetExtenderHost(this);
        langExtender.SetLanguageKeys(new string[] { string.Empty, StringTable.Get(1034129771) });
        // 
        // ActivationDialog
        // 
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.AutoSize = true;
        this.CancelButton = bClose;
        this.ClientSize = new Size(283, 179);
        this.Controls.Add(tlpPublicCode);
        this.Controls.Add(bClose);
        this.Controls.Add(lblSeparator);
        this.Controls.Add(bRegFile);
        this.Controls.Add(bRequestCode);
        this.Controls.Add(lblRegHelp);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        langExtender.SetLangKey(this, StringTable.Get(1034129771));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringTable.Get(1034129771);
        this.Padding = new Padding(15, 0, 15, 0);
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = StringTable.Get(1034129714);
        tlpPublicCode.ResumeLayout(false);
        tlpPublicCode.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
