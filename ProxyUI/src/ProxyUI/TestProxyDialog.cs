using System;
using System.Windows.Forms;
using System.Drawing;

namespace ProxyUI
{
/// <summary>
/// プロキシサーバーへの接続を確認し、その経過を表示します。
/// </summary>
sealed class TestProxyDialog : Form
{
    private Proxy _proxyConfig;
    private ProxyChecker _connector;
    private bool _isShareConfig;
    private System.ComponentModel.IContainer components;
    private TextBox _userNameTextBox;
    private GroupBox _neighborhoodConfig;
    private Panel _upperPanel;
    private Panel _lowerPanel;
    private Label _cancelButton;
    private ProgressBar _progressBar;
    private Button _closeButton;
    private Button _detailButton;
    private GroupBox _logBaseConfigDock;
    private Panel _logDockPanel;
    private BeltaTroGrid _logDataGridView;
    private Panel _buttonDockPanel;
    private Button _detailOkButton;
    private GroupBox _adapterConfig;
    private LangProvider _computer;
    private Button _reloadButton;
    private Button _hideButton;
    private DataGridViewImageColumn _resultColumn;
    private DataGridViewTextBoxColumn _messageColumn;
    private DataGridViewTextBoxColumn _sizeColumn;
    private ContextMenuStrip _contextMenuBase;
    private ToolStripMenuItem _copyToolStripMenuItem;

    /// <summary>
    /// 新たに TestProxyDialog のインスタンスを初期化します。
    /// </summary>
    /// <param name="owner">このフォームウィンドウの所有者。</param>
    public TestProxyDialog(Form owner)
    {
        //所有者へ
        Owner = owner;

        //コンポーネントの初期化
        InitializeComponent();

        //通信ワーカの初期化
        InitializeConnector();

        //ハンドルだけ作成しておく
        if (Handle != null)
        {
        }
    }

    void InitializeConnector()
    {
        _connector = new ProxyChecker();
        _connector.StatusChanged += delegate(ProxyChecker.Status kind, string message)
            {
                // The tester calls back on its own thread; BeginInvoke moves the grid and label
                // updates onto the UI thread without blocking it.
                BeginInvoke(new ProxyChecker.StatusDelegate(ConnectedProxy),
                    new object[] { kind, message });
            };
        _connector.Completed += delegate(ProxyChecker.ResultLevel level, string message, string detail)
            {
                BeginInvoke(new ProxyChecker.ResultDelegate(ProxyCalled),
                    new object[] { level, message, detail });
            };
    }

    /// <summary>
    /// フォームをモーダルで表示します。
    /// </summary>
    DialogResult MainProxy()
    {
        return ShowDialog();
    }

    /// <summary>
    /// アカウントを指定して、接続の確認を行う。
    /// </summary>
    internal bool PerformTest(Proxy proxyConfig)
    {
        if (proxyConfig == null)
        {
            return false;
        }

        _proxyConfig = proxyConfig;
        // In this mode the test website box is shown and StartTest is used, and the form stays open
        // after success.
        _isShareConfig = true;

        //セッションログインのユーザ名を設定
        _userNameTextBox.Text = Globals.Settings.TestWebSite;
        SetState();
        MainProxy();

        // The result is read after the modal dialog closes, so it reflects the last run, including
        // a repeat from OK.
        return _connector.LastResult == ProxyChecker.Result.Success;
    }

    /// <summary>
    /// 認証であり、ダウンロード処理は行わない。
    /// </summary>
    /// <param name="proxyConfig">サーバーの情報</param>
    /// <returns>成功した場合は True</returns>
    internal bool DetectType(Proxy proxyConfig)
    {
        if (proxyConfig == null)
            return false;

        _proxyConfig = proxyConfig;
        _isShareConfig = false;

        //確認を開始する
        if (!_connector.StartDetect(proxyConfig))
        {
            return false;
        }

        //1秒以内に終わらなければ、フォームを出現させて、完了を待つ
        if (!_connector.Wait(1000))
        {
            MainProxy();
        }
        //失敗した場合も、フォームを出現させて、結果を見せる
        else if (_connector.LastResult != ProxyChecker.Result.Success)
        {
            MainProxy();
        }

        return _connector.LastResult == ProxyChecker.Result.Success;
    }

