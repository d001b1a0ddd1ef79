/*
 * Shows a live, filterable grid of the connection log that the launcher's core keeps. On load and
 * on each timer tick, new log entries are pulled in id order and appended to allConnections.
 * Records that are still Active are queried again one at a time, so their status and byte counts
 * change in place, and running totals of bytes in and out are kept alongside. RefreshView rebuilds
 * visibleConnections, the grid's data source, by passing allConnections through the FilterState.
 * Each filter drop-down's click handler updates FilterState, marks the chosen item and calls
 * RefreshView, while the app, proxy and rule drop-downs rebuild their item lists only when opened
 * after a fetch has set their dirty flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BeltaTro.Managed;

using Range = BeltaTro.Managed.Range;

public sealed class MainForm2 : Form
{
    /// <summary>
    /// Всего байт получено
    /// </summary>
    private ulong totalBytesIn;
    /// <summary>
    /// Всего байт отправлено
    /// </summary>
    private ulong totalBytesOut;
    /// <summary>
    /// Every record fetched since the last reset, in the order received. FetchNewConnections takes
    /// the last element's Id as the highest one seen when it computes the next offset.
    /// </summary>
    List<SessionRecord> allConnections = new List<SessionRecord>();
    /// <summary>
    /// The records whose status was Active at the last fetch or update. They are the same objects
    /// as in allConnections, so updating one here also changes the row the grid shows.
    /// </summary>
    List<SessionRecord> activeConnections = new List<SessionRecord>();

    /// <summary>
    /// Список записей журнала, отображаемых в списке
    /// </summary>
    ConnectionList<SessionRecord> visibleConnections = new ConnectionList<SessionRecord>();
    /// <summary>
    /// Used as a set of the proxy labels seen so far. Values are always null and only Keys are
    /// read, to build the proxy drop-down.
    /// </summary>
    Dictionary<string, ProxyEntry> proxyLabels = new Dictionary<string, ProxyEntry>();
    /// <summary>
    /// Used as a set of the rule labels seen so far. Only Keys are read, to build the rule
    /// drop-down.
    /// </summary>
    Dictionary<string, ProxyProfile> ruleLabels = new Dictionary<string, ProxyProfile>();
    /// <summary>
    /// Filled by FetchNewConnections and enumerated as AppItem entries when the app drop-down is
    /// rebuilt.
    /// </summary>
    ApplicationList applications = new ApplicationList();
    /// <summary>
    /// Set by dataGridViewScroll while the user is at the bottom of the grid. The timer then keeps
    /// the newest row in view as records arrive.
    /// </summary>
    bool scrollToEnd;
    /// <summary>
    /// These start true so the first opening of each drop-down builds its item list.
    /// FetchNewConnections sets them again after it adds records.
    /// </summary>
    bool appListDirty = true, proxyListDirty = true, ruleListDirty = true;
    FilterState filter = new FilterState();

    /// <summary>
    /// The currently chosen item of each filter drop-down. SelectFilterItem swaps these through
    /// ref, and ApplySavedFilters clicks them again to reapply the filters.
    /// </summary>
    ToolStripMenuItem currentAppItem;
    ToolStripMenuItem currentStatusItem;
    ToolStripMenuItem currentTimeItem;
    ToolStripMenuItem currentProxyItem;
    ToolStripMenuItem currentRuleItem;

    public MainForm2()
    {
        InitializeComponent();

        dataGridView1.AutoGenerateColumns = false;

        // Before Windows 8 the four package-related columns are removed. None of them is
        // referenced after InitializeComponent, so the rest of the class works without them.
        if (!AppRuntime.IsWindows8OrLater())
        {
            dataGridView1.Columns.Remove(metroNameColumn);
            dataGridView1.Columns.Remove(metroAppColumn);
            dataGridView1.Columns.Remove(appIdColumn);
            dataGridView1.Columns.Remove(packageColumn);
        }
        if (!AppRuntime.GetConfiguration().up())
        {
            dataGridView1.Columns.Remove(forcedColumn);
        }

        helpProvider1.HelpNamespace = AppRuntime.GetHelpFilePath();
        // AutoGenerateColumns is turned off above, so only the designer columns appear, each bound
        // through its DataPropertyName.
        dataGridView1.DataSource = visibleConnections;

        // These start on the "all" items, matching the Checked state those items get in
        // InitializeComponent.
        currentAppItem = appFiltersAllButton;
        currentStatusItem = actionFiltersAllButton;
        currentTimeItem = timeFiltersItemAll;
        currentProxyItem = proxyFilterAll;
        currentRuleItem = ruleFilterAllButton;

        // Each Tag holds the value its item applies: a single SessionStatus, or an array for the
        // group items. SetStatusFilter accepts either form. actionFiltersAllButton has no Tag, so
        // its null clears the status filter.
        actionItemButton0.Tag = SessionStatus.Active;
        actionItemButton1.Tag = SessionStatus.Closed;
        actionItemButton2.Tag = SessionStatus.Blocked;
        actionItemButton3.Tag = SessionStatus.Failed;
        actionItemButton4.Tag = SessionStatus.Ignored;
        actionFilterItemButton1.Tag = new SessionStatus[] { SessionStatus.Closed, SessionStatus.Blocked, SessionStatus.Failed };
        actionFilterItemButton0.Tag = new SessionStatus[] { SessionStatus.Active, SessionStatus.Closed, SessionStatus.Blocked, SessionStatus.Failed };

        // TimeSpan.MaxValue on the "all" item means no time filter, because FilterState tests for
        // exactly this value. timeItemButtonClick unboxes the Tag to TimeSpan, so every time item
        // needs a Tag set here or its click throws.
        timeFiltersItemAll.Tag = TimeSpan.MaxValue;
        timeFilters1min.Tag = TimeSpan.FromMinutes(1);
        timeFilters10min.Tag = TimeSpan.FromMinutes(10);
        timeFilters30min.Tag = TimeSpan.FromMinutes(30);
        timeFilters1h.Tag = TimeSpan.FromHours(1);
        timeFilters2h.Tag = TimeSpan.FromHours(2);
        timeFilters8h.Tag = TimeSpan.FromHours(8);
        timeFilters24h.Tag = TimeSpan.FromHours(24);
        timeFilters2d.Tag = TimeSpan.FromDays(2);
        timeFilters7.Tag = TimeSpan.FromDays(7);
        timeFilters14.Tag = TimeSpan.FromDays(14);
        timeFilters30.Tag = TimeSpan.FromDays(30);

        // Every drop-down item starts in the regular font, including the "all" items the designer
        // made bold. The PerformClick calls in OnFormLoad then bold the selected items again
        // through SelectFilterItem.
        resetItemFonts(timeFilter);
        resetItemFonts(actionFilter);
        resetItemFonts(appFilters);
        resetItemFonts(proxyFilter);
        resetItemFonts(ruleFilter);

        // autoSizeColumns starts false, so passing false returns early and keeps the designer's
        // size modes. Only true changes them.
        SetAutoSizeColumns(AppRuntime.GetConfiguration().IsAutoSizeGrids());
    }

    void resetItemFonts(ToolStripDropDownButton button)
    {
        foreach (ToolStripItem toolStripItem in button.DropDownItems)
        {
            clearTextMark(toolStripItem);
        }
    }

    /// <summary>
    /// Subscribes to the launcher before the first fetch. Each "all" click runs its filter handler,
    /// which puts FilterState, the captions and the fonts into the unfiltered state and calls
    /// RefreshView on the still-empty list.
    /// </summary>
    private void OnFormLoad(object sender, EventArgs e)
    {
        AppRuntime.GetLauncher().SubscribeConnected(OnLogReset);

        timeFiltersItemAll.PerformClick();
        actionFiltersAllButton.PerformClick();
        appFiltersAllButton.PerformClick();
        proxyFilterAll.PerformClick();
        ruleFilterAllButton.PerformClick();

        totalBytesIn = 0;
        totalBytesOut = 0;

        // If the launcher is not connected, this returns false. RefreshView still runs, so the
        // status bar shows zero counts.
        FetchNewConnections();
        RefreshView();
        SelectLastRow();
    }

    /// <summary>
    /// Registered with the launcher's connected notification and removed in FormClosed. Clearing
    /// allConnections makes the next fetch start at offset 0 and reload the whole log. The label
    /// dictionaries and the application list are not cleared, so earlier entries stay in the
    /// drop-downs.
    /// </summary>
    void OnLogReset(object sender, EventArgs e)
    {
        allConnections.Clear();
        activeConnections.Clear();
        totalBytesIn = 0;
        totalBytesOut = 0;
        FetchNewConnections();
        RefreshView();
    }

    bool autoSizeColumns;

    public bool GetAutoSizeColumns()
    {
        return autoSizeColumns;
    }

    /// <summary>
    /// Fill makes the listed columns share the grid width, and None returns them to fixed widths.
    /// The flag is stored even in design mode, so GetAutoSizeColumns reports it, but the columns
    /// are only changed at run time.
    /// </summary>
    public void SetAutoSizeColumns(bool p)
    {
        if (autoSizeColumns == p) return;
        autoSizeColumns = p;

        if (DesignMode) return;

        var autoSizeColumnMode = p ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.None;

        timeColumn.AutoSizeMode = autoSizeColumnMode;
        processColumn.AutoSizeMode = autoSizeColumnMode;
        statusColumn.AutoSizeMode = autoSizeColumnMode;
        appNameColumn.AutoSizeMode = autoSizeColumnMode;
        hostColumn.AutoSizeMode = autoSizeColumnMode;
        addressColumn.AutoSizeMode = autoSizeColumnMode;
        proxyColumn.AutoSizeMode = autoSizeColumnMode;
        ruleColumn.AutoSizeMode = autoSizeColumnMode;
        durationColumn.AutoSizeMode = autoSizeColumnMode;
        failureReasonColumn.AutoSizeMode = autoSizeColumnMode;
        bytesReceivedCol.AutoSizeMode = autoSizeColumnMode;
        bytesSentCol.AutoSizeMode = autoSizeColumnMode;
    }

    /// <summary>
    /// Получаем отчет с ядра
    /// </summary>
    /// <returns>false если из ядра ничего не получили</returns>
    bool FetchNewConnections()
    {
        // Asks the core only for entries after the last known one, with count uint.MaxValue to get
        // everything that remains. Returns true only when at least one record was added. An empty
        // batch still calls visibleConnections.Refresh but reports no change, and a null result
        // returns false without touching any state.
        if (!AppRuntime.GetLauncher().IsConnected()) return false;

        Range range = new Range();
        range.offset = 0;
        if (allConnections.Count > 0)
            range.offset = allConnections[allConnections.Count - 1].Id + 1;
        range.count = uint.MaxValue;
        var additionLog = AppRuntime.GetLauncher().GetConnectionLog2(range);
        if (additionLog == null) return false;
        if (additionLog.connections.Length == 0)
        {
            visibleConnections.Refresh();
            return false;
        }

        var arr = additionLog.connections;
        foreach (var connection in arr)
        {
            // The record's application comes from the application list, keyed by appPath. The
            // as-cast yields null when the result is not an AppInfo.
            var app = applications.bfg(connection.appPath) as AppInfo;
            // creationTime is a Windows FILETIME value, converted to local time by
            // DateTime.FromFileTime.
            SessionRecord conn = new SessionRecord(connection.id, app, null, connection.dstAddress, connection.dstName, connection.dstPort, (int)(connection.processId),
                            connection.bytesReceived, connection.bytesSent, DateTime.FromFileTime(connection.creationTime));

            conn.AppId = connection.appId;
            conn.Forced = connection.forced;
            conn.Status = GetStatus(connection);
            // CloseTime is set even for active connections. MatchesTime filters on this value.
            conn.CloseTime = DateTime.FromFileTime(connection.closeTime);
            conn.FailureReason = connection.failureReason;
            applyLabels(conn, connection);

            // Only active records are queued for UpdateActiveConnections. The status of every
            // other record is final and is never queried again.
            if (conn.Status == SessionStatus.Active)
            {
                activeConnections.Add(conn);
            }
            // Adds the record's MetroApp to the application list, so it appears in the app
            // drop-down.
            applications.AddItem(conn.MetroApp);

            allConnections.Add(conn);
            // The totals cover every fetched record whatever the filter. RefreshView shows them
            // directly when no filter is active.
            totalBytesIn += conn.BytesIn;
            totalBytesOut += conn.BytesOut;
        }

        // Forces each drop-down to rebuild its items the next time it opens.
        appListDirty = true;
        proxyListDirty = true;
        ruleListDirty = true;

        return true;
    }

    /// <summary>
    /// Uses only the first link label as the proxy label, or null when there is none. An empty
    /// first label is stored as an empty string, not as null. Each non-empty label becomes a
    /// dictionary key, and the ContainsKey checks keep repeated labels from making Add throw.
    /// </summary>
    void applyLabels(SessionRecord record, ConnectionInfoEx con)
    {
        if (con.linkLabels.Length > 0)
            record.ProxyLabel = con.linkLabels[0];
        else
            record.ProxyLabel = null;
        if (!string.IsNullOrEmpty(record.ProxyLabel))
        {
            if (!proxyLabels.ContainsKey(record.ProxyLabel))
                proxyLabels.Add(record.ProxyLabel, null);
        }

        record.RuleLabel = con.ruleLabel;
        if (!string.IsNullOrEmpty(record.RuleLabel))
        {
            if (!ruleLabels.ContainsKey(record.RuleLabel))
                ruleLabels.Add(record.RuleLabel, null);
        }
    }

    /// <summary>
    /// The order of the checks decides the result. Ignored wins over Active, Active wins over any
    /// failure text, and a non-empty failureReason gives Failed. With no failure text, Blocked
    /// needs exactly one empty link label, zero bytes both ways and a short lifetime; every other
    /// case is Closed.
    /// </summary>
    SessionStatus GetStatus(ConnectionInfoEx con)
    {
        if (con.ignored)
            return SessionStatus.Ignored;

        if (con.active)
            return SessionStatus.Active;

        if (string.IsNullOrEmpty(con.failureReason))
        {       // Если нет описания ошибки, разбираемся, что за канал
            if (con.linkLabels.Length == 1 && string.IsNullOrEmpty(con.linkLabels[0])
                && con.bytesSent == 0 && con.bytesReceived == 0)
            {
                // Both values are FILETIME counts of 100 ns, the same unit as TimeSpan ticks. A
                // difference of 15,000,000 ticks is 1.5 s and gives Blocked, while 20,000,000
                // ticks is 2 s and gives Closed.
                if (TimeSpan.FromTicks(con.closeTime - con.creationTime).TotalSeconds < 2)
                {     // Если соединение было закрыто быстро, то его заблокировал фаервол
                    return SessionStatus.Blocked;
                }
            }
            return SessionStatus.Closed;
        }
        return SessionStatus.Failed;
    }

    /// <summary>
    /// Queries each active record again by its Id with count 1. activeConnections is rebuilt from a
    /// copy, so records that are no longer active drop out.
    /// </summary>
    bool UpdateActiveConnections()
    {
        if (!AppRuntime.GetLauncher().IsConnected()) return false;

        var r = new Range();
        r.count = 1;
        var copyOfActive = new List<SessionRecord>(activeConnections);
        activeConnections.Clear();
        int idx = 0;
        foreach (var acon in copyOfActive)
        {
            idx++;
            r.offset = acon.Id;
            var updatedLog = AppRuntime.GetLauncher().GetConnectionLog2(r);
            if (updatedLog == null)
            {
                // When a query fails, the current record and all later ones are put back unchanged
                // before returning. With 5 records and a failure on the third (idx 3), GetRange(2,
                // 3) restores records 3 through 5.
                activeConnections.AddRange(copyOfActive.GetRange(idx - 1, copyOfActive.Count - idx + 1));
                return true;
            }

            // If the core no longer returns this Id, the record is marked Ignored and left out of
            // the active list, so it is not queried again.
            if (updatedLog.connections.Length == 0 || updatedLog.connections[0].id != acon.Id)
            {
                acon.Status = SessionStatus.Ignored;
                continue;
            }
            // Учитываем, что входящие/исходящие байты уже могут быть не пустые
            totalBytesIn -= acon.BytesIn;
            totalBytesOut -= acon.BytesOut;

            var con = updatedLog.connections[0];

            acon.Status = GetStatus(con);
            acon.UpdateTraffic(con.bytesReceived, con.bytesSent);
            acon.CloseTime = DateTime.FromFileTime(con.closeTime);
            acon.FailureReason = con.failureReason;
            acon.Forced = con.forced;
            applyLabels(acon, con);

            if (acon.Status == SessionStatus.Active)
            {
                activeConnections.Add(acon);
            }

            // Subtracting the old counts before adding the new ones keeps each total equal to the
            // sum over all records. A record that goes from 1000 to 1500 bytes in adds a net 500.
            totalBytesIn += acon.BytesIn;
            totalBytesOut += acon.BytesOut;
        }

        // Reports a change whenever any record was active, even if nothing moved. While
        // connections are open, the timer therefore rebuilds the view on every tick.
        return copyOfActive.Count > 0;
    }

    /// <summary>
    /// Clears and refills the grid's list. Without a filter, it adds all records and shows the
    /// running totals. With a filter, each record must pass all five matchers, only the matched
    /// bytes are summed, and the list is refreshed once at the end. The count label shows how many
    /// rows are listed.
    /// </summary>
    void RefreshView()
    {
        visibleConnections.Clear();
        if (!filter.IsFiltered())
        {
            visibleConnections.bgi(allConnections);
            byteInAmountView.Text = ByteFormatter.Format(totalBytesIn);
            byteOutAmountView.Text = ByteFormatter.Format(totalBytesOut);
            toolStripStatusLabel7.Text = allConnections.Count.ToString();

            return;
        }

        ulong filteredBytesIn = 0;
        ulong filteredBytesOut = 0;

        foreach (var con in allConnections)
        {
            // A record passes if either its application or its MetroApp matches, so a filter
            // chosen from either kind of entry finds it.
            if (filter.MatchesApp(con.Application) || filter.MatchesApp(con.MetroApp))
            {
                if (filter.MatchesStatus(con.Status))
                {
                    // The time filter uses CloseTime, not the creation time.
                    if (filter.MatchesTime(con.CloseTime))
                    {
                        if (filter.MatchesProxy(con.ProxyLabel))
                        {
                            // Forced records count as having no rule label. They match the "no
                            // rule" choice and never a named rule.
                            var rl = con.Forced ? null : con.RuleLabel;
                            if (filter.MatchesRule(rl))
                            {
                                visibleConnections.AddWithoutUpdate(con);
                                filteredBytesIn += con.BytesIn;
                                filteredBytesOut += con.BytesOut;
                            }
                        }
                    }
                }
            }
        }

        visibleConnections.Refresh();

        byteInAmountView.Text = ByteFormatter.Format(filteredBytesIn);
        byteOutAmountView.Text = ByteFormatter.Format(filteredBytesOut);
        toolStripStatusLabel7.Text = visibleConnections.Count.ToString();
    }

    /// <summary>
    /// Делаем последнюю строку текущей, чтобы подсветилась.
    /// </summary>
    void SelectLastRow()
    {
        // Makes the newest row current, using timeColumn, which is never removed from the grid.
        // Does nothing when the grid is empty.
        if (dataGridView1.Rows.Count > 0)
            dataGridView1.CurrentCell = dataGridView1[timeColumn.Index, dataGridView1.Rows.Count - 1];
    }

    /// <summary>
    /// Negative indexes are header cells and are skipped. Byte columns are shown through
    /// ByteFormatter, and the status text is used as a translation key.
    /// </summary>
    void dataGridViewCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

        if (e.ColumnIndex == bytesReceivedCol.Index || e.ColumnIndex == bytesSentCol.Index)
        {
            e.Value = ByteFormatter.Format(Convert.ToUInt64(e.Value));
        }

        if (e.ColumnIndex == statusColumn.Index)
        {
            e.Value = langExtender.TranslateKey(e.Value.ToString());
        }
    }

    /// <summary>
    /// Replaces the item's font with a bold copy. Used to mark an active filter caption or the
    /// selected item.
    /// </summary>
    private static void clearFilterMark(ToolStripItem toolStripItem)
    {
        toolStripItem.Font = new Font(toolStripItem.Font, FontStyle.Bold);
    }

    /// <summary>
    /// Replaces the item's font with a regular copy.
    /// </summary>
    static void clearTextMark(ToolStripItem toolStripItem)
    {
        toolStripItem.Font = new Font(toolStripItem.Font, FontStyle.Regular);
    }

    /// <summary>
    /// Per-application items carry their AppItem in Tag, and the "all" item's Tag is null, which
    /// means no app filter. In the else branch currentAppItem is already the clicked "all" item, so
    /// it goes back to regular after SelectFilterItem bolded it.
    /// </summary>
    void appItemButtonClick(object sender, EventArgs e)
    {
        var item = sender as ToolStripMenuItem;
        filter.appFilter = item.Tag as AppItem;
        SelectFilterItem(ref currentAppItem, item);

        if (filter.appFilter != null)
        {
            appFilters.Text = string.Format(langExtender.Translate(StringTable.acq(1034134347), StringTable.acq(1034135184)), item.Text);
            clearFilterMark(appFilters);
        }
        else
        {
            appFilters.Text = langExtender.Translate(StringTable.acq(1034134395), StringTable.acq(1034134383));
            clearTextMark(appFilters);
            clearTextMark(currentAppItem);
        }
    }

    /// <summary>
    /// The Tag may be one status, an array of statuses, or null. SetStatusFilter turns each into
    /// the list that HasStatusFilter checks.
    /// </summary>
    private void actionItemButtonClick(object sender, EventArgs e)
    {
        var item = sender as ToolStripMenuItem;
        filter.SetStatusFilter(item.Tag);
        SelectFilterItem(ref currentStatusItem, item);

        if (filter.HasStatusFilter())
        {
            actionFilter.Text = string.Format(langExtender.Translate(StringTable.acq(1034134406), StringTable.acq(1034134457)), item.Text);
            clearFilterMark(actionFilter);
        }
        else
        {
            actionFilter.Text = langExtender.Translate(StringTable.acq(1034134443), StringTable.acq(1034134467));
            clearTextMark(actionFilter);
            clearTextMark(currentStatusItem);
        }
    }

    /// <summary>
    /// The unboxing cast needs every time item's Tag to be set, as the constructor does.
    /// </summary>
    private void timeItemButtonClick(object sender, EventArgs e)
    {
        ToolStripMenuItem item = sender as ToolStripMenuItem;
        filter.durationFilter = (System.TimeSpan)item.Tag;
        SelectFilterItem(ref currentTimeItem, item);

        if (filter.HasDuration())
        {
            timeFilter.Text = string.Format(langExtender.Translate(StringTable.acq(1034134517), StringTable.acq(1034134502)), item.Text);
            clearFilterMark(timeFilter);
        }
        else
        {
            timeFilter.Text = langExtender.Translate(StringTable.acq(1034136598), StringTable.acq(1034136586));
            clearTextMark(timeFilter);
            clearTextMark(currentTimeItem);
        }
    }

    /// <summary>
    /// Clears the "no proxy" mode first, so only one proxy mode is active at a time. proxyFilterAll
    /// has a null Tag, which removes the proxy filter.
    /// </summary>
    private void proxyItemButtonClick(object sender, EventArgs e)
    {
        var item = sender as ToolStripMenuItem;
        filter.noProxyFilter = false;
        filter.proxyFilter = item.Tag as string;
        SelectFilterItem(ref currentProxyItem, item);

        if (filter.proxyFilter != null)
        {
            proxyFilter.Text = string.Format(langExtender.Translate(StringTable.acq(1034136634), StringTable.acq(1034136620)), item.Text);
            clearFilterMark(proxyFilter);
        }
        else
        {
            proxyFilter.Text = langExtender.Translate(StringTable.acq(1034136669), StringTable.acq(1034136692));
            clearTextMark(proxyFilter);
            clearTextMark(currentProxyItem);
        }
    }

    /// <summary>
    /// Selects records whose ProxyLabel is null. The caption is a fixed translated text and is
    /// always bold.
    /// </summary>
    private void label0ItemButton0Click(object sender, EventArgs e)
    {
        filter.noProxyFilter = true;
        filter.proxyFilter = null;
        SelectFilterItem(ref currentProxyItem, proxyFilterNone);
        proxyFilter.Text = langExtender.Translate(StringTable.acq(1034136677), StringTable.acq(1034136728));
        clearFilterMark(proxyFilter);
    }

    /// <summary>
    /// Clears the "no rule" mode first. ruleFilterAllButton has a null Tag, which removes the rule
    /// filter.
    /// </summary>
    private void ruleFilterItemButtonClick(object sender, EventArgs e)
    {
        var item = sender as ToolStripMenuItem;
        filter.noRuleFilter = false;
        filter.ruleFilter = item.Tag as string;
        SelectFilterItem(ref currentRuleItem, item);

        if (filter.ruleFilter != null)
        {
            ruleFilter.Text = string.Format(langExtender.Translate(StringTable.acq(1034136716), StringTable.acq(1034136765)), item.Text);
            clearFilterMark(ruleFilter);
        }
        else
        {
            ruleFilter.Text = langExtender.Translate(StringTable.acq(1034136749), StringTable.acq(1034136770));
            clearTextMark(ruleFilter);
            clearTextMark(currentRuleItem);
        }
    }

    /// <summary>
    /// Selects records whose rule label, after the Forced check in RefreshView, is null.
    /// </summary>
    private void ruleItemButton0Click(object sender, EventArgs e)
    {
        filter.noRuleFilter = true;
        filter.ruleFilter = null;
        SelectFilterItem(ref currentRuleItem, ruleFilterNoneButton);
        ruleFilter.Text = langExtender.Translate(StringTable.acq(1034136818), StringTable.acq(1034136805));
        clearFilterMark(ruleFilter);
    }

    /// <summary>
    /// Unmarks and unchecks the previous item, writes the new one through ref into the caller's
    /// field, then checks and bolds it. The view is rebuilt after that, so every filter change
    /// jumps the selection to the last row.
    /// </summary>
    void SelectFilterItem(ref ToolStripMenuItem remApp, ToolStripMenuItem chkApp)
    {
        clearTextMark(remApp);
        remApp.Checked = false;
        remApp = chkApp;
        remApp.Checked = true;
        clearFilterMark(remApp);

        RefreshView();
        SelectLastRow();
    }

    /// <summary>
    /// Fires every 1000 ms. The scroll position, current cell and row count are saved first so they
    /// can be restored after the rebuild.
    /// </summary>
    void updateTimerTick(object sender, EventArgs e)
    {
        int firstVisibleRow = dataGridView1.FirstDisplayedScrollingRowIndex;
        int firstVisibleCol = dataGridView1.HorizontalScrollingOffset;
        int rowsVisible = visibleConnections.Count;
        var cp = dataGridView1.CurrentCellAddress;

        // Active records are updated before the fetch, so records added in this tick are not
        // queried again at once. |= evaluates both calls.
        bool changed = UpdateActiveConnections();
        changed |= FetchNewConnections();

        if (changed)
        {
            RefreshView();
            // If the current row was the last one listed, or now lies past the end, it moves to
            // the new last row. With 10 rows and row 9 current, 3 new records move it to row 12.
            int row = cp.Y;
            if (row >= dataGridView1.Rows.Count || row == rowsVisible - 1)
                row = dataGridView1.Rows.Count - 1;

            if (cp.X >= 0 && row >= 0)
            {
                // Setting CurrentCell may scroll the grid and raise Scroll, which rewrites
                // scrollToEnd. Saving and restoring the flag keeps the user's position.
                bool tmp = scrollToEnd;
                dataGridView1.CurrentCell = dataGridView1[cp.X, row];
                scrollToEnd = tmp;
            }
            else
            {
                dataGridView1.CurrentCell = null;
            }
        }
        else
        {
            if (cp.Y < 0 || cp.X < 0)
            {
                dataGridView1.CurrentCell = null;
            }
        }

        // If rows were added and the user was at the bottom, the grid scrolls to the last row.
        // Otherwise the earlier first row is restored, clamped to the new count. The horizontal
        // offset is always restored.
        if (rowsVisible < visibleConnections.Count && scrollToEnd)
        {
            dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.RowCount - 1;
        }
        else if (firstVisibleRow >= 0 && visibleConnections.Count > 0)
        {
            dataGridView1.FirstDisplayedScrollingRowIndex = Math.Min(firstVisibleRow, visibleConnections.Count - 1);
        }
        dataGridView1.HorizontalScrollingOffset = firstVisibleCol;
    }

    void dataGridViewScroll(object sender, ScrollEventArgs e)
    {
        // True when the new value lies within one screen of the end. With 100 rows and 20 fully
        // shown, any value of 80 or more sets it.
        if (e.NewValue >= dataGridView1.RowCount - dataGridView1.DisplayedRowCount(true))
        {
            scrollToEnd = true;
        }
        else
        {
            scrollToEnd = false;
        }
    }

    /// <summary>
    /// Interpolates each channel linearly: p = 0 gives a and p = 1 gives b. Alpha is dropped, so
    /// the result is opaque. Red from 255 to 0 at 0.1 gives 229.5, which Convert.ToInt32 rounds to
    /// 230.
    /// </summary>
    static System.Drawing.Color BlendColors(Color a, Color b, double p)
    {
        int r = Convert.ToInt32(a.R + (b.R - a.R) * p);
        int g = Convert.ToInt32(a.G + (b.G - a.G) * p);
        int bb = Convert.ToInt32(a.B + (b.B - a.B) * p);
        return Color.FromArgb(r, g, bb);
    }

    /// <summary>
    /// Returns the midpoint of the two colours.
    /// </summary>
    static System.Drawing.Color MixColors(Color a, Color b)
    {
        return BlendColors(a, b, 0.5);
    }

    /// <summary>
    /// Переустанавливает фильтры
    /// </summary>
    internal void ApplySavedFilters()
    {
        // Translations are applied first, so the click handlers then rebuild each caption in the
        // current language. Every click calls RefreshView, so the grid is rebuilt five times, and
        // the help path is refreshed last.
        langExtender.ApplyTranslations(true);

        // Заново взведем фильтры

        if (currentTimeItem != null)
            currentTimeItem.PerformClick();
        else
            timeFiltersItemAll.PerformClick();

        if (currentStatusItem != null)
            currentStatusItem.PerformClick();
        else
            actionFiltersAllButton.PerformClick();

        if (currentAppItem != null)
            currentAppItem.PerformClick();
        else
            appFiltersAllButton.PerformClick();

        if (currentProxyItem != null)
            currentProxyItem.PerformClick();
        else
            proxyFilterAll.PerformClick();

        if (currentRuleItem != null)
            currentRuleItem.PerformClick();
        else
            ruleFilterAllButton.PerformClick();

        helpProvider1.HelpNamespace = AppRuntime.GetHelpFilePath();
    }

    /// <summary>
    /// Rebuilds only when new records arrived since the last opening. The fixed items are added
    /// back first, then one item per label, with the label in Tag and wired to
    /// proxyItemButtonClick.
    /// </summary>
    private void updateProxyFilters(object sender, EventArgs eventArgs)
    {
        if (!proxyListDirty) return;
        proxyListDirty = false;
        proxyFilter.DropDownItems.Clear();
        proxyFilter.DropDownItems.Add(proxyFilterAll);
        proxyFilter.DropDownItems.Add(proxyFilterNone);
        proxyFilter.DropDownItems.Add(proxyFilterDivider);
        foreach (var labelName in proxyLabels.Keys)
        {
            var toolStripItem = proxyFilter.DropDownItems.Add(labelName);
            toolStripItem.Font = new Font(toolStripItem.Font, FontStyle.Regular);
            toolStripItem.Tag = labelName;
            toolStripItem.Click += proxyItemButtonClick;

            proxyFilter.DropDownItems.Add(toolStripItem);
        }
    }

    /// <summary>
    /// Disposes the designer container, which owns the timer and the extenders.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.Windows.Forms.DataGridViewCellStyle alternatingCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.ComponentModel.ComponentResourceManager resources =
            new System.ComponentModel.ComponentResourceManager(typeof(MainForm2));
        this.toolStrip1 = new System.Windows.Forms.ToolStrip();
        this.viewTitleLabel = new System.Windows.Forms.ToolStripLabel();
        this.timeFilter = new System.Windows.Forms.ToolStripDropDownButton();
        this.timeFiltersItemAll = new System.Windows.Forms.ToolStripMenuItem();
        this.timeFiltersSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.timeFilters10min = new System.Windows.Forms.ToolStripMenuItem();
        this.timeFilters30min = new System.Windows.Forms.ToolStripMenuItem();
        this.timeFilters1h = new System.Windows.Forms.ToolStripMenuItem();
        this.timeFilters2h = new System.Windows.Forms.ToolStripMenuItem();
        this.timeFilters8h = new System.Windows.Forms.ToolStripMenuItem();
        this.timeFilters24h = new System.Windows.Forms.ToolStripMenuItem();
        this.timeFilters2d = new System.Windows.Forms.ToolStripMenuItem();
        this.timeFilters7 = new System.Windows.Forms.ToolStripMenuItem();
        this.timeFilters14 = new System.Windows.Forms.ToolStripMenuItem();
        this.timeFilters30 = new System.Windows.Forms.ToolStripMenuItem();
        this.actionFilter = new System.Windows.Forms.ToolStripDropDownButton();
        this.actionFiltersAllButton = new System.Windows.Forms.ToolStripMenuItem();
        this.actionFilterDivider0 = new System.Windows.Forms.ToolStripSeparator();
        this.actionItemButton0 = new System.Windows.Forms.ToolStripMenuItem();
        this.actionItemButton1 = new System.Windows.Forms.ToolStripMenuItem();
        this.actionItemButton2 = new System.Windows.Forms.ToolStripMenuItem();
        this.actionItemButton3 = new System.Windows.Forms.ToolStripMenuItem();
        this.actionItemButton4 = new System.Windows.Forms.ToolStripMenuItem();
        this.actionFilterDivider1 = new System.Windows.Forms.ToolStripSeparator();
        this.actionFilterItemButton0 = new System.Windows.Forms.ToolStripMenuItem();
        this.actionFilterItemButton1 = new System.Windows.Forms.ToolStripMenuItem();
        this.appFilters = new System.Windows.Forms.ToolStripDropDownButton();
        this.appFiltersAllButton = new System.Windows.Forms.ToolStripMenuItem();
        this.appFilterDivider = new System.Windows.Forms.ToolStripSeparator();
        this.proxyFilter = new System.Windows.Forms.ToolStripDropDownButton();
        this.proxyFilterAll = new System.Windows.Forms.ToolStripMenuItem();
        this.proxyFilterNone = new System.Windows.Forms.ToolStripMenuItem();
        this.proxyFilterDivider = new System.Windows.Forms.ToolStripSeparator();
        this.ruleFilter = new System.Windows.Forms.ToolStripDropDownButton();
        this.ruleFilterAllButton = new System.Windows.Forms.ToolStripMenuItem();
        this.ruleFilterNoneButton = new System.Windows.Forms.ToolStripMenuItem();
        this.ruleFilterDivider = new System.Windows.Forms.ToolStripSeparator();
        this.statusStrip1 = new System.Windows.Forms.StatusStrip();
        this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
        this.selectedAppNameStatus = new System.Windows.Forms.ToolStripStatusLabel();
        this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
        this.toolStripStatusLabel7 = new System.Windows.Forms.ToolStripStatusLabel();
        this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
        this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
        this.byteInAmountView = new System.Windows.Forms.ToolStripStatusLabel();
        this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
        this.byteOutAmountView = new System.Windows.Forms.ToolStripStatusLabel();
        this.updateTimer = new System.Windows.Forms.Timer(this.components);
        this.helpProvider1 = new System.Windows.Forms.HelpProvider();
        this.timeFilters1min = new System.Windows.Forms.ToolStripMenuItem();
        this.scrollBar1 = new DataGridScrollBar();
        this.dataGridView1 = new ColumnMenuGrid();
        this.idColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.timeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.processColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.statusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.iconColumn = new System.Windows.Forms.DataGridViewImageColumn();
        this.appColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.appNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.metroAppColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.metroNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.appIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.packageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.hostColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.addressColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.portColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.proxyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.bytesReceivedCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.bytesSentCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ruleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.durationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.forcedColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.failureReasonColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.langExtender = new LangExtender(this.components);
        this.gridStyler = new GridStyler(this.components);
        this.toolStrip1.SuspendLayout();
        this.statusStrip1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
        this.SuspendLayout();
        // 
        // toolStrip1
        // 
        this.toolStrip1.AutoSize = false;
        this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.viewTitleLabel,
        this.timeFilter,
        this.actionFilter,
        this.appFilters,
        this.proxyFilter,
        this.ruleFilter});
        this.toolStrip1.Location = new System.Drawing.Point(0, 0);
        this.toolStrip1.Name = StringTable.acq(1034136856);
        this.toolStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
        this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        this.toolStrip1.Size = new System.Drawing.Size(701, 35);
        this.toolStrip1.TabIndex = 1;
        this.toolStrip1.Text = StringTable.acq(1034136840);
        // 
        // viewTitleLabel
        // 
        this.langExtender.SetLangKey(this.viewTitleLabel, StringTable.acq(1034136889));
        this.langExtender.SetLangKeyHint(this.viewTitleLabel, "");
        this.viewTitleLabel.Name = StringTable.acq(1034136872);
        this.viewTitleLabel.Size = new System.Drawing.Size(43, 32);
        this.viewTitleLabel.Text = StringTable.acq(1034136920);
        // 
        // timeFilter
        // 
        this.timeFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.timeFiltersItemAll,
        this.timeFiltersSeparator,
        this.timeFilters1min,
        this.timeFilters10min,
        this.timeFilters30min,
        this.timeFilters1h,
        this.timeFilters2h,
        this.timeFilters8h,
        this.timeFilters24h,
        this.timeFilters2d,
        this.timeFilters7,
        this.timeFilters14,
        this.timeFilters30});
        this.timeFilter.Image = AppResources.byk();
        this.timeFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.langExtender.SetLangKey(this.timeFilter, "");
        this.langExtender.SetLangKeyHint(this.timeFilter, StringTable.acq(1034136904));
        this.timeFilter.Name = StringTable.acq(1034136958);
        this.timeFilter.Size = new System.Drawing.Size(76, 32);
        this.timeFilter.Text = StringTable.acq(1034136586);
        // 
        // timeFiltersItemAll
        // 
        this.timeFiltersItemAll.Checked = true;
        this.timeFiltersItemAll.CheckState = System.Windows.Forms.CheckState.Checked;
        this.timeFiltersItemAll.Font = new System.Drawing.Font(StringTable.acq(1034131679), 8.25F, System.Drawing.FontStyle.Bold);
        this.langExtender.SetLangKey(this.timeFiltersItemAll, StringTable.acq(1034136977));
        this.langExtender.SetLangKeyHint(this.timeFiltersItemAll, StringTable.acq(1034136991));
        this.timeFiltersItemAll.Name = StringTable.acq(1034137010);
        this.timeFiltersItemAll.Size = new System.Drawing.Size(160, 22);
        this.timeFiltersItemAll.Text = StringTable.acq(1034128253);
        this.timeFiltersItemAll.Click += new System.EventHandler(this.timeItemButtonClick);
        // 
        // timeFiltersSeparator
        // 
        this.langExtender.SetLangKey(this.timeFiltersSeparator, StringTable.acq(1034136994));
        this.langExtender.SetLangKeyHint(this.timeFiltersSeparator, StringTable.acq(1034137043));
        this.timeFiltersSeparator.Name = StringTable.acq(1034136994);
        this.timeFiltersSeparator.Size = new System.Drawing.Size(157, 6);
        // 
        // timeFilters10min
        // 
        this.langExtender.SetLangKey(this.timeFilters10min, StringTable.acq(1034137033));
        this.langExtender.SetLangKeyHint(this.timeFilters10min, StringTable.acq(1034137085));
        this.timeFilters10min.Name = StringTable.acq(1034137110);
        this.timeFilters10min.Size = new System.Drawing.Size(160, 22);
        this.timeFilters10min.Text = StringTable.acq(1034137100);
        this.timeFilters10min.Click += new System.EventHandler(this.timeItemButtonClick);
        // 
        // timeFilters30min
        // 
        this.langExtender.SetLangKey(this.timeFilters30min, StringTable.acq(1034137122));
        this.langExtender.SetLangKeyHint(this.timeFilters30min, StringTable.acq(1034137174));
        this.timeFilters30min.Name = StringTable.acq(1034137167);
        this.timeFilters30min.Size = new System.Drawing.Size(160, 22);
        this.timeFilters30min.Text = StringTable.acq(1034137189);
        this.timeFilters30min.Click += new System.EventHandler(this.timeItemButtonClick);
        // 
        // timeFilters1h
        // 
        this.langExtender.SetLangKey(this.timeFilters1h, StringTable.acq(1034137243));
        this.langExtender.SetLangKeyHint(this.timeFilters1h, StringTable.acq(1034137227));
        this.timeFilters1h.Name = StringTable.acq(1034137248);
        this.timeFilters1h.Size = new System.Drawing.Size(160, 22);
        this.timeFilters1h.Text = StringTable.acq(1034137298);
        this.timeFilters1h.Click += new System.EventHandler(this.timeItemButtonClick);
        // 
        // timeFilters2h
        // 
        this.langExtender.SetLangKey(this.timeFilters2h, StringTable.acq(1034137284));
        this.langExtender.SetLangKeyHint(this.timeFilters2h, StringTable.acq(1034137333));
        this.timeFilters2h.Name = StringTable.acq(1034137323);
        this.timeFilters2h.Size = new System.Drawing.Size(160, 22);
        this.timeFilters2h.Text = StringTable.acq(1034137374);
        this.timeFilters2h.Click += new System.EventHandler(this.timeItemButtonClick);
        // 
        // timeFilters8h
        // 
        this.langExtender.SetLangKey(this.timeFilters8h, StringTable.acq(1034137393));
        this.langExtender.SetLangKeyHint(this.timeFilters8h, StringTable.acq(1034137378));
        this.timeFilters8h.Name = StringTable.acq(1034137432);
        this.timeFilters8h.Size = new System.Drawing.Size(160, 22);
        this.timeFilters8h.Text = StringTable.acq(1034137419);
        this.timeFilters8h.Click += new System.EventHandler(this.timeItemButtonClick);
        // 
        // timeFilters24h
        // 
        this.langExtender.SetLangKey(this.timeFilters24h, StringTable.acq(1034137470));
        this.langExtender.SetLangKeyHint(this.timeFilters24h, StringTable.acq(1034137488));
        this.timeFilters24h.Name = StringTable.acq(1034137479);
        this.timeFilters24h.Size = new System.Drawing.Size(160, 22);
        this.timeFilters24h.Text = StringTable.acq(1034137531);
        this.timeFilters24h.Click += new System.EventHandler(this.timeItemButtonClick);
        // 
        // timeFilters2d
        // 
        this.langExtender.SetLangKey(this.timeFilters2d, StringTable.acq(1034137519));
        this.langExtender.SetLangKeyHint(this.timeFilters2d, StringTable.acq(1034137567));
        this.timeFilters2d.Name = StringTable.acq(1034137588);
        this.timeFilters2d.Size = new System.Drawing.Size(160, 22);
        this.timeFilters2d.Text = StringTable.acq(1034137574);
        this.timeFilters2d.Click += new System.EventHandler(this.timeItemButtonClick);
        // 
        // timeFilters7
        // 
        this.langExtender.SetLangKey(this.timeFilters7, StringTable.acq(1034135576));
        this.langExtender.SetLangKeyHint(this.timeFilters7, StringTable.acq(1034135560));
        this.timeFilters7.Name = StringTable.acq(1034135613);
        this.timeFilters7.Size = new System.Drawing.Size(160, 22);
        this.timeFilters7.Text = StringTable.acq(1034135599);
        this.timeFilters7.Click += new System.EventHandler(this.timeItemButtonClick);
        // 
        // timeFilters14
        // 
        this.langExtender.SetLangKey(this.timeFilters14, StringTable.acq(1034135617));
        this.langExtender.SetLangKeyHint(this.timeFilters14, StringTable.acq(1034135666));
        this.timeFilters14.Name = StringTable.acq(1034135656);
        this.timeFilters14.Size = new System.Drawing.Size(160, 22);
        this.timeFilters14.Text = StringTable.acq(1034135707);
        this.timeFilters14.Click += new System.EventHandler(this.timeItemButtonClick);
        // 
        // timeFilters30
        // 
        this.langExtender.SetLangKey(this.timeFilters30, StringTable.acq(1034135694));
        this.langExtender.SetLangKeyHint(this.timeFilters30, StringTable.acq(1034135742));
        this.timeFilters30.Name = StringTable.acq(1034135763);
        this.timeFilters30.Size = new System.Drawing.Size(160, 22);
        this.timeFilters30.Text = StringTable.acq(1034135749);
        this.timeFilters30.Click += new System.EventHandler(this.timeItemButtonClick);
        // 
        // actionFilter
        // 
        this.actionFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.actionFiltersAllButton,
        this.actionFilterDivider0,
        this.actionItemButton0,
        this.actionItemButton1,
        this.actionItemButton2,
        this.actionItemButton3,
        this.actionItemButton4,
        this.actionFilterDivider1,
        this.actionFilterItemButton0,
        this.actionFilterItemButton1});
        this.actionFilter.Image = AppResources.byj();
        this.actionFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.langExtender.SetLangKey(this.actionFilter, "");
        this.langExtender.SetLangKeyHint(this.actionFilter, StringTable.acq(1034135798));
        this.actionFilter.Name = StringTable.acq(1034135790);
        this.actionFilter.Size = new System.Drawing.Size(85, 32);
        this.actionFilter.Text = StringTable.acq(1034134467);
        // 
        // actionFiltersAllButton
        // 
        this.actionFiltersAllButton.Checked = true;
        this.actionFiltersAllButton.CheckState = System.Windows.Forms.CheckState.Checked;
        this.actionFiltersAllButton.Font = new System.Drawing.Font(StringTable.acq(1034131679), 8.25F, System.Drawing.FontStyle.Bold);
        this.langExtender.SetLangKey(this.actionFiltersAllButton, StringTable.acq(1034135811));
        this.langExtender.SetLangKeyHint(this.actionFiltersAllButton, StringTable.acq(1034135861));
        this.actionFiltersAllButton.Name = StringTable.acq(1034135852);
        this.actionFiltersAllButton.Size = new System.Drawing.Size(152, 22);
        this.actionFiltersAllButton.Text = StringTable.acq(1034128253);
        this.actionFiltersAllButton.Click += new System.EventHandler(this.actionItemButtonClick);
        // 
        // actionFilterDivider0
        // 
        this.langExtender.SetLangKey(this.actionFilterDivider0, StringTable.acq(1034135872));
        this.langExtender.SetLangKeyHint(this.actionFilterDivider0, StringTable.acq(1034135921));
        this.actionFilterDivider0.Name = StringTable.acq(1034135872);
        this.actionFilterDivider0.Size = new System.Drawing.Size(149, 6);
        // 
        // actionItemButton0
        // 
        this.langExtender.SetLangKey(this.actionItemButton0, StringTable.acq(1034135911));
        this.langExtender.SetLangKeyHint(this.actionItemButton0, StringTable.acq(1034135962));
        this.actionItemButton0.Name = StringTable.acq(1034135986);
        this.actionItemButton0.Size = new System.Drawing.Size(152, 22);
        this.actionItemButton0.Text = StringTable.acq(1034135975);
        this.actionItemButton0.Click += new System.EventHandler(this.actionItemButtonClick);
        // 
        // actionItemButton1
        // 
        this.langExtender.SetLangKey(this.actionItemButton1, StringTable.acq(1034136020));
        this.langExtender.SetLangKeyHint(this.actionItemButton1, StringTable.acq(1034136007));
        this.actionItemButton1.Name = StringTable.acq(1034136063);
        this.actionItemButton1.Size = new System.Drawing.Size(152, 22);
        this.actionItemButton1.Text = StringTable.acq(1034136084);
        this.actionItemButton1.Click += new System.EventHandler(this.actionItemButtonClick);
        // 
        // actionItemButton2
        // 
        this.langExtender.SetLangKey(this.actionItemButton2, StringTable.acq(1034136065));
        this.langExtender.SetLangKeyHint(this.actionItemButton2, StringTable.acq(1034136117));
        this.actionItemButton2.Name = StringTable.acq(1034136110);
        this.actionItemButton2.Size = new System.Drawing.Size(152, 22);
        this.actionItemButton2.Text = StringTable.acq(1034136132);
        this.actionItemButton2.Click += new System.EventHandler(this.actionItemButtonClick);
        // 
        // actionItemButton3
        // 
        this.langExtender.SetLangKey(this.actionItemButton3, StringTable.acq(1034136178));
        this.langExtender.SetLangKeyHint(this.actionItemButton3, StringTable.acq(1034136165));
        this.actionItemButton3.Name = StringTable.acq(1034136221);
        this.actionItemButton3.Size = new System.Drawing.Size(152, 22);
        this.actionItemButton3.Text = StringTable.acq(1034136242);
        this.actionItemButton3.Click += new System.EventHandler(this.actionItemButtonClick);
        // 
        // actionItemButton4
        // 
        this.langExtender.SetLangKey(this.actionItemButton4, StringTable.acq(1034136255));
        this.langExtender.SetLangKeyHint(this.actionItemButton4, StringTable.acq(1034136275));
        this.actionItemButton4.Name = StringTable.acq(1034136268);
        this.actionItemButton4.Size = new System.Drawing.Size(152, 22);
        this.actionItemButton4.Text = StringTable.acq(1034136316);
        this.actionItemButton4.Click += new System.EventHandler(this.actionItemButtonClick);
        // 
        // actionFilterDivider1
        // 
        this.langExtender.SetLangKey(this.actionFilterDivider1, "");
        this.langExtender.SetLangKeyHint(this.actionFilterDivider1, "");
        this.actionFilterDivider1.Name = StringTable.acq(1034136298);
        this.actionFilterDivider1.Size = new System.Drawing.Size(149, 6);
        // 
        // actionFilterItemButton0
        // 
        this.langExtender.SetLangKey(this.actionFilterItemButton0, StringTable.acq(1034136347));
        this.langExtender.SetLangKeyHint(this.actionFilterItemButton0, StringTable.acq(1034136335));
        this.actionFilterItemButton0.Name = StringTable.acq(1034136360);
        this.actionFilterItemButton0.Size = new System.Drawing.Size(152, 22);
        this.actionFilterItemButton0.Text = StringTable.acq(1034136414);
        this.actionFilterItemButton0.ToolTipText = StringTable.acq(1034136396);
        this.actionFilterItemButton0.Click += new System.EventHandler(this.actionItemButtonClick);
        // 
        // actionFilterItemButton1
        // 
        this.langExtender.SetLangKey(this.actionFilterItemButton1, StringTable.acq(1034136466));
        this.langExtender.SetLangKeyHint(this.actionFilterItemButton1, StringTable.acq(1034136455));
        this.actionFilterItemButton1.Name = StringTable.acq(1034136481);
        this.actionFilterItemButton1.Size = new System.Drawing.Size(152, 22);
        this.actionFilterItemButton1.Text = StringTable.acq(1034136536);
        this.actionFilterItemButton1.ToolTipText = StringTable.acq(1034136519);
        this.actionFilterItemButton1.Click += new System.EventHandler(this.actionItemButtonClick);
        // 
        // appFilters
        // 
        this.appFilters.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.appFiltersAllButton,
        this.appFilterDivider});
        this.appFilters.Image = AppResources.bxn();
        this.appFilters.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.langExtender.SetLangKey(this.appFilters, "");
        this.langExtender.SetLangKeyHint(this.appFilters, StringTable.acq(1034136549));
        this.appFilters.Name = StringTable.acq(1034146842);
        this.appFilters.Size = new System.Drawing.Size(111, 32);
        this.appFilters.Text = StringTable.acq(1034146831);
        this.appFilters.DropDownOpening += new System.EventHandler((object appSender, EventArgs eventArgs) =>
        {
            //提取进程列表
            if (!appListDirty) return;
            appListDirty = false;
            appFilters.DropDownItems.Clear();
            appFilters.DropDownItems.Add(appFiltersAllButton);
            appFilters.DropDownItems.Add(appFilterDivider);
            foreach (AppItem application in applications)
            {
                var appItem = appFilters.DropDownItems.Add(
                    application.Name.Replace(StringTable.acq(1034130877), StringTable.acq(1034130853)), application.SmallIcon);

                appItem.Font = new Font(appItem.Font, FontStyle.Regular);
                appItem.ToolTipText = application.Path;
                appItem.Tag = application;
                appItem.Click += appItemButtonClick;
            }
        });
        // 
        // appFiltersAllButton
        // 
        this.appFiltersAllButton.Checked = true;
        this.appFiltersAllButton.CheckOnClick = true;
        this.appFiltersAllButton.CheckState = System.Windows.Forms.CheckState.Checked;
        this.appFiltersAllButton.Font = new System.Drawing.Font(StringTable.acq(1034131679), 8.25F, System.Drawing.FontStyle.Bold);
        this.langExtender.SetLangKey(this.appFiltersAllButton, StringTable.acq(1034146855));
        this.langExtender.SetLangKeyHint(this.appFiltersAllButton, StringTable.acq(1034146901));
        this.appFiltersAllButton.Name = StringTable.acq(1034146888);
        this.appFiltersAllButton.Size = new System.Drawing.Size(99, 22);
        this.appFiltersAllButton.Text = StringTable.acq(1034128253);
        this.appFiltersAllButton.Click += new System.EventHandler(this.appItemButtonClick);
        // 
        // appFilterDivider
        // 
        this.langExtender.SetLangKey(this.appFilterDivider, StringTable.acq(1034146936));
        this.langExtender.SetLangKeyHint(this.appFilterDivider, StringTable.acq(1034146921));
        this.appFilterDivider.Name = StringTable.acq(1034146936);
        this.appFilterDivider.Size = new System.Drawing.Size(96, 6);
        // 
        // proxyFilter
        // 
        this.proxyFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.proxyFilterAll,
        this.proxyFilterNone,
        this.proxyFilterDivider});
        this.proxyFilter.Image = AppResources.byg();
        this.proxyFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.langExtender.SetLangKey(this.proxyFilter, "");
        this.langExtender.SetLangKeyHint(this.proxyFilter, StringTable.acq(1034146975));
        this.proxyFilter.Name = StringTable.acq(1034146998);
        this.proxyFilter.Size = new System.Drawing.Size(82, 32);
        this.proxyFilter.Text = StringTable.acq(1034136692);
        this.proxyFilter.DropDownOpening += new System.EventHandler(this.updateProxyFilters);
        // 
        // proxyFilterAll
        // 
        this.proxyFilterAll.Checked = true;
        this.proxyFilterAll.CheckState = System.Windows.Forms.CheckState.Checked;
        this.proxyFilterAll.Font = new System.Drawing.Font(StringTable.acq(1034131679), 8.25F, System.Drawing.FontStyle.Bold);
        this.langExtender.SetLangKey(this.proxyFilterAll, StringTable.acq(1034146986));
        this.langExtender.SetLangKeyHint(this.proxyFilterAll, StringTable.acq(1034147035));
        this.proxyFilterAll.Name = StringTable.acq(1034147057);
        this.proxyFilterAll.Size = new System.Drawing.Size(113, 22);
        this.proxyFilterAll.Text = StringTable.acq(1034128253);
        this.proxyFilterAll.Click += new System.EventHandler(this.proxyItemButtonClick);
        // 
        // proxyFilterNone
        // 
        this.langExtender.SetLangKey(this.proxyFilterNone, StringTable.acq(1034133780));
        this.langExtender.SetLangKeyHint(this.proxyFilterNone, StringTable.acq(1034147044));
        this.proxyFilterNone.Name = StringTable.acq(1034147094);
        this.proxyFilterNone.Size = new System.Drawing.Size(113, 22);
        this.proxyFilterNone.Text = StringTable.acq(1034133780);
        this.proxyFilterNone.Click += new System.EventHandler(this.label0ItemButton0Click);
        // 
        // proxyFilterDivider
        // 
        this.langExtender.SetLangKey(this.proxyFilterDivider, StringTable.acq(1034147077));
        this.langExtender.SetLangKeyHint(this.proxyFilterDivider, StringTable.acq(1034147126));
        this.proxyFilterDivider.Name = StringTable.acq(1034147077);
        this.proxyFilterDivider.Size = new System.Drawing.Size(110, 6);
        // 
        // ruleFilter
        // 
        this.ruleFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.ruleFilterAllButton,
        this.ruleFilterNoneButton,
        this.ruleFilterDivider});
        this.ruleFilter.Font = new System.Drawing.Font(StringTable.acq(1034131679), 8.25F);
        this.ruleFilter.Image = AppResources.byh();
        this.ruleFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.langExtender.SetLangKey(this.ruleFilter, "");
        this.langExtender.SetLangKeyHint(this.ruleFilter, StringTable.acq(1034147116));
        this.ruleFilter.Name = StringTable.acq(1034147138);
        this.ruleFilter.Size = new System.Drawing.Size(75, 32);
        this.ruleFilter.Text = StringTable.acq(1034136770);
        this.ruleFilter.DropDownOpening += new System.EventHandler((object ruleSender, EventArgs eventArgs) =>
        {
            //Обновить список меток действий
            if (!ruleListDirty) return;
            ruleListDirty = false;
            ruleFilter.DropDownItems.Clear();
            ruleFilter.DropDownItems.Add(ruleFilterAllButton);
            ruleFilter.DropDownItems.Add(ruleFilterNoneButton);
            ruleFilter.DropDownItems.Add(ruleFilterDivider);
            foreach (var labelName in ruleLabels.Keys)
            {
                var toolStripItem = ruleFilter.DropDownItems.Add(labelName);
                toolStripItem.Font = new Font(toolStripItem.Font, FontStyle.Regular);
                toolStripItem.Tag = labelName;
                toolStripItem.Click += ruleFilterItemButtonClick;
                ruleFilter.DropDownItems.Add(toolStripItem);
            }
        });
        // 
        // ruleFilterAllButton
        // 
        this.ruleFilterAllButton.Checked = true;
        this.ruleFilterAllButton.CheckState = System.Windows.Forms.CheckState.Checked;
        this.ruleFilterAllButton.Font = new System.Drawing.Font(StringTable.acq(1034131679), 8.25F, System.Drawing.FontStyle.Bold);
        this.langExtender.SetLangKey(this.ruleFilterAllButton, StringTable.acq(1034147189));
        this.langExtender.SetLangKeyHint(this.ruleFilterAllButton, StringTable.acq(1034147172));
        this.ruleFilterAllButton.Name = StringTable.acq(1034147224);
        this.ruleFilterAllButton.Size = new System.Drawing.Size(118, 22);
        this.ruleFilterAllButton.Text = StringTable.acq(1034128253);
        this.ruleFilterAllButton.Click += new System.EventHandler(this.ruleFilterItemButtonClick);
        // 
        // ruleFilterNoneButton
        // 
        this.langExtender.SetLangKey(this.ruleFilterNoneButton, StringTable.acq(1034147209));
        this.langExtender.SetLangKeyHint(this.ruleFilterNoneButton, StringTable.acq(1034147254));
        this.ruleFilterNoneButton.Name = StringTable.acq(1034147240);
        this.ruleFilterNoneButton.Size = new System.Drawing.Size(118, 22);
        this.ruleFilterNoneButton.Text = StringTable.acq(1034147209);
        this.ruleFilterNoneButton.Click += new System.EventHandler(this.ruleItemButton0Click);
        // 
        // ruleFilterDivider
        // 
        this.langExtender.SetLangKey(this.ruleFilterDivider, StringTable.acq(1034147287));
        this.langExtender.SetLangKeyHint(this.ruleFilterDivider, StringTable.acq(1034147272));
        this.ruleFilterDivider.Name = StringTable.acq(1034147287);
        this.ruleFilterDivider.Size = new System.Drawing.Size(115, 6);
        // 
        // statusStrip1
        // 
        this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripStatusLabel1,
        this.selectedAppNameStatus,
        this.toolStripStatusLabel2,
        this.toolStripStatusLabel7,
        this.toolStripStatusLabel3,
        this.toolStripStatusLabel5,
        this.byteInAmountView,
        this.toolStripStatusLabel6,
        this.byteOutAmountView});
        this.statusStrip1.Location = new System.Drawing.Point(0, 363);
        this.statusStrip1.Name = StringTable.acq(1034147326);
        this.statusStrip1.Size = new System.Drawing.Size(701, 22);
        this.statusStrip1.TabIndex = 2;
        this.statusStrip1.Text = StringTable.acq(1034147344);
        // 
        // toolStripStatusLabel1
        // 
        this.langExtender.SetLangKey(this.toolStripStatusLabel1, StringTable.acq(1034147331));
        this.langExtender.SetLangKeyHint(this.toolStripStatusLabel1, StringTable.acq(1034147376));
        this.toolStripStatusLabel1.Name = StringTable.acq(1034147331);
        this.toolStripStatusLabel1.Size = new System.Drawing.Size(35, 17);
        this.toolStripStatusLabel1.Text = StringTable.acq(1034147362);
        this.toolStripStatusLabel1.Visible = false;
        // 
        // selectedAppNameStatus
        // 
        this.selectedAppNameStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
        this.selectedAppNameStatus.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
        this.langExtender.SetLangKey(this.selectedAppNameStatus, StringTable.acq(1034147374));
        this.langExtender.SetLangKeyHint(this.selectedAppNameStatus, StringTable.acq(1034147392));
        this.selectedAppNameStatus.Name = StringTable.acq(1034147374);
        this.selectedAppNameStatus.Size = new System.Drawing.Size(67, 17);
        this.selectedAppNameStatus.Text = StringTable.acq(1034147447);
        this.selectedAppNameStatus.Visible = false;
        // 
        // toolStripStatusLabel2
        // 
        this.langExtender.SetLangKey(this.toolStripStatusLabel2, StringTable.acq(1034147432));
        this.langExtender.SetLangKeyHint(this.toolStripStatusLabel2, StringTable.acq(1034147483));
        this.toolStripStatusLabel2.Name = StringTable.acq(1034147507);
        this.toolStripStatusLabel2.Size = new System.Drawing.Size(70, 17);
        this.toolStripStatusLabel2.Text = StringTable.acq(1034147495);
        // 
        // toolStripStatusLabel7
        // 
        this.langExtender.SetLangKey(this.toolStripStatusLabel7, StringTable.acq(1034147546));
        this.langExtender.SetLangKeyHint(this.toolStripStatusLabel7, StringTable.acq(1034147571));
        this.toolStripStatusLabel7.Name = StringTable.acq(1034147546);
        this.toolStripStatusLabel7.Size = new System.Drawing.Size(13, 17);
        this.toolStripStatusLabel7.Text = StringTable.acq(1034131879);
        // 
        // toolStripStatusLabel3
        // 
        this.langExtender.SetLangKey(this.toolStripStatusLabel3, StringTable.acq(1034147601));
        this.langExtender.SetLangKeyHint(this.toolStripStatusLabel3, StringTable.acq(1034147597));
        this.toolStripStatusLabel3.Name = StringTable.acq(1034147601);
        this.toolStripStatusLabel3.Size = new System.Drawing.Size(506, 17);
        this.toolStripStatusLabel3.Spring = true;
        // 
        // toolStripStatusLabel5
        // 
        this.langExtender.SetLangKey(this.toolStripStatusLabel5, StringTable.acq(1034147630));
        this.langExtender.SetLangKeyHint(this.toolStripStatusLabel5, StringTable.acq(1034147677));
        this.toolStripStatusLabel5.Name = StringTable.acq(1034147697);
        this.toolStripStatusLabel5.Size = new System.Drawing.Size(24, 17);
        this.toolStripStatusLabel5.Text = StringTable.acq(1034147681);
        // 
        // byteInAmountView
        // 
        this.langExtender.SetLangKey(this.byteInAmountView, StringTable.acq(1034147692));
        this.langExtender.SetLangKeyHint(this.byteInAmountView, StringTable.acq(1034147713));
        this.byteInAmountView.Name = StringTable.acq(1034147692);
        this.byteInAmountView.Size = new System.Drawing.Size(22, 17);
        this.byteInAmountView.Text = StringTable.acq(1034147771);
        // 
        // toolStripStatusLabel6
        // 
        this.langExtender.SetLangKey(this.toolStripStatusLabel6, StringTable.acq(1034147749));
        this.langExtender.SetLangKeyHint(this.toolStripStatusLabel6, StringTable.acq(1034147797));
        this.toolStripStatusLabel6.Name = StringTable.acq(1034147786);
        this.toolStripStatusLabel6.Size = new System.Drawing.Size(29, 17);
        this.toolStripStatusLabel6.Text = StringTable.acq(1034147835);
        // 
        // byteOutAmountView
        // 
        this.langExtender.SetLangKey(this.byteOutAmountView, StringTable.acq(1034147814));
        this.langExtender.SetLangKeyHint(this.byteOutAmountView, StringTable.acq(1034145820));
        this.byteOutAmountView.Name = StringTable.acq(1034147814);
        this.byteOutAmountView.Size = new System.Drawing.Size(22, 17);
        this.byteOutAmountView.Text = StringTable.acq(1034147771);
        // 
        // updateTimer
        // 
        this.updateTimer.Enabled = true;
        this.updateTimer.Interval = 1000;
        this.updateTimer.Tick += new System.EventHandler(this.updateTimerTick);
        // 
        // timeFilters1min
        // 
        this.langExtender.SetLangKey(this.timeFilters1min, StringTable.acq(1034145847));
        this.langExtender.SetLangKeyHint(this.timeFilters1min, StringTable.acq(1034145833));
        this.timeFilters1min.Name = StringTable.acq(1034145856);
        this.timeFilters1min.Size = new System.Drawing.Size(160, 22);
        this.timeFilters1min.Text = StringTable.acq(1034145908);
        this.timeFilters1min.Click += new System.EventHandler(this.timeItemButtonClick);
        // 
        // scrollBar1
        // 
        this.scrollBar1.SetGrid(this.dataGridView1);
        this.scrollBar1.Location = new System.Drawing.Point(683, 36);
        this.scrollBar1.Name = StringTable.acq(1034145896);
        this.scrollBar1.Size = new System.Drawing.Size(17, 326);
        this.scrollBar1.TabIndex = 3;
        // 
        // dataGridView1
        // 
        this.dataGridView1.AllowUserToAddRows = false;
        this.dataGridView1.AllowUserToDeleteRows = false;
        this.dataGridView1.AllowUserToResizeRows = false;
        alternatingCellStyle.BackColor = System.Drawing.SystemColors.Info;
        this.dataGridView1.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
        this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
        this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
        headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
        headerCellStyle.Font = new System.Drawing.Font(StringTable.acq(1034140922), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
        headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.dataGridView1.ColumnHeadersDefaultCellStyle = headerCellStyle;
        this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.idColumn,
        this.timeColumn,
        this.processColumn,
        this.statusColumn,
        this.iconColumn,
        this.appColumn,
        this.appNameColumn,
        this.metroAppColumn,
        this.metroNameColumn,
        this.appIdColumn,
        this.packageColumn,
        this.hostColumn,
        this.addressColumn,
        this.portColumn,
        this.proxyColumn,
        this.bytesReceivedCol,
        this.bytesSentCol,
        this.ruleColumn,
        this.durationColumn,
        this.forcedColumn,
        this.failureReasonColumn});
        this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dataGridView1.GridColor = System.Drawing.SystemColors.Window;
        this.langExtender.SetLangKey(this.dataGridView1, StringTable.acq(1034139990));
        this.dataGridView1.Location = new System.Drawing.Point(0, 35);
        this.dataGridView1.Name = StringTable.acq(1034145944);
        this.dataGridView1.RowHeadersVisible = false;
        this.gridStyler.SetColumnFit(this.dataGridView1, ColumnFit.All);
        this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dataGridView1.Size = new System.Drawing.Size(701, 328);
        this.dataGridView1.TabIndex = 0;
        this.dataGridView1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridViewScroll);
        this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewCellFormatting);
        this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler((object sender, DataGridViewCellPaintingEventArgs e) =>
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            var row = dataGridView1.Rows[e.RowIndex];
            if (row == null) return;
            SessionRecord conn = row.DataBoundItem as SessionRecord;
            if (conn == null) return;

            var foregroundColor = Color.White;
            if (conn.Status == SessionStatus.Failed)
            {
                foregroundColor = Color.Red;
                e.Handled = true;
            }
            else if (conn.Status == SessionStatus.Active)
            {
                foregroundColor = Color.Green;
                e.Handled = true;
            }
            else if (conn.Status == SessionStatus.Blocked)
            {
                foregroundColor = Color.Black;
                e.Handled = true;
            }
            else if (conn.Status == SessionStatus.Ignored)
            {
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
                e.Graphics.FillRectangle(new SolidBrush((e.State & DataGridViewElementStates.Selected) != 0 ? Color.FromArgb(128, e.CellStyle.SelectionBackColor) : Color.FromArgb(128, e.CellStyle.BackColor)), e.CellBounds);
                e.Handled = true;
            }
            if (foregroundColor != Color.White)
            {
                var bgc = (e.State & DataGridViewElementStates.Selected) != 0 ? e.CellStyle.SelectionBackColor : dataGridView1.DefaultCellStyle.BackColor;
                bgc = BlendColors(bgc, foregroundColor, 0.1);
                e.Graphics.FillRectangle(new SolidBrush(bgc), e.CellBounds);
                e.PaintContent(e.ClipBounds);
                e.Paint(e.ClipBounds, DataGridViewPaintParts.Border);
            }
        });
        this.dataGridView1.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler((object sender, DataGridViewCellToolTipTextNeededEventArgs e) =>
            {
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                    return;

                if (e.ColumnIndex == iconColumn.Index)
                {
                    var row = dataGridView1.Rows[e.RowIndex];
                    if (row == null)
                        return;
                    SessionRecord conn = row.DataBoundItem as SessionRecord;
                    if (conn == null) return;
                    e.ToolTipText = conn.AppPath;
                }
            });
        // 
        // idColumn
        //
        this.idColumn.DataPropertyName = StringTable.acq(1034140002);
        this.idColumn.HeaderText = StringTable.acq(1034140002);
        this.idColumn.Name = StringTable.acq(1034140011);
        this.idColumn.ReadOnly = true;
        this.idColumn.Visible = false;
        this.idColumn.Width = 32;
        // 
        // timeColumn
        // 
        this.timeColumn.DataPropertyName = StringTable.acq(1034145933);
        this.timeColumn.HeaderText = StringTable.acq(1034140791);
        this.timeColumn.Name = StringTable.acq(1034145983);
        this.timeColumn.ReadOnly = true;
        this.timeColumn.Width = 87;
        // 
        // processColumn
        // 
        this.processColumn.DataPropertyName = StringTable.acq(1034146001);
        this.processColumn.HeaderText = StringTable.acq(1034145991);
        this.processColumn.Name = StringTable.acq(1034146036);
        this.processColumn.ReadOnly = true;
        this.processColumn.Visible = false;
        // 
        // statusColumn
        // 
        this.statusColumn.DataPropertyName = StringTable.acq(1034141021);
        this.statusColumn.HeaderText = StringTable.acq(1034141021);
        this.statusColumn.Name = StringTable.acq(1034141002);
        this.statusColumn.ReadOnly = true;
        this.statusColumn.Visible = false;
        this.statusColumn.Width = 64;
        // 
        // iconColumn
        // 
        this.iconColumn.DataPropertyName = StringTable.acq(1034140058);
        this.iconColumn.HeaderText = StringTable.acq(1034140089);
        this.iconColumn.Name = StringTable.acq(1034140040);
        this.iconColumn.ReadOnly = true;
        this.iconColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.iconColumn.Width = 40;
        // 
        // appColumn
        //
        this.appColumn.DataPropertyName = StringTable.acq(1034140068);
        this.appColumn.HeaderText = StringTable.acq(1034140114);
        this.appColumn.Name = StringTable.acq(1034140125);
        this.appColumn.ReadOnly = true;
        this.appColumn.Visible = false;
        this.appColumn.Width = 120;
        // 
        // appNameColumn
        //
        this.appNameColumn.DataPropertyName = StringTable.acq(1034140110);
        this.appNameColumn.HeaderText = StringTable.acq(1034139279);
        this.appNameColumn.Name = StringTable.acq(1034140156);
        this.appNameColumn.ReadOnly = true;
        this.appNameColumn.Width = 120;
        // 
        // metroAppColumn
        //
        this.metroAppColumn.DataPropertyName = StringTable.acq(1034140140);
        this.metroAppColumn.HeaderText = StringTable.acq(1034140161);
        this.metroAppColumn.Name = StringTable.acq(1034140215);
        this.metroAppColumn.ReadOnly = true;
        this.metroAppColumn.Visible = false;
        // 
        // metroNameColumn
        // 
        this.metroNameColumn.DataPropertyName = StringTable.acq(1034140242);
        this.metroNameColumn.HeaderText = StringTable.acq(1034140231);
        this.metroNameColumn.Name = StringTable.acq(1034140285);
        this.metroNameColumn.ReadOnly = true;
        this.metroNameColumn.Visible = false;
        // 
        // appIdColumn
        // 
        this.appIdColumn.DataPropertyName = StringTable.acq(1034140312);
        this.appIdColumn.HeaderText = StringTable.acq(1034146023);
        this.appIdColumn.Name = StringTable.acq(1034140349);
        this.appIdColumn.ReadOnly = true;
        this.appIdColumn.Visible = false;
        // 
        // packageColumn
        // 
        this.packageColumn.DataPropertyName = StringTable.acq(1034146074);
        this.packageColumn.HeaderText = StringTable.acq(1034146054);
        this.packageColumn.Name = StringTable.acq(1034146107);
        this.packageColumn.ReadOnly = true;
        this.packageColumn.Visible = false;
        this.packageColumn.Width = 120;
        // 
        // hostColumn
        //
        this.hostColumn.DataPropertyName = StringTable.acq(1034140371);
        this.hostColumn.HeaderText = StringTable.acq(1034140354);
        this.hostColumn.Name = StringTable.acq(1034140365);
        this.hostColumn.ReadOnly = true;
        this.hostColumn.Width = 87;
        // 
        // addressColumn
        // 
        this.addressColumn.DataPropertyName = StringTable.acq(1034140414);
        this.addressColumn.HeaderText = StringTable.acq(1034140395);
        this.addressColumn.Name = StringTable.acq(1034146093);
        this.addressColumn.ReadOnly = true;
        this.addressColumn.Visible = false;
        // 
        // portColumn
        // 
        this.portColumn.DataPropertyName = StringTable.acq(1034140419);
        this.portColumn.HeaderText = StringTable.acq(1034139457);
        this.portColumn.Name = StringTable.acq(1034140466);
        this.portColumn.ReadOnly = true;
        this.portColumn.Visible = false;
        // 
        // proxyColumn
        // 
        this.proxyColumn.DataPropertyName = StringTable.acq(1034134558);
        this.proxyColumn.HeaderText = StringTable.acq(1034146140);
        this.proxyColumn.Name = StringTable.acq(1034134586);
        this.proxyColumn.ReadOnly = true;
        this.proxyColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
        this.proxyColumn.Width = 87;
        // 
        // bytesReceivedCol
        // 
        this.bytesReceivedCol.DataPropertyName = StringTable.acq(1034134571);
        this.bytesReceivedCol.HeaderText = StringTable.acq(1034134617);
        this.bytesReceivedCol.Name = StringTable.acq(1034134594);
        this.bytesReceivedCol.ReadOnly = true;
        this.bytesReceivedCol.Width = 87;
        // 
        // bytesSentCol
        // 
        this.bytesSentCol.DataPropertyName = StringTable.acq(1034134641);
        this.bytesSentCol.HeaderText = StringTable.acq(1034134624);
        this.bytesSentCol.Name = StringTable.acq(1034134634);
        this.bytesSentCol.ReadOnly = true;
        this.bytesSentCol.Width = 88;
        // 
        // ruleColumn
        // 
        this.ruleColumn.DataPropertyName = StringTable.acq(1034140483);
        this.ruleColumn.HeaderText = StringTable.acq(1034126176);
        this.ruleColumn.Name = StringTable.acq(1034140530);
        this.ruleColumn.ReadOnly = true;
        this.ruleColumn.Visible = false;
        // 
        // durationColumn
        // 
        this.durationColumn.DataPropertyName = StringTable.acq(1034140451);
        this.durationColumn.HeaderText = StringTable.acq(1034139609);
        this.durationColumn.Name = StringTable.acq(1034140498);
        this.durationColumn.ReadOnly = true;
        this.durationColumn.Width = 87;
        // 
        // forcedColumn
        // 
        this.forcedColumn.DataPropertyName = StringTable.acq(1034140516);
        this.forcedColumn.HeaderText = StringTable.acq(1034139468);
        this.forcedColumn.Name = StringTable.acq(1034140563);
        this.forcedColumn.ReadOnly = true;
        this.forcedColumn.Visible = false;
        // 
        // failureReasonColumn
        // 
        this.failureReasonColumn.DataPropertyName = StringTable.acq(1034146122);
        this.failureReasonColumn.HeaderText = StringTable.acq(1034138553);
        this.failureReasonColumn.Name = StringTable.acq(1034146174);
        this.failureReasonColumn.ReadOnly = true;
        this.failureReasonColumn.Visible = false;
        // 
        // langExtender
        // 
        this.langExtender.SetExtenderHost(this);
        this.langExtender.SetLanguageKeys(new string[] {
        "",
        StringTable.acq(1034133458),
        StringTable.acq(1034139980),
        StringTable.acq(1034146194)});
        // 
        // gridStyler
        // 
        this.gridStyler.SetHost(this);
        // 
        // MainForm2
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(701, 385);
        this.Controls.Add(this.scrollBar1);
        this.Controls.Add(this.dataGridView1);
        this.Controls.Add(this.statusStrip1);
        this.Controls.Add(this.toolStrip1);
        this.helpProvider1.SetHelpKeyword(this, StringTable.acq(1034146183));
        this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
        this.helpProvider1.SetHelpString(this, "");
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.acq(1034133353))));
        this.langExtender.SetLangKey(this, StringTable.acq(1034146230));
        this.MinimumSize = new System.Drawing.Size(350, 200);
        this.Name = StringTable.acq(1034146230);
        this.helpProvider1.SetShowHelp(this, true);
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = StringTable.acq(1034146222);
        this.Load += new System.EventHandler(this.OnFormLoad);
        this.FormClosed += (object sender, FormClosedEventArgs e) =>
           {
               AppRuntime.GetLauncher().UnsubscribeConnected(OnLogReset);
           };
        this.toolStrip1.ResumeLayout(false);
        this.toolStrip1.PerformLayout();
        this.statusStrip1.ResumeLayout(false);
        this.statusStrip1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    System.ComponentModel.IContainer components;
    ColumnMenuGrid dataGridView1;
    System.Windows.Forms.ToolStrip toolStrip1;
    System.Windows.Forms.ToolStripLabel viewTitleLabel;
    System.Windows.Forms.ToolStripDropDownButton timeFilter;
    System.Windows.Forms.ToolStripDropDownButton proxyFilter;
    System.Windows.Forms.ToolStripDropDownButton appFilters;
    System.Windows.Forms.StatusStrip statusStrip1;
    System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
    System.Windows.Forms.ToolStripStatusLabel selectedAppNameStatus;
    System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
    System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
    System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel7;
    System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
    System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
    System.Windows.Forms.ToolStripStatusLabel byteInAmountView;
    System.Windows.Forms.ToolStripStatusLabel byteOutAmountView;
    System.Windows.Forms.ToolStripMenuItem appFiltersAllButton;
    System.Windows.Forms.ToolStripSeparator appFilterDivider;
    System.Windows.Forms.ToolStripMenuItem timeFiltersItemAll;
    System.Windows.Forms.ToolStripSeparator timeFiltersSeparator;
    System.Windows.Forms.ToolStripMenuItem proxyFilterAll;
    System.Windows.Forms.ToolStripSeparator proxyFilterDivider;
    System.Windows.Forms.ToolStripDropDownButton ruleFilter;
    System.Windows.Forms.ToolStripMenuItem ruleFilterAllButton;
    System.Windows.Forms.ToolStripSeparator ruleFilterDivider;
    System.Windows.Forms.ToolStripDropDownButton actionFilter;
    System.Windows.Forms.ToolStripMenuItem actionFiltersAllButton;
    System.Windows.Forms.ToolStripSeparator actionFilterDivider0;
    System.Windows.Forms.ToolStripMenuItem actionItemButton0;
    System.Windows.Forms.ToolStripMenuItem actionItemButton1;
    System.Windows.Forms.ToolStripMenuItem actionItemButton3;
    System.Windows.Forms.ToolStripMenuItem actionFilterItemButton1;
    System.Windows.Forms.ToolStripMenuItem actionItemButton4;
    /// <summary>
    /// Enabled with a 1000 ms interval in InitializeComponent, so updateTimerTick runs on the UI
    /// thread from then on.
    /// </summary>
    System.Windows.Forms.Timer updateTimer;
    System.Windows.Forms.ToolStripMenuItem timeFilters10min;
    System.Windows.Forms.ToolStripMenuItem timeFilters30min;
    System.Windows.Forms.ToolStripMenuItem timeFilters1h;
    System.Windows.Forms.ToolStripMenuItem timeFilters2h;
    System.Windows.Forms.ToolStripMenuItem timeFilters8h;
    System.Windows.Forms.ToolStripMenuItem timeFilters24h;
    System.Windows.Forms.ToolStripMenuItem timeFilters2d;
    System.Windows.Forms.ToolStripMenuItem timeFilters7;
    System.Windows.Forms.ToolStripMenuItem timeFilters14;
    System.Windows.Forms.ToolStripMenuItem timeFilters30;
    System.Windows.Forms.ToolStripMenuItem proxyFilterNone;
    System.Windows.Forms.ToolStripMenuItem ruleFilterNoneButton;
    LangExtender langExtender;
    GridStyler gridStyler;
    DataGridScrollBar scrollBar1;
    System.Windows.Forms.ToolStripSeparator actionFilterDivider1;
    System.Windows.Forms.ToolStripMenuItem actionFilterItemButton0;
    System.Windows.Forms.HelpProvider helpProvider1;
    System.Windows.Forms.ToolStripMenuItem actionItemButton2;
    System.Windows.Forms.DataGridViewTextBoxColumn idColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn timeColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn processColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn statusColumn;
    System.Windows.Forms.DataGridViewImageColumn iconColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn appColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn appNameColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn metroAppColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn metroNameColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn appIdColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn packageColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn hostColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn addressColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn portColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn proxyColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn bytesReceivedCol;
    System.Windows.Forms.DataGridViewTextBoxColumn bytesSentCol;
    System.Windows.Forms.DataGridViewTextBoxColumn ruleColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn durationColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn forcedColumn;
    System.Windows.Forms.DataGridViewTextBoxColumn failureReasonColumn;
    System.Windows.Forms.ToolStripMenuItem timeFilters1min;

    /// <summary>
    /// Holds the five filter dimensions. A null, empty, false or MaxValue setting lets that
    /// dimension pass every record, and a record must pass all five.
    /// </summary>
    private sealed class FilterState
    {
        public AppItem appFilter;
        public string proxyFilter;
        public bool noProxyFilter;
        public string ruleFilter;
        public bool noRuleFilter;
        public List<SessionStatus> statusFilter = new List<SessionStatus>();
        public TimeSpan durationFilter = TimeSpan.MaxValue;

        /// <summary>
        /// A null filter passes all records. The same reference or an equal Path matches, and a
        /// null app never matches a set filter.
        /// </summary>
        public bool MatchesApp(AppItem app)
        {
            if (appFilter == null)
                return true;
            if (ReferenceEquals(appFilter, app))
                return true;
            if (app == null)
                return false;
            return appFilter.Path == app.Path;
        }

        /// <summary>
        /// An empty list passes every status. Otherwise it is a linear membership test.
        /// </summary>
        public bool MatchesStatus(SessionStatus status)
        {
            if (statusFilter.Count == 0)
                return true;
            foreach (var s in statusFilter)
            {
                if (s == status)
                    return true;
            }
            return false;
        }

        public bool MatchesTime(DateTime time)
        {
            // The early return is needed because DateTime.Now minus TimeSpan.MaxValue would be out
            // of range and throw.
            if (durationFilter == TimeSpan.MaxValue)
                return true;
            // A 10-minute filter at 12:00 keeps close times at or after 11:50.
            return DateTime.Now - durationFilter <= time;
        }

        public bool MatchesProxy(string label)
        {
            // The "no proxy" mode takes precedence and matches only null. An empty filter string
            // counts as no filter.
            if (noProxyFilter)
                return label == null;
            if (string.IsNullOrEmpty(proxyFilter))
                return true;
            return proxyFilter == label;
        }

        public bool MatchesRule(string label)
        {
            // The "no rule" mode takes precedence and matches only null. An empty filter string
            // counts as no filter.
            if (noRuleFilter)
                return label == null;
            if (string.IsNullOrEmpty(ruleFilter))
                return true;
            return ruleFilter == label;
        }

        /// <summary>
        /// RefreshView uses a false result to skip the per-record tests and show the running
        /// totals.
        /// </summary>
        public bool IsFiltered()
        {
            if (appFilter != null)
                return true;
            if (HasStatusFilter())
                return true;
            if (HasDuration())
                return true;
            if (noProxyFilter)
                return true;
            if (proxyFilter != null)
                return true;
            if (noRuleFilter)
                return true;
            if (ruleFilter != null)
                return true;
            return false;
        }

        public bool HasDuration()
        {
            return durationFilter != TimeSpan.MaxValue;
        }

        public bool HasStatusFilter()
        {
            return statusFilter.Count > 0;
        }

        /// <summary>
        /// Replaces the list. Null clears it, and any IEnumerable of SessionStatus, such as the
        /// arrays in the constructor's Tags, is added whole. Any other value is unboxed as a single
        /// status and throws if it is not a SessionStatus.
        /// </summary>
        internal void SetStatusFilter(object value)
        {
            statusFilter.Clear();
            if (value == null)
                return;
            if (value is IEnumerable<SessionStatus>)
            {
                statusFilter.AddRange((IEnumerable<SessionStatus>)value);
                return;
            }
            statusFilter.Add((SessionStatus)value);
        }
    }
}
