namespace ProxyUI {
partial class CustomMessageBox
{
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
		this.panelIcon = new System.Windows.Forms.Panel();
		this.pictureIcon = new System.Windows.Forms.PictureBox();
		this.checkNoAsk = new System.Windows.Forms.CheckBox();
		this.labelMessageText = new System.Windows.Forms.Label();
		this.tableTextAndIcon = new System.Windows.Forms.TableLayoutPanel();
		this.tableButtons = new System.Windows.Forms.TableLayoutPanel();
		this.buttonsPanel = new System.Windows.Forms.Panel();
		this.buttonNo = new System.Windows.Forms.Button();
		this.buttonYes = new System.Windows.Forms.Button();
		this.panelIcon.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.pictureIcon)).BeginInit();
		this.tableTextAndIcon.SuspendLayout();
		this.tableButtons.SuspendLayout();
		this.buttonsPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// panelIcon
		// 
		this.panelIcon.Controls.Add(this.pictureIcon);
		this.panelIcon.Dock = System.Windows.Forms.DockStyle.Left;
		this.panelIcon.Location = new System.Drawing.Point(11, 11);
		this.panelIcon.Margin = new System.Windows.Forms.Padding(0);
		this.panelIcon.Name = "panelIcon";
		this.panelIcon.Size = new System.Drawing.Size(47, 64);
		this.panelIcon.TabIndex = 3;
		// 
		// pictureIcon
		// 
		this.pictureIcon.Location = new System.Drawing.Point(0, 0);
		this.pictureIcon.Name = "pictureIcon";
		this.pictureIcon.Size = new System.Drawing.Size(30, 32);
		this.pictureIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.pictureIcon.TabIndex = 2;
		this.pictureIcon.TabStop = false;
		// 
		// checkNoAsk
		// 
		this.checkNoAsk.AutoSize = true;
		this.checkNoAsk.Location = new System.Drawing.Point(12, 40);
		this.checkNoAsk.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
		this.checkNoAsk.Name = "checkNoAsk";
		this.checkNoAsk.Size = new System.Drawing.Size(168, 17);
		this.checkNoAsk.TabIndex = 3;
		this.checkNoAsk.Text = "Не спрашивать повторно";
		this.checkNoAsk.UseVisualStyleBackColor = true;
		// 
		// labelMessageText
		// 
		this.labelMessageText.AutoSize = true;
		this.labelMessageText.Location = new System.Drawing.Point(9, 0);
		this.labelMessageText.Margin = new System.Windows.Forms.Padding(0, 0, 3, 5);
		this.labelMessageText.MinimumSize = new System.Drawing.Size(81, 32);
		this.labelMessageText.Name = "labelMessageText";
		this.labelMessageText.Size = new System.Drawing.Size(81, 32);
		this.labelMessageText.TabIndex = 1;
		this.labelMessageText.Text = "<message>";
		this.labelMessageText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// tableTextAndIcon
		// 
		this.tableTextAndIcon.AutoSize = true;
		this.tableTextAndIcon.ColumnCount = 1;
		this.tableTextAndIcon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableTextAndIcon.Controls.Add(this.labelMessageText, 0, 0);
		this.tableTextAndIcon.Controls.Add(this.checkNoAsk, 0, 1);
		this.tableTextAndIcon.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableTextAndIcon.Location = new System.Drawing.Point(58, 11);
		this.tableTextAndIcon.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
		this.tableTextAndIcon.Name = "tableTextAndIcon";
		this.tableTextAndIcon.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
		this.tableTextAndIcon.RowCount = 3;
		this.tableTextAndIcon.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableTextAndIcon.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableTextAndIcon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
		this.tableTextAndIcon.Size = new System.Drawing.Size(183, 64);
		this.tableTextAndIcon.TabIndex = 4;
		// 
		// tableButtons
		// 
		this.tableButtons.ColumnCount = 3;
		this.tableButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		this.tableButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.tableButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		this.tableButtons.Controls.Add(this.buttonsPanel, 1, 0);
		this.tableButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.tableButtons.Location = new System.Drawing.Point(11, 75);
		this.tableButtons.Margin = new System.Windows.Forms.Padding(0);
		this.tableButtons.Name = "tableButtons";
		this.tableButtons.RowCount = 1;
		this.tableButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableButtons.Size = new System.Drawing.Size(230, 24);
		this.tableButtons.TabIndex = 0;
		// 
		// buttonsPanel
		// 
		this.buttonsPanel.AutoSize = true;
		this.buttonsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.buttonsPanel.Controls.Add(this.buttonNo);
		this.buttonsPanel.Controls.Add(this.buttonYes);
		this.buttonsPanel.Location = new System.Drawing.Point(39, 0);
		this.buttonsPanel.Margin = new System.Windows.Forms.Padding(0);
		this.buttonsPanel.Name = "buttonsPanel";
		this.buttonsPanel.Size = new System.Drawing.Size(152, 24);
		this.buttonsPanel.TabIndex = 1;
		// 
		// buttonNo
		// 
		this.buttonNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.buttonNo.AutoSize = true;
		this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.buttonNo.Location = new System.Drawing.Point(79, 0);
		this.buttonNo.Name = "buttonNo";
		this.buttonNo.Size = new System.Drawing.Size(70, 24);
		this.buttonNo.TabIndex = 3;
		this.buttonNo.Text = "Нет";
		this.buttonNo.UseVisualStyleBackColor = true;
		this.buttonNo.Visible = false;
		// 
		// buttonYes
		// 
		this.buttonYes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.buttonYes.AutoSize = true;
		this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.buttonYes.Location = new System.Drawing.Point(3, 0);
		this.buttonYes.Name = "buttonYes";
		this.buttonYes.Size = new System.Drawing.Size(70, 24);
		this.buttonYes.TabIndex = 2;
		this.buttonYes.Text = "ОК";
		this.buttonYes.UseVisualStyleBackColor = true;
		// 
		// MessageDialog
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.AutoSize = true;
		this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.ClientSize = new System.Drawing.Size(252, 110);
		this.Controls.Add(this.tableTextAndIcon);
		this.Controls.Add(this.panelIcon);
		this.Controls.Add(this.tableButtons);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(173, 125);
		this.Name = "MessageForm";
		this.Padding = new System.Windows.Forms.Padding(11);
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "Сообщение";
		this.Load += new System.EventHandler(this.CustomMessageBox_Load);
		this.panelIcon.ResumeLayout(false);
		this.panelIcon.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.pictureIcon)).EndInit();
		this.tableTextAndIcon.ResumeLayout(false);
		this.tableTextAndIcon.PerformLayout();
		this.tableButtons.ResumeLayout(false);
		this.tableButtons.PerformLayout();
		this.buttonsPanel.ResumeLayout(false);
		this.buttonsPanel.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.Panel panelIcon;
	private System.Windows.Forms.PictureBox pictureIcon;
	private System.Windows.Forms.CheckBox checkNoAsk;
	private System.Windows.Forms.Label labelMessageText;
	private System.Windows.Forms.TableLayoutPanel tableTextAndIcon;
	private System.Windows.Forms.TableLayoutPanel tableButtons;
	private System.Windows.Forms.Panel buttonsPanel;
	private System.Windows.Forms.Button buttonNo;
	private System.Windows.Forms.Button buttonYes;
}
}
