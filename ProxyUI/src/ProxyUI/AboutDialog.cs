using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Principal;

namespace ProxyUI {
internal sealed class AboutDialog : Form {

	private System.ComponentModel.IContainer components;
	private LangProvider langExtender1;
	private System.Windows.Forms.Panel panel1;
	private System.Windows.Forms.LinkLabel linkLabel1;
	private System.Windows.Forms.Label label5;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.PictureBox pictureBox2;
	private System.Windows.Forms.Button button1;
	private System.Windows.Forms.PictureBox pictureBox3;
	private System.Windows.Forms.TextBox textBox1;
	private System.Windows.Forms.Label label6;
	private System.Windows.Forms.Label label7;
	private System.Windows.Forms.Button button2;
	private System.Windows.Forms.OpenFileDialog openFileDialog1;

	/// <summary>
	/// Runs on Load: moves the account box right by however much label6 grew past its designed
	/// width of 70, then shifts the width by the box's offset from its designed left of 147.
	/// </summary>
	private void OnSizeChanged(object sender, System.EventArgs e) {
		textBox1.Left += label6.Width - 70;
		textBox1.Width += textBox1.Left - 147;
	}

	private static void GoToBrowser() {
		Process.Start(Properties.Resources.WebSite);
	}
	private void GoToBrowser(object sender, LinkLabelLinkClickedEventArgs  e) {
		GoToBrowser();
	}

	public AboutDialog() {
		Icon = Properties.Resources.BeltaTro;

		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();

		label1.Text = StringTable.Get(1034130989);
		label2.Text = langExtender1.GetString(StringTable.Get(1034131036)) + StringTable.Get(1034131018) + System.Windows.Forms.Application.ProductVersion;
		textBox1.Text = Protect.GetAccountDetails();

		string label7TextWhenRunningWithElevatedRights = Protect.GetElevationDetails();

		// An empty elevation text means not elevated; the grant button stays visible only then.
		if (label7TextWhenRunningWithElevatedRights == string.Empty) {
			if (Protect.IsRunningWithNormalRights()) {
				label7.Text = langExtender1.GetString(StringTable.Get(1034131058), StringTable.Get(1034131045));
			} else {
				label7.Text = string.Format(langExtender1.GetString(StringTable.Get(1034131076), StringTable.Get(1034131120)), Protect.GetAccountName());
			}
		} else {
			label7.Text = string.Format(langExtender1.GetString(StringTable.Get(1034131155), StringTable.Get(1034131137)), label7TextWhenRunningWithElevatedRights);
			// Hidden while elevated. It starts hidden in the designer, so only shown code
			// elsewhere can make it visible.
			button2.Visible = false;
		}
		openFileDialog1.Filter = langExtender1.GetString(StringTable.Get(1034131193), StringTable.Get(1034131177));
	}