    void SetState()
    {
        _progressBar.Style = ProgressBarStyle.Marquee;
        // The value is set anyway; Marquee ignores it, but Blocks later uses it.
        _progressBar.Value = 1;
        _reloadButton.Visible = true;
        _closeButton.Visible = false;

        //ログ リストをクリア
        _logDataGridView.Rows.Clear();

        //確認を開始する。コールバック関数で、結果を反映する
        if (_isShareConfig)
        {
            _connector.StartTest(_proxyConfig, _userNameTextBox.Text);
        }
        else
        {
            // The return value is not checked here, unlike in DetectType.
            _connector.StartDetect(_proxyConfig);
        }
    }

    void CanceledResource()
    {
        _connector.AsyncAbort();
        // Only a cancellation that actually happened is logged, and only then is the tester
        // rebuilt; if it already finished, nothing changes.
        if (_connector.LastResult != ProxyChecker.Result.Abort)
            return;

        ProxyCalled(
            ProxyChecker.ResultLevel.Error,
            _computer.GetString(StringTable.Get(1034138469), "親フォームを作り直しているため、プロキシサーバーへの接続が中止されました。"),
            null);

        //確認処理の作り直し
        InitializeConnector();
    }

    /// <summary>
    /// プロキシサーバーへの接続状態が更新された時に、反映する。
    /// </summary>
    void ConnectedProxy(
        ProxyChecker.Status result,
        string proxyMessage)
    {
        // Any kind other than ConnectToProxy closes the previous row by writing its result. A cancel
        // that comes before the first status has no row to close.
        if (result != ProxyChecker.Status.ConnectToProxy && _logDataGridView.RowCount > 0)
        {
            //直前の行に結果を書き込む
            DataGridViewCell messageCell = _logDataGridView[_sizeColumn.Index, _logDataGridView.RowCount - 1];
            DataGridViewCell resultCell = _logDataGridView[_resultColumn.Index, _logDataGridView.RowCount - 1];
            if (result != ProxyChecker.Status.Failure)
            {
                resultCell.Value = Properties.Resources.apply_vista_32x32;
                messageCell.Value = _computer.GetString(StringTable.Get(1034138507));
            }
            else
            {
                resultCell.Value = Properties.Resources.stop_vista_32x32;
                messageCell.Value = _computer.GetString(StringTable.Get(1034138553));
            }
        }

        _cancelButton.Text = proxyMessage;
        _logDataGridView.Rows.Add(Properties.Resources.empty, proxyMessage);
    }

    /// <summary>
    /// 確認の完了状態が更新された時に、反映する。<br />
    /// </summary>
    void ProxyCalled(
        ProxyChecker.ResultLevel result,
        string proxyMessage,
        string exMessage)
    {
        if (result == ProxyChecker.ResultLevel.Success)
        {
            ConnectedProxy(ProxyChecker.Status.Success, proxyMessage);
        }
        else
        {
            if (!String.IsNullOrEmpty(exMessage))
                ConnectedProxy(ProxyChecker.Status.Failure, exMessage);
            ConnectedProxy(ProxyChecker.Status.Failure, proxyMessage);
        }

        _progressBar.Style = ProgressBarStyle.Blocks;
        _progressBar.Value = _progressBar.Maximum;
        _closeButton.Visible = true;
        _reloadButton.Visible = false;

        //ログインの確認のみで、成功した場合は閉じる
        if (!_isShareConfig && result == ProxyChecker.ResultLevel.Success)
        {
            // Login-only checks close by themselves on success; failures stay open so the log can
            // be read.
            Close();
        }
    }

    /// <summary>
    /// ログ リストへの行追加操作が行われた時に、
    /// ログ リストの最終行へ自動的にスクロールしまいます。<br />
    /// 最終行に移動しない場合であっても、ログ リストの編集操作が止まることは無いが、<br />
    /// カレントセルを領域外に置け、スムーズな追加操作が行いにくい。
    /// </summary>
    /// <param name="sender">行追加操作が行われたログ リスト。</param>
    /// <param name="e">なし。</param>
    void LogChanged(object sender, DataGridViewRowsAddedEventArgs e)
    {
        // Moving the current cell to the new row scrolls the grid so the newest line stays in
        // view.
        _logDataGridView.CurrentCell = _logDataGridView[0, e.RowIndex];
    }

