/*
 * Dialog that takes a key of up to 32 characters, uppercases it, and enables activation only for
 * non-blank input. A background worker checks the key through a helper process and treats a
 * nonzero exit as failure. On completion, each error kind gets its own message, and success sets
 * OK and optionally restarts through the helper.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class UpdateForm : Form
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TextBox keyTextBox;
    private System.Windows.Forms.Label keyLabel;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Button activateButton;
    private System.Windows.Forms.LinkLabel buyLinkLabel;
    private LangExtender langExtender;
    private System.ComponentModel.BackgroundWorker worker;
    private System.Windows.Forms.ProgressBar progressBar;

    public UpdateForm()
    {
        InitializeComponent();

        Icon = AppResources.GetAppIcon();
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
        this.components = new System.ComponentModel.Container();

        this.keyTextBox = new System.Windows.Forms.TextBox();
        this.keyLabel = new System.Windows.Forms.Label();
        this.activateButton = new System.Windows.Forms.Button();
        this.cancelButton = new System.Windows.Forms.Button();
        this.buyLinkLabel = new System.Windows.Forms.LinkLabel();
        this.langExtender = new LangExtender(this.components);
        this.worker = new System.ComponentModel.BackgroundWorker();
        this.progressBar = new System.Windows.Forms.ProgressBar();

        this.SuspendLayout();

        this.keyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.keyTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.langExtender.SetLangKey(this.keyTextBox, string.Empty);
        this.keyTextBox.Location = new System.Drawing.Point(12, 31);
        this.keyTextBox.MaxLength = 32;
        this.keyTextBox.Name = StringTable.acq(1034134196);
        this.keyTextBox.Size = new System.Drawing.Size(303, 20);
        this.keyTextBox.TabIndex = 0;
        this.keyTextBox.TextChanged += new System.EventHandler((sender, e) =>
        {
            this.activateButton.Enabled = !(this.keyTextBox.Text.Trim().Length == 0);
        });

        this.keyLabel.AutoSize = true;
        this.langExtender.SetLangKey(this.keyLabel, StringTable.acq(1034134186));
        this.keyLabel.Location = new System.Drawing.Point(12, 15);
        this.keyLabel.Name = StringTable.acq(1034134186);
        this.keyLabel.Size = new System.Drawing.Size(151, 13);
        this.keyLabel.TabIndex = 1;
        this.keyLabel.Text = StringTable.acq(1034134208);

        this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.langExtender.SetLangKey(this.cancelButton, StringTable.acq(1034129928));
        this.cancelButton.Location = new System.Drawing.Point(240, 74);
        this.cancelButton.Name = StringTable.acq(1034129973);
        this.cancelButton.Size = new System.Drawing.Size(75, 23);
        this.cancelButton.TabIndex = 2;
        this.cancelButton.Text = StringTable.acq(1034129928);
        this.cancelButton.UseVisualStyleBackColor = true;

        this.activateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.activateButton.Enabled = false;
        this.langExtender.SetLangKey(this.activateButton, StringTable.acq(1034134246));
        this.activateButton.Location = new System.Drawing.Point(12, 74);
        this.activateButton.Name = StringTable.acq(1034134293);
        this.activateButton.Size = new System.Drawing.Size(128, 23);
        this.activateButton.TabIndex = 3;
        this.activateButton.Text = StringTable.acq(1034134246);
        this.activateButton.UseVisualStyleBackColor = true;
        this.activateButton.Click += new System.EventHandler((sender, e) =>
        {
            this.progressBar.Visible = true;
            this.activateButton.Enabled = false;

            this.worker.RunWorkerAsync(this.keyTextBox.Text.Trim());
        });

        this.buyLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.langExtender.SetLangKey(this.buyLinkLabel, StringTable.acq(1034134277));
        this.buyLinkLabel.Location = new System.Drawing.Point(169, 15);
        this.buyLinkLabel.Name = StringTable.acq(1034134277);
        this.buyLinkLabel.Size = new System.Drawing.Size(146, 13);
        this.buyLinkLabel.TabIndex = 4;
        this.buyLinkLabel.TabStop = true;
        this.buyLinkLabel.Text = StringTable.acq(1034134320);
        this.buyLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.buyLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler((sender, e) =>
        {
            System.Diagnostics.Process.Start(AppResources.byq());
        });

        this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler((sender, e) =>
        {
            string key = e.Argument as string;
            string clientId = SessionState.GetClientId();
            string code = Updater.ccu(clientId, key);

            string helperPath = AppRuntime.GetApplicationDirectory() + StringTable.acq(1034127799);

            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(helperPath, StringTable.acq(1034133795) + clientId + StringTable.acq(1034133845) + code + StringTable.acq(1034131282));

            startInfo.WorkingDirectory = AppRuntime.GetApplicationDirectory();

            startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;

            try
            {
                System.Diagnostics.Process process = System.Diagnostics.Process.Start(startInfo);

                process.WaitForExit();

                if (process.ExitCode != 0)
                {
                    throw new UpdateException();
                }
            }
            catch (Exception ex)
            {
                throw new UpdateException(ex.Message);
            }
        });
        this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler((sender, e) =>
        {
            this.progressBar.Visible = false;

            if (e.Error is Updater.UpdateError)
            {
                Updater.UpdateError error = (Updater.UpdateError)e.Error;

                if (error.GetKind() == Updater.UpdateErrorKind.VersionMismatch)
                {
                    if (MessageBoxes.PromptQuestion(StringTable.acq(1034133855), StringTable.acq(1034133881)))
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.Abort;
                    }
                }
                else if (error.GetKind() == Updater.UpdateErrorKind.InvalidKey)
                {
                    MessageBoxes.ShowInformation(StringTable.acq(1034133932), StringTable.acq(1034130483));

                    this.keyTextBox.Focus();
                }
                else if (error.GetKind() == Updater.UpdateErrorKind.ConnectionFailed)
                {
                    MessageBoxes.ShowWarning(StringTable.acq(1034133960), StringTable.acq(1034133987));
                }
                else
                {
                    MessageBoxes.ShowError(StringTable.acq(1034134067), StringTable.acq(1034134053), error.Message);
                }

                this.activateButton.Enabled = true;
            }
            else if (e.Error is UpdateException)
            {
                MessageBoxes.ShowError(StringTable.acq(1034134133), StringTable.acq(1034134121), e.Error.Message);

                this.activateButton.Enabled = true;
            }
            else if (e.Error != null)
            {
                throw e.Error;
            }
            else
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;

                if (MessageBoxes.PromptQuestion(StringTable.acq(1034131290), StringTable.acq(1034127722)))
                {
                    System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(AppRuntime.GetApplicationDirectory() + StringTable.acq(1034127799), StringTable.acq(1034127824));

                    startInfo.WorkingDirectory = AppRuntime.GetApplicationDirectory();

                    startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;

                    try
                    {
                        System.Diagnostics.Process process = System.Diagnostics.Process.Start(startInfo);

                        process.WaitForExit();

                        if (process.ExitCode != 0)
                        {
                            MessageBoxes.ShowInformation(StringTable.acq(1034127808), StringTable.acq(1034127862));
                        }
                        else
                        {
                            startInfo = new System.Diagnostics.ProcessStartInfo(AppRuntime.GetApplicationDirectory() + StringTable.acq(1034127891), StringTable.acq(1034127881));

                            System.Diagnostics.Process.Start(startInfo);

                            Application.Exit();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBoxes.ShowError(StringTable.acq(1034127965), StringTable.acq(1034127984), ex.Message);
                    }
                }

                this.activateButton.Enabled = true;
            }
        });

        this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.progressBar.Location = new System.Drawing.Point(12, 57);
        this.progressBar.MarqueeAnimationSpeed = 40;
        this.progressBar.Maximum = 300;
        this.progressBar.Name = StringTable.acq(1034140760);
        this.progressBar.Size = new System.Drawing.Size(303, 11);
        this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
        this.progressBar.TabIndex = 5;
        this.progressBar.Visible = false;

        this.langExtender.SetExtenderHost(this);
        this.langExtender.SetLanguageKeys(new string[] { string.Empty, StringTable.acq(1034129771) });
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.cancelButton;
        this.ClientSize = new System.Drawing.Size(327, 109);
        this.Controls.Add(this.progressBar);
        this.Controls.Add(this.buyLinkLabel);
        this.Controls.Add(this.activateButton);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.keyLabel);
        this.Controls.Add(this.keyTextBox);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.langExtender.SetLangKey(this, StringTable.acq(1034134307));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringTable.acq(1034134307);
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = StringTable.acq(1034134362);

        this.ResumeLayout(false);
        this.PerformLayout();

    }

    /// <summary>
    /// Carries helper launch failures and nonzero exits to the completion handler, which shows them
    /// as errors.
    /// </summary>
    private sealed class UpdateException : Exception
    {
        public UpdateException() :
            base(string.Empty)
        {
        }

        public UpdateException(string message) :
            base(message)
        {
        }
    }
}