	protected override void Dispose( bool disposing ) {
		if( disposing && this.components != null ) {
			this.components.Dispose();
		}
		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code
	private void InitializeComponent() {
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
		this.linkLabel1 = new System.Windows.Forms.LinkLabel();
		this.label1 = new System.Windows.Forms.Label();
		this.label2 = new System.Windows.Forms.Label();
		this.label5 = new System.Windows.Forms.Label();
		this.button1 = new System.Windows.Forms.Button();
		this.label7 = new System.Windows.Forms.Label();
		this.label6 = new System.Windows.Forms.Label();
		this.textBox1 = new System.Windows.Forms.TextBox();
		this.pictureBox3 = new System.Windows.Forms.PictureBox();
		this.panel1 = new System.Windows.Forms.Panel();
		this.button2 = new System.Windows.Forms.Button();
		this.pictureBox2 = new System.Windows.Forms.PictureBox();
		this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
		this.langExtender1 = new LangProvider(this.components);
		((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
		this.panel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
		this.SuspendLayout();
		// 
		// linkLabel1
		// 
		this.linkLabel1.AutoSize = true;
		this.langExtender1.SetLangKey(this.linkLabel1, string.Empty);
		this.linkLabel1.Location = new System.Drawing.Point(73, 49);
		this.linkLabel1.Name = StringTable.Get(1034131354);
		this.linkLabel1.Size = new System.Drawing.Size(154, 13);
		this.linkLabel1.TabIndex = 8;
		this.linkLabel1.TabStop = true;
		this.linkLabel1.Text = StringTable.Get(1034131337);
		this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.GoToBrowser);
		// 
		// label1
		// 
		this.label1.AutoSize = true;
		this.langExtender1.SetLangKey(this.label1, StringTable.Get(1034129490));
		this.label1.Location = new System.Drawing.Point(73, 15);
		this.label1.Name = StringTable.Get(1034129490);
		this.label1.Size = new System.Drawing.Size(44, 13);
		this.label1.TabIndex = 3;
		this.label1.Text = StringTable.Get(1034130989);
		// 
		// label2
		// 
		this.label2.AutoSize = true;
		this.langExtender1.SetLangKey(this.label2, StringTable.Get(1034129420));
		this.label2.Location = new System.Drawing.Point(73, 32);
		this.label2.Name = StringTable.Get(1034129420);
		this.label2.Size = new System.Drawing.Size(60, 13);
		this.label2.TabIndex = 5;
		this.label2.Text = StringTable.Get(1034129440);
		// 
		// label5
		// 
		this.label5.AutoSize = true;
		this.langExtender1.SetLangKey(this.label5, StringTable.Get(1034131413));
		this.label5.Location = new System.Drawing.Point(73, 66);
		this.label5.Name = StringTable.Get(1034131413);
		this.label5.Size = new System.Drawing.Size(186, 26);
		this.label5.TabIndex = 7;
		this.label5.Text = StringTable.Get(1034131403);
		// 
		// button1
		// 
		this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.langExtender1.SetLangKey(this.button1, StringTable.Get(1034129475));
		this.button1.Location = new System.Drawing.Point(260, 135);
		this.button1.Name = StringTable.Get(1034129484);
		this.button1.Size = new System.Drawing.Size(75, 23);
		this.button1.TabIndex = 0;
		this.button1.Text = StringTable.Get(1034129475);
		this.button1.UseVisualStyleBackColor = true;
		this.button1.Click += new System.EventHandler((object aa, EventArgs b) => {
			Close();
		});
		// 
		// label7
		// 
		this.label7.AutoSize = true;
		this.langExtender1.SetLangKey(this.label7, StringTable.Get(1034129526));
		this.label7.Location = new System.Drawing.Point(72, 96);
		this.label7.Name = StringTable.Get(1034129507);
		this.label7.Size = new System.Drawing.Size(89, 13);
		this.label7.TabIndex = 9;
		this.label7.Text = StringTable.Get(1034129554);
		// 
		// label6
		// 
		this.label6.AutoSize = true;
		this.langExtender1.SetLangKey(this.label6, StringTable.Get(1034129545));
		this.label6.Location = new System.Drawing.Point(73, 113);
		this.label6.Name = StringTable.Get(1034129595);
		this.label6.Size = new System.Drawing.Size(70, 13);
		this.label6.TabIndex = 10;
		this.label6.Text = StringTable.Get(1034129574);
		// 
		// textBox1
		// 
		this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
		this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.langExtender1.SetLangKey(this.textBox1, string.Empty);
		this.textBox1.Location = new System.Drawing.Point(147, 113);
		this.textBox1.Name = StringTable.Get(1034129625);
		this.textBox1.ReadOnly = true;
		this.textBox1.Size = new System.Drawing.Size(188, 13);
		this.textBox1.TabIndex = 11;
		// 
		// pictureBox3
		// 
		this.pictureBox3.BackColor = System.Drawing.Color.White;
		this.pictureBox3.Cursor = System.Windows.Forms.Cursors.Hand;
		this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Top;
		this.pictureBox3.ErrorImage = null;
		this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(1034129604))));
		this.pictureBox3.InitialImage = null;
		this.pictureBox3.Location = new System.Drawing.Point(0, 0);
		this.pictureBox3.Margin = new System.Windows.Forms.Padding(0);
		this.pictureBox3.Name = StringTable.Get(1034129656);
		this.pictureBox3.Size = new System.Drawing.Size(344, 91);
		this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		this.pictureBox3.TabIndex = 1;
		this.pictureBox3.TabStop = false;
		this.pictureBox3.Click += new System.EventHandler((object aa, EventArgs b) => {
			GoToBrowser();
		});
		// 
		// panel1
		// 
		this.panel1.Controls.Add(this.button2);
		this.panel1.Controls.Add(this.textBox1);
		this.panel1.Controls.Add(this.label6);
		this.panel1.Controls.Add(this.label7);
		this.panel1.Controls.Add(this.linkLabel1);
		this.panel1.Controls.Add(this.label5);
		this.panel1.Controls.Add(this.label2);
		this.panel1.Controls.Add(this.label1);
		this.panel1.Controls.Add(this.pictureBox2);
		this.panel1.Controls.Add(this.button1);
		this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panel1.Location = new System.Drawing.Point(0, 91);
		this.panel1.Name = StringTable.Get(1034129638);
		this.panel1.Size = new System.Drawing.Size(344, 167);
		this.panel1.TabIndex = 2;
		// 
		// button2
		// 
		this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.langExtender1.SetLangKey(this.button2, StringTable.Get(1034129683));
		this.button2.Location = new System.Drawing.Point(14, 135);
		this.button2.Name = StringTable.Get(1034129671);
		this.button2.Size = new System.Drawing.Size(119, 23);
		this.button2.TabIndex = 12;
		this.button2.Text = StringTable.Get(1034129714);
		this.button2.UseVisualStyleBackColor = true;
		this.button2.Visible = false;
		this.button2.Click += new System.EventHandler((object aa, EventArgs b) => {
			if (openFileDialog1.ShowDialog() == DialogResult.OK) {
				System.Diagnostics.ProcessStartInfo   startInfo = new ProcessStartInfo  (StringTable.Get(1034131257), StringTable.Get(1034131239) + openFileDialog1.FileName + StringTable.Get(1034131282));
				startInfo.WindowStyle = ProcessWindowStyle.Hidden;

				Process p = Process.Start (startInfo);
				p.WaitForExit ();
				Message.Information (StringTable.Get(1034131290), StringTable.Get(1034131276), new object[0]);
			}
		});
		// 
		// pictureBox2
		// 
		this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(1034129701))));
		this.pictureBox2.Location = new System.Drawing.Point(14, 15);
		this.pictureBox2.Name = StringTable.Get(1034129757);
		this.pictureBox2.Size = new System.Drawing.Size(48, 48);
		this.pictureBox2.TabIndex = 1;
		this.pictureBox2.TabStop = false;
		// 
		// openFileDialog1
		// 
		this.openFileDialog1.DefaultExt = StringTable.Get(1034129743);
		this.openFileDialog1.Filter = StringTable.Get(1034129785);
		this.openFileDialog1.ShowReadOnly = true;
		// 
		// langExtender1
		// 
		this.langExtender1.MainControl = this;
		this.langExtender1.Tables = new string[] {
			string.Empty,
			StringTable.Get(1034129771),
			StringTable.Get(1034129796)};
		// 
		// AboutForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.button1;
		this.ClientSize = new System.Drawing.Size(344, 258);
		this.Controls.Add(this.panel1);
		this.Controls.Add(this.pictureBox3);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.langExtender1.SetLangKey(this, StringTable.Get(1034129796));
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = StringTable.Get(1034129796);
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = StringTable.Get(1034129846);
		this.Load += new System.EventHandler(this.OnSizeChanged);
		((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
		this.panel1.ResumeLayout(false);
		this.panel1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion
}
}