    /// <summary>
    /// ログ詳細ボタンがクリックされた時に、ログ リストの領域を表示します。
    /// </summary>
    /// <param name="sender">クリックされたログ詳細ボタン。</param>
    /// <param name="e">なし。</param>
    void DetailButtonClicked(object sender, EventArgs e)
    {
        // The height cap set by HideDetail is removed so the form can grow by the height of the
        // log panel.
        MaximumSize = default(Size);
        if (_logDockPanel.Height < 50)
        {
            // The panel may have been collapsed to a small size; 50 is the least height at which
            // the log is shown.
            _logDockPanel.Height = 50;
        }
        Height += _logDockPanel.Height;
        _logDockPanel.Visible = true;
        _hideButton.Visible = true;
        _detailButton.Visible = false;
        _hideButton.Focus();
    }

    /// <summary>
    /// 詳細を隠すボタンがクリックされた時に、ログ リストの領域を隠します。
    /// </summary>
    /// <param name="sender">クリックされた詳細を隠すボタン。</param>
    /// <param name="e">なし。</param>
    void HideButtonClicked(object sender, EventArgs e)
    {
        HideDetail();
    }

    /// <summary>
    /// ログ リストの領域を隠し、高さを固定します。
    /// </summary>
    void HideDetail()
    {
        WindowState = FormWindowState.Normal;
        _logDockPanel.Visible = false;
        // The maximum height is locked to the minimum so the form can only be resized sideways
        // while the log is hidden.
        Height = MinimumSize.Height;
        MaximumSize = new Size(Screen.GetWorkingArea(this).Width, Height);
        _hideButton.Visible = false;
        _detailButton.Visible = true;
        _detailButton.Focus();
    }

    /// <summary>
    /// 中止ボタンがクリックされた時に、接続の確認を中止します。
    /// </summary>
    /// <param name="sender">中止ボタン。</param>
    /// <param name="e">なし。</param>
    void ReloadButtonClicked(object sender, EventArgs e)
    {
        CanceledResource();
    }

    /// <summary>
    /// このフォームが閉じられる時などに、確認を中断する。
    /// </summary>
    /// <param name="sender">使用していない。</param>
    /// <param name="e">タイプ 引数。</param>
    void FormClosed(object sender, FormClosingEventArgs e)
    {
        // Closing cancels any check still running, so no callback arrives after the form is gone.
        CanceledResource();
    }

