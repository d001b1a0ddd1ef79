/*
 * Translates a form's or user control's child controls and tool strip items by key. CanExtend
 * seeds default keys from control names, and the LangKey and LangKeyHint extender properties
 * override them; both maps are keyed by the target object itself. Once a host is attached, its
 * Load event calls Apply. Apply points the translator at the languageKeys template, then copies
 * text, layout, colors, font and list or column captions from each matching config node onto its
 * target, and tooltips onto tool strip items. A pass runs once, until SetLanguageKeys or a forced
 * call allows another.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

[ProvideProperty("LangKeyHint", typeof(System.Windows.Forms.ToolStripItem))]

[ProvideProperty("LangKey", typeof(Object))]

public sealed class LangExtender : Component, IExtenderProvider
{
    /// <summary>
    /// Maps each target object to its text key; a null or empty key makes ApplyTranslations skip
    /// that target.
    /// </summary>
    private Hashtable langKeys;
    /// <summary>
    /// Maps tool strip items to tooltip keys; entries stored for other types are never applied.
    /// </summary>
    private Hashtable hintKeys;
    /// <summary>
    /// Template handed to the translator before lookups; while it is null, ApplyTranslations does
    /// nothing.
    /// </summary>
    private string[] languageKeys;
    /// <summary>
    /// Set after a full pass so later Load events skip reapplying; SetLanguageKeys clears it.
    /// </summary>
    private bool applied;
    /// <summary>
    /// Form or user control whose Load event is hooked; null when detached.
    /// </summary>
    private ContainerControl extenderHost;
    private IContainer components;
    /// <summary>
    /// Translator used for every lookup; each apply or translate call sets its XPath template
    /// first.
    /// </summary>
    private Translator langParser = AppRuntime.GetTranslator();

    public LangExtender()
    {
        InitializeComponent();

        langKeys = new Hashtable();
        hintKeys = new Hashtable();
    }

    /// <summary>
    /// Registering with the container means disposing the container also disposes this component.
    /// </summary>
    public LangExtender(IContainer container)
    {
        container.Add(this);

        InitializeComponent();

        langKeys = new Hashtable();
        hintKeys = new Hashtable();
    }

    ~LangExtender()
    {
    }

    /// <summary>
    /// Replaces list entries by position. Each child node gives an index, which defaults to -1 when
    /// absent, and the node's serialized content becomes that item. With three items, index 2
    /// replaces the last one, while -1 or 3 is skipped, so translations never add or remove items.
    /// </summary>
    private void ApplyListBoxItems(ListBox control, IConfigNode node)
    {
        IConfigNode[] items = node.GetNodes(StringTable.acq(1034132211));
        if (items != null)
        {
            foreach (IConfigNode item in items)
            {
                int index = item.GetInt(StringTable.acq(1034132222), -1);

                if (index >= 0 && index < control.Items.Count)
                {
                    control.Items[index] = item.Serialize();
                }
            }
        }
    }

    /// <summary>
    /// Uses the same index rule as ApplyListBoxItems, applied to combo box items.
    /// </summary>
    private void ApplyComboBoxItems(ComboBox control, IConfigNode node)
    {
        IConfigNode[] items = node.GetNodes(StringTable.acq(1034132211));
        if (items != null)
        {
            foreach (IConfigNode item in items)
            {
                int index = item.GetInt(StringTable.acq(1034132222), -1);

                if (index >= 0 && index < control.Items.Count)
                {
                    control.Items[index] = item.Serialize();
                }
            }
        }
    }

    /// <summary>
    /// Matches columns to child nodes by column Name. Each property falls back to the column's
    /// current value, so a node overrides only the keys it holds, and columns without a node stay
    /// unchanged.
    /// </summary>
    private void ApplyGridColumns(DataGridView control, IConfigNode node)
    {
        foreach (DataGridViewColumn column in control.Columns)
        {
            IConfigNode columnNode = node.GetNode(column.Name);

            if (columnNode != null)
            {
                column.HeaderText = columnNode.Serialize();
                column.Visible = (bool)columnNode.GetObject(StringTable.acq(1034132199), column.Visible);
                column.ToolTipText = (string)columnNode.GetObject(StringTable.acq(1034132245), column.ToolTipText);
                column.MinimumWidth = (int)columnNode.GetObject(StringTable.acq(1034132227), column.MinimumWidth);
                column.Width = (int)columnNode.GetObject(StringTable.acq(1034132278), column.Width);
            }
        }
    }

    /// <summary>
    /// Matches headers by Name, as ApplyGridColumns does, but reads only the caption and the width.
    /// </summary>
    private void ApplyListViewColumns(ListView control, IConfigNode node)
    {
        foreach (ColumnHeader column in control.Columns)
        {
            IConfigNode columnNode = node.GetNode(column.Name);

            if (columnNode != null)
            {
                column.Text = columnNode.Serialize();
                column.Width = (int)columnNode.GetObject(StringTable.acq(1034132278), column.Width);
            }
        }
    }

    /// <summary>
    /// Text is set only when the node's check passes. Bounds, visibility, colors and font each read
    /// a key with the current value as fallback, so absent keys leave the control as designed.
    /// </summary>
    private void ApplyControl(Control control, string key)
    {
        IConfigNode node = langParser.SelectNode(key);

        if (node.__n34c7a2e820512526bcaff334())
        {
            control.Text = langParser.GetText(key);
        }

        control.Left = (int)node.GetObject(StringTable.acq(1034132258), control.Left);
        control.Top = (int)node.GetObject(StringTable.acq(1034132269), control.Top);
        control.Width = (int)node.GetObject(StringTable.acq(1034132278), control.Width);
        control.Height = (int)node.GetObject(StringTable.acq(1034132311), control.Height);

        bool visible = (bool)node.GetObject(StringTable.acq(1034132199), control.Visible);

        if (visible != control.Visible)
        {
            control.Visible = visible;
        }

        // Colors are stored as KnownColor numbers and applied only when their key exists, so the
        // fallback conversion through ToKnownColor is never written back.
        if (node.HasKey(StringTable.acq(1034132292)))
        {
            control.ForeColor = Color.FromKnownColor((KnownColor)node.GetObject(StringTable.acq(1034132292), control.ForeColor.ToKnownColor()));
        }

        if (node.HasKey(StringTable.acq(1034132340)))
        {
            control.BackColor = Color.FromKnownColor((KnownColor)node.GetObject(StringTable.acq(1034132340), control.BackColor.ToKnownColor()));
        }

        // Builds a new Font from the current one, replacing only the attributes the font node
        // supplies; the family changes only when its key is present.
        IConfigNode fontNode = node.GetNode(StringTable.acq(1034132324));

        if (fontNode != null)
        {
            string familyName = control.Font.FontFamily.Name;

            if (fontNode.HasKey(StringTable.acq(1034132335)))
            {
                familyName = fontNode.GetString(StringTable.acq(1034132335));
            }

            control.Font = new Font(
                familyName,
                (float)fontNode.GetObject(StringTable.acq(1034132378), control.Font.Size),
                (FontStyle)fontNode.GetObject(StringTable.acq(1034132357), control.Font.Style),
                (GraphicsUnit)fontNode.GetObject(StringTable.acq(1034132401), control.Font.Unit),
                (byte)fontNode.GetObject(StringTable.acq(1034132412), control.Font.GdiCharSet),
                (bool)fontNode.GetObject(StringTable.acq(1034132394), control.Font.GdiVerticalFont)
            );
        }

        // Lists and grids then take item or column captions from the same node.
        if (control is ListBox)
        {
            ApplyListBoxItems(control as ListBox, node);
        }

        if (control is ComboBox)
        {
            ApplyComboBoxItems(control as ComboBox, node);
        }

        if (control is DataGridView)
        {
            ApplyGridColumns(control as DataGridView, node);
        }

        if (control is ListView)
        {
            ApplyListViewColumns(control as ListView, node);
        }
    }

    /// <summary>
    /// Only the text is applied; the selected node is not otherwise used.
    /// </summary>
    private void ApplyToolStripItem(ToolStripItem item, string key)
    {
        IConfigNode node = langParser.SelectNode(key);

        item.Text = langParser.GetText(key);
    }

    private void OnHostLoad(object sender, EventArgs e)
    {
        Apply();
    }

    /// <summary>
    /// Runs at most once per set of language keys; ApplyTranslations(true) repeats a pass.
    /// </summary>
    public void Apply()
    {
        ApplyTranslations(false);
    }

    public void ApplyTranslations(bool force)
    {
        if (applied && !force)
        {
            return;
        }

        if (languageKeys == null)
        {
            return;
        }

        // Lookups resolve against the template built from languageKeys; ResetXPath restores the
        // translator after both passes.
        langParser.SetXPathTemplate(languageKeys);

        // Copies the keys first, so the loop walks a snapshot rather than enumerating the
        // Hashtable itself.
        object[] targets = new object[langKeys.Keys.Count];
        langKeys.Keys.CopyTo(targets, 0);

        foreach (object target in targets)
        {
            string key = (string)langKeys[target];

            // Targets with no key, or with a key missing from the translation, are left as
            // designed.
            if (key != null && key != string.Empty && langParser.Exists(key))
            {
                if (target is Control)
                {
                    ApplyControl(target as Control, key);
                }
                else if (target is ToolStripItem)
                {
                    ApplyToolStripItem(target as ToolStripItem, key);
                }
            }
        }

        targets = new object[hintKeys.Keys.Count];
        hintKeys.Keys.CopyTo(targets, 0);

        foreach (object target in targets)
        {
            string key = (string)hintKeys[target];

            if (key != null && key != string.Empty && langParser.Exists(key))
            {
                if (target is ToolStripItem)
                {
                    (target as ToolStripItem).ToolTipText = langParser.GetText(key);
                }
            }
        }

        langParser.ResetXPath();
        applied = true;
    }

    /// <summary>
    /// Besides answering the designer, this seeds a default key equal to the control's Name for the
    /// listed control types. For tool strip items it also seeds a hint key made of the Name plus a
    /// suffix. Existing keys are kept. Text boxes and combo boxes are extendable but get no
    /// default, so they are translated only when a key is set explicitly.
    /// </summary>
    public bool CanExtend(object target)
    {
        if (target == null)
        {
            return false;
        }

        if (target is Label ||
            target is Button ||
            target is DataGridView ||
            target is CheckBox ||
            target is RadioButton ||
            target is GroupBox ||
            target is ListBox ||
            target is TabPage ||
            target is ListView ||
            target is Form ||
            target is UserControl)
        {
            if (!langKeys.ContainsKey(target))
            {
                langKeys[target] = (target as Control).Name;
            }

            return true;
        }

        if (target is TextBox || target is ComboBox)
        {
            return true;
        }

        ToolStripItem item = target as ToolStripItem;

        if (item != null)
        {
            if (!langKeys.ContainsKey(target))
            {
                langKeys[target] = item.Name;
            }

            if (!hintKeys.ContainsKey(target))
            {
                hintKeys[target] = item.Name + StringTable.acq(1034132441);
            }

            return true;
        }

        return false;
    }

    [DefaultValueAttribute(null)]
    public string GetLangKey(object target)
    {
        // An unknown target yields empty text; a failing lookup, such as one with a null target,
        // is swallowed and also yields empty text.
        try
        {
            string key = (string)langKeys[target];

            if (key == null)
            {
                key = string.Empty;
            }

            return key;
        }
        catch
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Null becomes empty, which makes ApplyTranslations skip the target; errors from the map are
    /// swallowed.
    /// </summary>
    public void SetLangKey(object target, string key)
    {
        try
        {
            if (key == null)
            {
                key = string.Empty;
            }

            langKeys[target] = key;
        }
        catch
        {
        }
    }

    [DefaultValueAttribute(null)]
    public string GetLangKeyHint(object target)
    {
        try
        {
            string key = (string)hintKeys[target];

            if (key == null)
            {
                key = string.Empty;
            }

            return key;
        }
        catch
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Follows the same rules as SetLangKey, using the hint map.
    /// </summary>
    public void SetLangKeyHint(object target, string key)
    {
        try
        {
            if (key == null)
            {
                key = string.Empty;
            }

            hintKeys[target] = key;
        }
        catch
        {
        }
    }

    public string[] GetLanguageKeys()
    {
        return languageKeys;
    }

    /// <summary>
    /// Clears applied so that the next Load or Apply uses the new template.
    /// </summary>
    public void SetLanguageKeys(string[] keys)
    {
        languageKeys = keys;
        applied = false;
    }

    public ContainerControl GetExtenderHost()
    {
        return extenderHost;
    }

    public void SetExtenderHost(ContainerControl host)
    {
        AttachHost(host);
    }

    /// <summary>
    /// Null detaches; anything other than a Form or UserControl throws ArgumentException. The old
    /// host is detached first, so switching hosts leaves at most one Load handler on each.
    /// </summary>
    private void AttachHost(ContainerControl host)
    {
        if (host == null)
        {
            DetachHost();
            return;
        }

        UserControl userControl = host as UserControl;
        Form form = host as Form;

        if (userControl == null && form == null)
        {
            throw new ArgumentException();
        }

        DetachHost();

        if (form != null)
        {
            form.Load += new EventHandler(OnHostLoad);
        }
        else
        {
            userControl.Load += new EventHandler(OnHostLoad);
        }

        extenderHost = host;
    }

    /// <summary>
    /// Removing a freshly created delegate works because delegates for the same method and target
    /// compare equal.
    /// </summary>
    private void DetachHost()
    {
        if (extenderHost == null)
        {
            return;
        }

        UserControl userControl = extenderHost as UserControl;
        Form form = extenderHost as Form;

        if (form != null)
        {
            form.Load -= new EventHandler(OnHostLoad);
        }
        else if (userControl != null)
        {
            userControl.Load -= new EventHandler(OnHostLoad);
        }

        extenderHost = null;
    }

    /// <summary>
    /// Sets the template from languageKeys and passes defaultText to SelectText; the template is
    /// not reset afterwards.
    /// </summary>
    public string Translate(string key, string defaultText)
    {
        langParser.SetXPathTemplate(languageKeys);
        return langParser.SelectText(key, defaultText);
    }

    public string TranslateKey(string key)
    {
        langParser.SetXPathTemplate(languageKeys);
        return langParser.GetText(key);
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
    }
}
