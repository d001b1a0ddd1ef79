/*
 * A Windows Forms combo box that draws its own items and lists proxy entries from AppRuntime
 * between fixed items, keeping the last accepted item in _currentSelection. RebuildItems fills the
 * list and resets that cache. A mouse commit, the Enter key and the Select methods all end in
 * SelectedItemIndexChagend, which accepts the item, reverts away from Header items, or for a
 * Settings item opens the edit dialog and rebuilds. Arrow keys only move the shown item and skip
 * Header items, and OnLeave puts the cached item back, so leaving keeps the last accepted choice.
 * OnDrawItem lays out each item by its kind.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// Proxy Server の選択に使用するコンボボックスです。<br />
/// 特殊なドローイング処理は、このコンポーネント内にて実装しています。
/// </summary>
sealed class LookupComboBox : ComboBox
{
    /// <summary>
    /// 選択状態をフォーカスを失っても維持するための変数<br />
    /// 用途 : ドロップダウンの外をクリックして抜けても、<br />
    ///        キャンセルと区別する
    /// </summary>
    Token _currentSelection;

    /// <summary>
    /// Dispose releases this only when it is not null.
    /// </summary>
    System.ComponentModel.IContainer components;

    /// <summary>
    /// 新たに LookupComboBox のインスタンスを初期化します。
    /// </summary>
    public LookupComboBox()
    {
        InitializeComponent();
    }

    /// <summary>
    /// デザイナが使用する、LookupComboBox の新しいインスタンスを初期化します。
    /// </summary>
    /// <param name="container">LookupComboBox クラスを含む IContainer を指定します。</param>
    public LookupComboBox(IContainer container)
    {
        // Adding itself to the container lets the container dispose this control along with its
        // other components.
        container.Add(this);
        InitializeComponent();
    }

    /// <summary>
    /// 選択した項目を返します。
    /// </summary>
    /// <returns>
    ///     選択した項目。<br />
    ///     もし選択した項目がない場合は、null 値。
    /// </returns>
    public Token GetSelectedItem()
    {
        // The 'as' cast gives null both when nothing is selected and when the selected object is
        // not a Token.
        return base.SelectedItem as Token;
    }

    /// <summary>
    /// 指定したオブジェクトを、選択した項目に設定します。
    /// </summary>
    /// <param name="item">選択させたい項目。</param>
    void SetSelectedItem(Token item)
    {
        base.SelectedItem = item;
    }

    /// <summary>
    /// 選択された先頭からのインデックス番号を返します。
    /// </summary>
    /// <returns>選択された先頭からのインデックス番号。</returns>
    public int GetSelectedIndex()
    {
        return base.SelectedIndex;
    }

    /// <summary>
    /// 指定したインデックス番号を、選択した項目に設定します。
    /// </summary>
    /// <param name="index">選択させたい項目の先頭からのインデックス番号。</param>
    void SetSelectedIndex(int index)
    {
        base.SelectedIndex = index;
    }

    /// <summary>
    /// 現在選択されている ProxyEntry を返します。
    /// </summary>
    /// <returns>現在選択されている ProxyEntry。</returns>
    public ProxyEntry GetSelectedAccount()
    {
        Token selectedItem = GetSelectedItem();
        if (selectedItem == null)
        {
            return null;
        }

        return selectedItem.GetNode();
    }

    /// <summary>
    /// 指定された ProxyEntry を、選択された項目とします。
    /// </summary>
    /// <param name="proxyConfig">選択された項目とする ProxyEntry。</param>
    public void SelectAccount(ProxyEntry proxyConfig)
    {
        // Assigning SelectedItem from code does not raise SelectionChangeCommitted, so the handler
        // is called explicitly after the loop. If no Entry token holds this entry, the previous
        // selection stays and is run through the handler again.
        foreach (Token item in Items)
        {
            if (item.GetKind() == ItemKind.Entry
                && item.GetNode() == proxyConfig)
            {
                SelectedItem = item;
                break;
            }
        }
        SelectedItemIndexChagend();
    }

    /// <summary>
    /// 現在選択されている項目の種別を返します。
    /// </summary>
    /// <returns>現在選択されている項目の種別。</returns>
    public ItemKind GetSelectedKind()
    {
        // This dereferences the selected item, so callers must first make sure an item is
        // selected, as RebuildItems does by checking the index.
        return GetSelectedItem().GetKind();
    }

    /// <summary>
    /// 指定した種別の項目が見つかった最初のインデックス番号を返します。
    /// </summary>
    /// <param name="itemType">検索したい種別。</param>
    /// <returns>
    ///     指定した種別の項目が見つかった最初のインデックス番号。<br />
    ///     もし見つからない場合は、-1。
    /// </returns>
    int IndexOfItemType(ItemKind itemType)
    {
        // This is a linear scan that returns the first match, so with several items of one kind
        // only the topmost one is ever selected.
        for (int i = 0; i < Items.Count; i++)
        {
            Token item = Items[i] as Token;
            if (item != null && item.GetKind() == itemType)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// 指定した種別の項目を現在選択されている項目とします。
    /// </summary>
    /// <param name="itemType">現在選択されている項目とする項目の種別。</param>
    void SelectItemType(ItemKind itemType)
    {
        // When the kind is missing the index is -1, which clears the selection, and the handler
        // that follows then does nothing.
        SetSelectedIndex(IndexOfItemType(itemType));
        SelectedItemIndexChagend();
    }

    /// <summary>
    /// 現在のプロキシを表示する項目を選択状態にします。
    /// </summary>
    public void SelectPlaceholderItem()
    {
        SelectItemType(ItemKind.Placeholder);
    }

    /// <summary>
    /// 「プロキシ無し」の項目を選択状態にします。
    /// </summary>
    public void SelectNoneItem()
    {
        SelectItemType(ItemKind.None);
    }

    /// <summary>
    /// 「すべて」の項目を選択状態にします。
    /// </summary>
    public void SelectAllItem()
    {
        SelectItemType(ItemKind.All);
    }

    /// <summary>
    /// 項目を作り直し、選択されていた ProxyEntry の項目を、現在選択されている項目とします。
    /// </summary>
    public void RebuildItems()
    {
        // A selected Entry is remembered by its ProxyEntry and its index is set to -1, because
        // entries can shift position in the rebuilt list. A non-Entry selection keeps its raw
        // index instead.
        int index = GetSelectedIndex();
        ProxyEntry item = null;
        if (index >= 0 && GetSelectedKind() == ItemKind.Entry)
        {
            item = GetSelectedAccount();
            index = -1;
        }

        // Four fixed items come before the entries and one comes after. So with entries A, B and C
        // and B selected, A lands at 4, B at 5 and C at 6, and index becomes 5.
        Items.Clear();
        Items.Add(Token.CreateCall(AppRuntime.GetString(StringTable.Get(1034133706), StringTable.Get(1034133758)), AppRuntime.GetActiveProfile()));
        Items.Add(Token.CreateLiteral(AppRuntime.GetString(StringTable.Get(1034133780))));
        Items.Add(Token.CreateName(AppRuntime.GetString(StringTable.Get(1034138962))));
        Items.Add(Token.CreateDefault());
        foreach (ProxyEntry i in AppRuntime.GetEntryList())
        {
            if (i == item)
            {
                // Items.Count read before the Add is exactly the index the new token receives.
                index = Items.Count;
            }
            Items.Add(Token.CreateNode(i));
        }
        Items.Add(Token.CreateSymbol(AppRuntime.GetString(StringTable.Get(1034133761), StringTable.Get(1034133808))));

        // If the remembered entry is gone, index is still -1 here, so the first item is selected
        // instead.
        if (index < 0)
        {
            index = 0;
        }
        SetSelectedIndex(index);
        // The cache is reset to the rebuilt selection, so later reverts and OnLeave return to an
        // item that exists in the new list.
        _currentSelection = GetSelectedItem();
    }

    /// <summary>
    /// プロキシ設定の編集ウィンドウを開き、追加されたプロキシを登録します。
    /// </summary> 
    /// <returns>登録されたプロキシ。キャンセルされた場合は null。</returns>
    static ProxyEntry ControlPanelProxySettings()
    {
        // EditProxy returns null on cancel. The object returned by RegisterProfile, not the edited
        // one, is passed back, because the caller looks for it by reference among the rebuilt
        // items.
        ProxyEntry proxyConfig = ProxyEditForm.EditProxy();
        if (proxyConfig != null)
        {
            proxyConfig = AppRuntime.RegisterProfile(proxyConfig);
            AppRuntime.GetServiceHost().Save();
            return proxyConfig;
        }
        return null;
    }

    /// <summary>
    /// 選択された項目が変更された時に処理を行います。
    /// </summary>
    void SelectedItemIndexChagend()
    {
        // This is null after the selection is cleared, for example when SelectItemType finds no
        // item of the requested kind.
        Token item = GetSelectedItem();
        if (item == null)
        {
            return;
        }
        if (item.GetKind() == ItemKind.Settings)
        {
            //プロキシサーバーの設定変更
            SetSelectedItem(_currentSelection);
            ProxyEntry changed = ControlPanelProxySettings();
            if (changed != null)
            {
                // The list is rebuilt so the newly registered entry appears. It is then selected
                // and cached, and if it cannot be found the selection stays as RebuildItems left
                // it.
                RebuildItems();
                foreach (Token i in Items)
                {
                    if (i.GetKind() == ItemKind.Entry && i.GetNode() == changed)
                    {
                        SetSelectedItem(_currentSelection = i);
                        return;
                    }
                }
            }
        }
        else
        {
            //ヘッダーは選択させない
            if (item.GetKind() == ItemKind.Header)
            {
                // Header items are never accepted. The previous item is put back and the cache is
                // left as it was.
                SetSelectedItem(_currentSelection);
                return;
            }
            _currentSelection = item;
        }
    }

    /// <summary>
    /// ドロップダウンリストの選択項目によって、選択されたかどうかを、<br />
    /// 決めます。<br />
    /// ドロップダウンリストの外をクリックして抜けても選択状態にさせるために、<br />
    /// 必要な処理といえる。
    /// </summary>
    /// <param name="e">使用していない。</param>
    protected override void OnSelectionChangeCommitted(EventArgs e)
    {
        // The handler runs before base raises the event, so subscribers already see the corrected
        // selection after a Header or Settings revert.
        SelectedItemIndexChagend();
        base.OnSelectionChangeCommitted(e);
    }

    /// <summary>
    /// キーによる選択を行います。
    /// </summary>
    /// <param name="e">使用したキー。</param>
    protected override void OnKeyDown(KeyEventArgs e)
    {
        // Base runs first, so handlers that set Handled take precedence over the navigation below.
        base.OnKeyDown(e);

        //すでに反応済み
        if (e.Handled)
        {
            return;
        }

        //Alt + Down / Up の時は、
        if (e.Alt)
        {
            //ドロップダウンを消す。
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                if (DroppedDown)
                {
                    // The index is read before the list closes and applied again afterwards, so
                    // closing with Alt+Up or Alt+Down leaves the same item selected.
                    e.Handled = true;
                    int index = GetSelectedIndex();
                    DroppedDown = false;
                    SetSelectedIndex(index);
                }
            }
            return;
        }

        //ドロップダウンが出て無いのに押されたら、ドロップダウンを空ける
        if (e.KeyCode == Keys.Down && !DroppedDown)
        {
            // The first Down press on a closed list only opens it and does not move the selection.
            DroppedDown = true;
            e.Handled = true;
            return;
        }

        //下と右の場合
        if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Right)
        {
            e.Handled = true;
            // Setting Handled stops the combo box's own step, so only this code moves the
            // selection. For example, from index 3 with a Header at 4, index 5 is selected, and at
            // the last item nothing changes. These moves do not update _currentSelection.
            int next = GetSelectedIndex() + 1;
            if (next < Items.Count)
            {
                Token item = Items[next] as Token;
                //ヘッダーなら2つ下に行く
                if (item.GetKind() == ItemKind.Header)
                {
                    next += 1;
                    if (next < Items.Count)
                    {
                        SetSelectedIndex(next);
                    }
                }
                else
                {
                    SetSelectedIndex(next);
                }
            }
        }
        //上と左の場合
        if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Left)
        {
            e.Handled = true;
            // This mirrors the Down and Right case: a Header just above is skipped by two, and
            // nothing happens at index 0 or when the skip would go below 0.
            int prev = GetSelectedIndex() - 1;
            if (prev >= 0)
            {
                Token item = Items[prev] as Token;
                //ヘッダーなら2つ上に行く
                if (item.GetKind() == ItemKind.Header)
                {
                    prev -= 1;
                    if (prev >= 0)
                    {
                        SetSelectedIndex(prev);
                    }
                }
                else
                {
                    SetSelectedIndex(prev);
                }
            }
        }

        //最後にEnter。ただし、ドロップダウンが出て無い時に限る
        if (e.KeyCode == Keys.Return && !DroppedDown)
        {
            // Enter on a closed list accepts the shown item through the handler. Moving focus to
            // the parent then triggers OnLeave, which restores that freshly cached item.
            SelectedItemIndexChagend();
            Parent.Focus();
        }
    }

    /// <summary>
    /// ドロップダウンがフォーカスを失った時に、<br />
    /// ドロップダウンの外をクリックしても実際には選択されていない。<br />
    /// そのため、メンバ キャッシュを使用して、ドロップダウンの外をクリックされても<br />
    /// 選択を許可する。
    /// </summary>
    /// <param name="e">使用していない。</param>
    protected override void OnLeave(EventArgs e)
    {
        // Arrow-key moves that were never committed are undone here, and a commit from a click
        // outside the list remains selected.
        SelectedItem = _currentSelection;
        base.OnLeave(e);
    }

    /// <summary>
    /// 特殊なドローイングを行います。
    /// </summary>
    /// <param name="e"></param>
    protected override void OnDrawItem(DrawItemEventArgs e)
    {
        //Index が -1 の場合は、ドロップダウンの下地のみ
        if (e.Index < 0)
        {
            // Index -1 means only the background of the edit area is being drawn, so nothing is
            // painted here.
            return;
        }

        //項目を取得
        Token item = Items[e.Index] as Token;
        if (item == null)
        {
            return;
        }

        //ハイフンを引く
        if (item.GetKind() == ItemKind.Header)
        {
            //Edit として描かれている時は何もしない
            if ((e.State & DrawItemState.ComboBoxEdit) != DrawItemState.ComboBoxEdit)
            {
                //2点の間を線で描画
                int y = e.Bounds.Top + e.Bounds.Size.Height / 2;
                // Header items are drawn as a gray line across the middle of their row, and only
                // inside the open list.
                e.Graphics.DrawLine(new Pen(Color.Gray), e.Bounds.Left, y, e.Bounds.Right, y);
            }
            return;
        }

        //背景を描画
        e.DrawBackground();

        //描かれる文字
        string text = item.GetText();

        //トップに合わせて始点とする
        PointF point = e.Bounds.Location;

        //左勢揃え
        if (item.GetKind() == ItemKind.Entry)
        {
            //項目名を変更
            text = item.GetNode().Name;

            //右に詰める。 ただし、項目名が表示できる程度のスペースが、残っているときに限る
            SizeF textArea = e.Graphics.MeasureString(text, e.Font);
            // The entry's name is drawn on the left and its Address field on the right.
            string noText = item.GetNode().GetField(ProxyEntry.AccountField.Address);
            SizeF noArea = e.Graphics.MeasureString(noText, e.Font);
            // The address is drawn only if the name and address together fit. For example, in a
            // 200-wide row a 120-wide name and a 90-wide address need 210, so the address is left
            // out. When the name is blank, the address is always drawn.
            if (textArea.Width + noArea.Width <= e.Bounds.Width || text.Trim() == String.Empty)
            {
                e.Graphics.DrawString(noText, e.Font, new SolidBrush(e.ForeColor),
                    e.Bounds.Right - noArea.Width, e.Bounds.Top);
            }
        }

        //センタリング
        else if (item.GetKind() == ItemKind.Settings)
        {
            SizeF textArea = e.Graphics.MeasureString(text, e.Font);
            // Half the row width is an integer division before the half text width is subtracted.
            // For example, a 200-wide row and 80-wide text start the text at X plus 60.
            point.X = point.X + (e.Bounds.Width / 2 - textArea.Width / 2);
        }

        //右に寄せる
        else if (item.GetKind() == ItemKind.Placeholder)
        {
            //値を挿入する
            text = String.Format(text, (item.GetNode() != null) ? item.GetNode().GetField(ProxyEntry.AccountField.Name) : AppRuntime.GetString(StringTable.Get(1034133780)));

            //右に詰める。 ただし、項目名が表示できる程度のスペースが、残っているときに限る
            SizeF textArea = e.Graphics.MeasureString(text, e.Font);
            // The item text is a format string whose placeholder is filled with the node's Name
            // field, or with a table string when there is no node. The Address field is added on
            // the right only in the open list, never in the edit area.
            if (item.GetNode() != null && (e.State & DrawItemState.ComboBoxEdit) != DrawItemState.ComboBoxEdit)
            {
                string setName = item.GetNode().GetField(ProxyEntry.AccountField.Address);
                SizeF setArea = e.Graphics.MeasureString(setName, e.Font);
                // As for entries, the address is drawn only if it fits beside the formatted text.
                // Here there is no exception for blank text.
                if (textArea.Width + setArea.Width <= e.Bounds.Width)
                {
                    e.Graphics.DrawString(setName, e.Font, new SolidBrush(e.ForeColor),
                        e.Bounds.Right - setArea.Width, e.Bounds.Top);
                }
            }
        }

        //項目名を描画
        e.Graphics.DrawString(text, e.Font, new SolidBrush(e.ForeColor), point);
    }

    /// <summary>
    /// 指定されて、Disposeが呼出された場合は、<br />
    /// 使用しているリソースを解放します。
    /// </summary>
    /// <param name="disposing">デストラクタから呼び出された場合はfalseです。</param>
    protected override void Dispose(bool disposing)
    {
        // The container is released only on an explicit Dispose call, not from the finalizer path.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region コンポーネント デザイナで生成されたコード

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。<br />
    /// このメソッドの内容をコード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        this.SuspendLayout();

        //必要な設定
        DrawMode = DrawMode.OwnerDrawVariable;	//可変の高さ
        DropDownHeight = 200;
        DropDownStyle = ComboBoxStyle.DropDownList;	//ドロップダウンスタイルは、固定する
        IntegralHeight = false;					//可変の高さ

        this.ResumeLayout(false);
    }

    #endregion
}