    /// <summary>
    /// アンマネージド リソースをアンロードし、<br />
    /// オプションでマネージド リソースを解放します。
    /// </summary>
    /// <param name="disposing"><see langword="true"/> の場合、マネージドおよびアンマネージド リソースの両方を解放<br />
    /// <see langword="false"/> の場合、アンマネージド リソースだけを解放。</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region コンポーネント デザイナで生成されたコード
    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を<br />
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
        this._userNameTextBox = new System.Windows.Forms.TextBox();
        this._upperPanel = new System.Windows.Forms.Panel();
        this._lowerPanel = new System.Windows.Forms.Panel();
        this._hideButton = new System.Windows.Forms.Button();
        this._reloadButton = new System.Windows.Forms.Button();
        this._cancelButton = new System.Windows.Forms.Label();
        this._progressBar = new System.Windows.Forms.ProgressBar();
        this._closeButton = new System.Windows.Forms.Button();
        this._detailButton = new System.Windows.Forms.Button();
        this._logDockPanel = new System.Windows.Forms.Panel();
        this._contextMenuBase = new System.Windows.Forms.ContextMenuStrip(this.components);
        this._copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this._buttonDockPanel = new System.Windows.Forms.Panel();
        this._detailOkButton = new System.Windows.Forms.Button();
        this._logDataGridView = new BeltaTroGrid();
        this._resultColumn = new System.Windows.Forms.DataGridViewImageColumn();
        this._messageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this._sizeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this._logBaseConfigDock = new GroupBox();
        this._neighborhoodConfig = new GroupBox();
        this._adapterConfig = new GroupBox();
        this._computer = new LangProvider(this.components);
        this._upperPanel.SuspendLayout();
        this._lowerPanel.SuspendLayout();
        this._logDockPanel.SuspendLayout();
        this._contextMenuBase.SuspendLayout();
        this._buttonDockPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._logDataGridView)).BeginInit();
        this.SuspendLayout();
        // 
        // _userNameTextBox
        // 
        this._userNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this._computer.SetLangKey(this._userNameTextBox, "");
        this._userNameTextBox.Location = new System.Drawing.Point(24, 35);
        this._userNameTextBox.Name = "_userNameTextBox";
        this._userNameTextBox.Size = new System.Drawing.Size(362, 20);
        this._userNameTextBox.TabIndex = 1;
        // 
        // _upperPanel
        // 
        this._upperPanel.Controls.Add(this._neighborhoodConfig);
        this._upperPanel.Controls.Add(this._userNameTextBox);
        this._upperPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this._upperPanel.Location = new System.Drawing.Point(0, 0);
        this._upperPanel.Name = "_upperPanel";
        this._upperPanel.Size = new System.Drawing.Size(398, 58);
        this._upperPanel.TabIndex = 0;
        // 
        // _lowerPanel
        // 
        this._lowerPanel.Controls.Add(this._hideButton);
        this._lowerPanel.Controls.Add(this._reloadButton);
        this._lowerPanel.Controls.Add(this._cancelButton);
        this._lowerPanel.Controls.Add(this._progressBar);
        this._lowerPanel.Controls.Add(this._closeButton);
        this._lowerPanel.Controls.Add(this._detailButton);
        this._lowerPanel.Controls.Add(this._logBaseConfigDock);
        this._lowerPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this._lowerPanel.Location = new System.Drawing.Point(0, 58);
        this._lowerPanel.Name = "_lowerPanel";
        this._lowerPanel.Size = new System.Drawing.Size(398, 88);
        this._lowerPanel.TabIndex = 1;
        // 
        // _hideButton
        // 
        this._hideButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this._hideButton.AutoSize = true;
        this._computer.SetLangKey(this._hideButton, "_hideButton");
        this._hideButton.Location = new System.Drawing.Point(311, 62);
        this._hideButton.Name = "_hideButton";
        this._hideButton.Size = new System.Drawing.Size(75, 23);
        this._hideButton.TabIndex = 17;
        this._hideButton.Text = "<<後で応答";
        this._hideButton.UseVisualStyleBackColor = true;
        this._hideButton.Visible = false;
        this._hideButton.Click += new System.EventHandler(this.HideButtonClicked);
        // 
        // _detailButton
        // 
        this._detailButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this._computer.SetLangKey(this._detailButton, "_detailButton");
        this._detailButton.Location = new System.Drawing.Point(311, 62);
        this._detailButton.Name = "_detailButton";
        this._detailButton.Size = new System.Drawing.Size(75, 23);
        this._detailButton.TabIndex = 12;
        this._detailButton.Text = "詳細 >>";
        this._detailButton.UseVisualStyleBackColor = true;
        this._detailButton.Click += new System.EventHandler(this.DetailButtonClicked);
        // 
        // _cancelButton
        // 
        this._cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this._cancelButton.AutoEllipsis = true;
        this._computer.SetLangKey(this._cancelButton, "_cancelButton");
        this._cancelButton.Location = new System.Drawing.Point(21, 38);
        this._cancelButton.Name = "_cancelButton";
        this._cancelButton.Size = new System.Drawing.Size(284, 14);
        this._cancelButton.TabIndex = 15;
        this._cancelButton.Text = "さらに時間がかかっていますがお待ちください。";
        // 
        // _progressBar
        // 
        this._progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this._progressBar.Location = new System.Drawing.Point(24, 66);
        this._progressBar.Name = "_progressBar";
        this._progressBar.Size = new System.Drawing.Size(281, 15);
        this._progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
        this._progressBar.TabIndex = 14;
        // 
        // _reloadButton
        // 
        this._reloadButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this._computer.SetLangKey(this._reloadButton, "_reloadButton");
        this._reloadButton.Location = new System.Drawing.Point(311, 33);
        this._reloadButton.Name = "_reloadButton";
        this._reloadButton.Size = new System.Drawing.Size(75, 23);
        this._reloadButton.TabIndex = 16;
        this._reloadButton.Text = "再接続";
        this._reloadButton.UseVisualStyleBackColor = true;
        this._reloadButton.Click += new System.EventHandler(this.ReloadButtonClicked);
        // 
        // _closeButton
        // 
        this._closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this._closeButton.AutoSize = true;
        this._computer.SetLangKey(this._closeButton, "_closeButton");
        this._closeButton.Location = new System.Drawing.Point(311, 33);
        this._closeButton.Name = "_closeButton";
        this._closeButton.Size = new System.Drawing.Size(75, 23);
        this._closeButton.TabIndex = 13;
        this._closeButton.Text = "OK";
        this._closeButton.UseVisualStyleBackColor = true;
        this._closeButton.Click += new System.EventHandler(delegate(object o, EventArgs r)
            {
                if (_isShareConfig)
                {
                    Globals.Settings.TestWebSite = _userNameTextBox.Text;
                }
                SetState();
            });
        // 
        // _logBaseConfigDock
        // 
        this._logBaseConfigDock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this._logBaseConfigDock.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this._computer.SetLangKey(this._logBaseConfigDock, "");
        this._logBaseConfigDock.Location = new System.Drawing.Point(12, 11);
        this._logBaseConfigDock.Name = "_logBaseConfigDock";
        this._logBaseConfigDock.Size = new System.Drawing.Size(374, 16);
        this._logBaseConfigDock.TabIndex = 11;
        this._logBaseConfigDock.Text = StringTable.Get(1034141060);
        // 
        // _logDockPanel
        // 
        this._logDockPanel.Controls.Add(this._logDataGridView);
        this._logDockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this._logDockPanel.Location = new System.Drawing.Point(0, 146);
        this._logDockPanel.Name = "_logDockPanel";
        this._logDockPanel.Size = new System.Drawing.Size(398, 90);
        this._logDockPanel.TabIndex = 14;
        this._logDockPanel.Visible = false;
        // 
        // _contextMenuBase
        // 
        this._contextMenuBase.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this._copyToolStripMenuItem});
        this._contextMenuBase.Name = "_contextMenuBase";
        this._contextMenuBase.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        this._contextMenuBase.ShowImageMargin = false;
        this._contextMenuBase.Size = new System.Drawing.Size(125, 26);
        // 
        // _copyToolStripMenuItem
        // 
        this._computer.SetLangKey(this._copyToolStripMenuItem, "Copy");
        this._computer.SetLangKeyHint(this._copyToolStripMenuItem, StringTable.Get(1034140833));
        this._copyToolStripMenuItem.Name = "_copyToolStripMenuItem";
        this._copyToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl + C";
        this._copyToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
        this._copyToolStripMenuItem.Text = "Copy";
        this._copyToolStripMenuItem.Click += new System.EventHandler(delegate(object s, EventArgs f)
            {
                if (_logDataGridView.SelectedRows.Count <= 0)
                {
                    return;
                }
                Clipboard.SetDataObject(_logDataGridView.GetClipboardContent());
            });
        // 
        // _buttonDockPanel
        // 
        this._buttonDockPanel.Controls.Add(this._detailOkButton);
        this._buttonDockPanel.Controls.Add(this._adapterConfig);
        this._buttonDockPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this._buttonDockPanel.Location = new System.Drawing.Point(0, 236);
        this._buttonDockPanel.Name = "_buttonDockPanel";
        this._buttonDockPanel.Size = new System.Drawing.Size(398, 53);
        this._buttonDockPanel.TabIndex = 2;
        // 
        // _detailOkButton
        // 
        this._detailOkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this._detailOkButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this._computer.SetLangKey(this._detailOkButton, "OK");
        this._detailOkButton.Location = new System.Drawing.Point(311, 21);
        this._detailOkButton.Name = "_detailOkButton";
        this._detailOkButton.Size = new System.Drawing.Size(75, 23);
        this._detailOkButton.TabIndex = 8;
        this._detailOkButton.Text = "OK";
        this._detailOkButton.UseVisualStyleBackColor = true;
        // 
        // _logDataGridView
        // 
        this._logDataGridView.AllowUserToAddRows = false;
        this._logDataGridView.AllowUserToDeleteRows = false;
        this._logDataGridView.AllowUserToResizeColumns = false;
        this._logDataGridView.AllowUserToResizeRows = false;
        dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
        this._logDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
        this._logDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this._logDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
        this._logDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this._logDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
        this._logDataGridView.ColumnHeadersVisible = false;
        this._logDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this._resultColumn,
        this._messageColumn,
        this._sizeColumn});
        this._logDataGridView.ContextMenuStrip = this._contextMenuBase;
        this._logDataGridView.DropSelectionOnRowsMiss = false;
        this._logDataGridView.GridColor = System.Drawing.SystemColors.Window;
        this._computer.SetLangKey(this._logDataGridView, "_logDataGridView");
        this._logDataGridView.Location = new System.Drawing.Point(24, 4);
        this._logDataGridView.Name = "_logDataGridView";
        this._logDataGridView.ReadOnly = true;
        this._logDataGridView.RowHeadersVisible = false;
        this._logDataGridView.RowTemplate.Height = 20;
        this._logDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this._logDataGridView.Size = new System.Drawing.Size(362, 86);
        this._logDataGridView.TabIndex = 12;
        this._logDataGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.LogChanged);
        // 
        // _neighborhoodConfig
        // 
        this._neighborhoodConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this._neighborhoodConfig.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this._computer.SetLangKey(this._neighborhoodConfig, "");
        this._neighborhoodConfig.Location = new System.Drawing.Point(12, 12);
        this._neighborhoodConfig.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
        this._neighborhoodConfig.Name = "_neighborhoodConfig";
        this._neighborhoodConfig.Size = new System.Drawing.Size(374, 16);
        this._neighborhoodConfig.TabIndex = 4;
        this._neighborhoodConfig.Text = "アカウントとパスワードを入力して、認証を行います";
        // 
        // _resultColumn
        // 
        this._resultColumn.HeaderText = "";
        this._resultColumn.Name = "_resultColumn";
        this._resultColumn.ReadOnly = true;
        this._resultColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this._resultColumn.Width = 24;
        // 
        // _messageColumn
        // 
        this._messageColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this._messageColumn.HeaderText = "取得結果";
        this._messageColumn.Name = "_messageColumn";
        this._messageColumn.ReadOnly = true;
        // 
        // _sizeColumn
        // 
        this._sizeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
        this._sizeColumn.HeaderText = "送信サイズ";
        this._sizeColumn.Name = "_sizeColumn";
        this._sizeColumn.ReadOnly = true;
        this._sizeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this._sizeColumn.Width = 5;
        // 
        // _adapterConfig
        // 
        this._adapterConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this._adapterConfig.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this._computer.SetLangKey(this._adapterConfig, "");
        this._adapterConfig.Location = new System.Drawing.Point(-2, 0);
        this._adapterConfig.Name = "_adapterConfig";
        this._adapterConfig.Size = new System.Drawing.Size(401, 15);
        this._adapterConfig.TabIndex = 7;
        // 
        // _computer
        // 
        this._computer.MainControl = this;
        this._computer.Tables = new string[] {
        string.Empty,
        StringTable.Get(1034126914)};
        // 
        // TestProxyDialog
        // 
        this.AcceptButton = this._closeButton;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSize = true;
        this.CancelButton = this._detailOkButton;
        this.ClientSize = new System.Drawing.Size(398, 289);
        this.Controls.Add(this._logDockPanel);
        this.Controls.Add(this._lowerPanel);
        this.Controls.Add(this._upperPanel);
        this.Controls.Add(this._buttonDockPanel);
        this._computer.SetLangKey(this, "DistributedAssistant");
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(300, 233);
        this.Name = "DistributedAssistant";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "認証しています";
        this.Load += new System.EventHandler(delegate(object sender, EventArgs e)
        {
            if (!_isShareConfig)
            {
                _upperPanel.Visible = false;
                MinimumSize = new Size(MinimumSize.Width, MinimumSize.Height - _upperPanel.Height);
                Text = _computer.GetString("ConnectingProxy", this.Text);
            }
            HideDetail();
        });
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormClosed);
        this._upperPanel.ResumeLayout(false);
        this._upperPanel.PerformLayout();
        this._lowerPanel.ResumeLayout(false);
        this._lowerPanel.PerformLayout();
        this._logDockPanel.ResumeLayout(false);
        this._contextMenuBase.ResumeLayout(false);
        this._buttonDockPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this._logDataGridView)).EndInit();
        this.ResumeLayout(false);

    }

    #endregion
}
}
