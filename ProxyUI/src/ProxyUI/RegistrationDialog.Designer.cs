namespace ProxyUI
{
    partial class RegistrationDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lHID = new System.Windows.Forms.Label();
            this.eHID = new System.Windows.Forms.TextBox();
            this.bOpenSite = new System.Windows.Forms.Button();
            this.bSendEmail = new System.Windows.Forms.Button();
            this.bReg = new System.Windows.Forms.Button();
            this.openReg = new System.Windows.Forms.OpenFileDialog();
            this.splitter = new System.Windows.Forms.Label();
            this.bClose = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.langProvider = new ProxyUI.LangProvider(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lHID
            // 
            this.lHID.AutoSize = true;
            this.langProvider.SetLangKey(this.lHID, "lHardwareID");
            this.lHID.Location = new System.Drawing.Point(0, 3);
            this.lHID.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.lHID.Name = "lHID";
            this.lHID.Size = new System.Drawing.Size(70, 13);
            this.lHID.TabIndex = 0;
            this.lHID.Text = "Hardware ID:";
            // 
            // eHID
            // 
            this.eHID.BackColor = System.Drawing.SystemColors.Control;
            this.eHID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.eHID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.langProvider.SetLangKey(this.eHID, "");
            this.eHID.Location = new System.Drawing.Point(76, 3);
            this.eHID.Name = "eHID";
            this.eHID.ReadOnly = true;
            this.eHID.Size = new System.Drawing.Size(172, 13);
            this.eHID.TabIndex = 1;
            // 
            // bOpenSite
            // 
            this.bOpenSite.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.bOpenSite.AutoSize = true;
            this.langProvider.SetLangKey(this.bOpenSite, "BuyApp");
            this.bOpenSite.Location = new System.Drawing.Point(15, 38);
            this.bOpenSite.Name = "bOpenSite";
            this.bOpenSite.Size = new System.Drawing.Size(251, 23);
            this.bOpenSite.TabIndex = 2;
            this.bOpenSite.Text = "Step 1.   Buy BeltaTro.";
            this.bOpenSite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bOpenSite.UseVisualStyleBackColor = true;
            this.bOpenSite.Click += new System.EventHandler(this.bOpenSite_Click);
            // 
            // bSendEmail
            // 
            this.bSendEmail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.bSendEmail.AutoSize = true;
            this.langProvider.SetLangKey(this.bSendEmail, "SendEmail");
            this.bSendEmail.Location = new System.Drawing.Point(15, 67);
            this.bSendEmail.Name = "bSendEmail";
            this.bSendEmail.Size = new System.Drawing.Size(251, 23);
            this.bSendEmail.TabIndex = 3;
            this.bSendEmail.Text = "Step 2.   Request key file by e-mail.";
            this.bSendEmail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bSendEmail.UseVisualStyleBackColor = true;
            this.bSendEmail.Click += new System.EventHandler(this.bSendEmail_Click);
            // 
            // bReg
            // 
            this.bReg.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.bReg.AutoSize = true;
            this.langProvider.SetLangKey(this.bReg, "SelectKey");
            this.bReg.Location = new System.Drawing.Point(15, 96);
            this.bReg.Name = "bReg";
            this.bReg.Size = new System.Drawing.Size(251, 23);
            this.bReg.TabIndex = 4;
            this.bReg.Text = "Step 3.   Select registation key.";
            this.bReg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bReg.UseVisualStyleBackColor = true;
            this.bReg.Click += new System.EventHandler(this.bReg_Click);
            // 
            // openReg
            // 
            this.openReg.DefaultExt = "reg";
            this.openReg.Filter = "*.reg|*.reg";
            // 
            // splitter
            // 
            this.splitter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
                        | System.Windows.Forms.AnchorStyles.Right;
            this.splitter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.langProvider.SetLangKey(this.splitter, "");
            this.splitter.Location = new System.Drawing.Point(0, 131);
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(292, 2);
            this.splitter.TabIndex = 5;
            // 
            // bClose
            // 
            this.bClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.bClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.langProvider.SetLangKey(this.bClose, "Close");
            this.bClose.Location = new System.Drawing.Point(15, 144);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(251, 23);
            this.bClose.TabIndex = 6;
            this.bClose.Text = "Close";
            this.bClose.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lHID, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.eHID, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(15, 11);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(251, 19);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // langProvider
            // 
            this.langProvider.MainControl = this;
            this.langProvider.Tables = new string[] {
        "",
        "RegistrationDialog"};
            // 
            // RegistrationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.bClose;
            this.ClientSize = new System.Drawing.Size(283, 179);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.bReg);
            this.Controls.Add(this.bSendEmail);
            this.Controls.Add(this.bOpenSite);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.langProvider.SetLangKey(this, "RegistrationDialog");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegistrationDialog";
            this.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Registration";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lHID;
        private System.Windows.Forms.TextBox eHID;
        private System.Windows.Forms.Button bOpenSite;
        private System.Windows.Forms.Button bSendEmail;
        private System.Windows.Forms.Button bReg;
        private System.Windows.Forms.OpenFileDialog openReg;
        private LangProvider langProvider;
        private System.Windows.Forms.Button bClose;
        private System.Windows.Forms.Label splitter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
