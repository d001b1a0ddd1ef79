/*
 * Designer extender that attaches a translation key to forms, controls and tool strip items and,
 * on Load, rewrites their text and layout from the translator's tables. CanExtend, which the
 * designer calls for each component, records a default key in two Hashtables: the component's
 * Name, plus Name + "_Hint" for tool strip tooltips. SetLangKey and SetLangKeyHint replace those
 * keys. Load does nothing until Tables is set, and MainControl ties Load to the form's or user
 * control's Load event. Load opens the tables, applies every key the translator knows and closes
 * them, then stays done until Tables changes or force is passed.
 */
using System;

using System.Collections.Generic;


using System.ComponentModel;

using System.Windows.Forms;

using System.Collections;

using System.Runtime.InteropServices;



using System.Drawing;

using Interfaces;



namespace ProxyUI
{
   /// <summary>
   /// Translates form elements.
   /// </summary>
   [ProvideProperty("LangKey", typeof(object))]
   [ProvidePropertyAttribute("LangKeyHint", typeof(System.Windows.Forms.ToolStripItem))]
   public class LangProvider : System.ComponentModel.Component, System.ComponentModel.IExtenderProvider {

      /// <summary>
      /// Taken from Globals.Translator when the provider is created; every table open, lookup and
      /// close goes through it.
      /// </summary>
      private ITranslator translator = Globals.Translator;

      /// <summary>
      /// Maps each extended object to its translation key; an empty key makes Load skip the object.
      /// </summary>
      Hashtable langNames;
      /// <summary>
      /// Maps tool strip items to tooltip keys; for an item named mnuOpen the default is
      /// mnuOpen_Hint.
      /// </summary>
      Hashtable langNamesHint;

      /// <summary>
      /// Table names handed to OpenTables; while null, Load returns without doing anything.
      /// </summary>
      string[] tables;
      /// <summary>
      /// Set at the end of a Load and cleared whenever Tables is assigned.
      /// </summary>
      bool loaded;

      ContainerControl mainControl;
      private System.ComponentModel.IContainer components;

      public LangProvider() {
         InitializeComponent();
         langNames = new Hashtable();
         langNamesHint = new Hashtable();
      }

      /// <summary>
      /// Adding itself to the container ties the provider's disposal to the form's components.
      /// </summary>
      public LangProvider(System.ComponentModel.IContainer container) {
         container.Add(this);
         InitializeComponent();
         langNames = new Hashtable();
         langNamesHint = new Hashtable();
      }
      ~LangProvider() {
      }



      #region IExtenderProvider Members


      /// <summary>
      /// Each Item sub-entry names a zero-based index in its id attribute. In a three-item list, id
      /// 2 replaces the third item's text, while a missing id (read as -1) or an id of 3 or more is
      /// ignored.
      /// </summary>
      private void ReadListBoxProperties(ListBox obj, ITransItem ti) {

         ITransItem[] items = ti.GetSubItems("Item");
         if (items != null) {
            foreach (ITransItem item in items) {
               int id = item.GetInt32("id", -1);
               if (id >= 0 && id < obj.Items.Count)
                  obj.Items[id] = item.Value;
            }
         }


      }

      /// <summary>
      /// Uses the same index rule as list boxes. CanExtend gives a combo box no default key, so
      /// this runs only after a key was set with SetLangKey.
      /// </summary>
      private void ReadComboBoxProperties(ComboBox obj, ITransItem ti) {

         ITransItem[] items = ti.GetSubItems("Item");
         if (items != null) {
            foreach (ITransItem item in items) {
               int id = item.GetInt32("id", -1);
               if (id >= 0 && id < obj.Items.Count)
                  obj.Items[id] = item.Value;
            }
         }


      }

      /// <summary>
      /// Sub-entries are matched to columns by column Name. Each attribute read passes the column's
      /// current value as the fallback, so attributes not listed keep their value.
      /// </summary>
      private void ReadDataGridViewProperties(DataGridView obj, ITransItem ti) {

         foreach (DataGridViewColumn col in obj.Columns) {
            ITransItem ci = ti.GetSubItem(col.Name);
            if (ci != null) {
               col.HeaderText = ci.Value;
               col.Visible = (bool)ci["Visible", col.Visible];
               col.ToolTipText = (string)ci["ToolTip", col.ToolTipText];
               col.MinimumWidth = (int)ci["MinimumWidth", col.MinimumWidth];
               col.Width = (int)ci["Width", col.Width];
            }
         }


      }

      /// <summary>
      /// Columns are matched by Name; only header text and width are read.
      /// </summary>
      private void ReadListViewProperties(ListView obj, ITransItem ti) {

         foreach (ColumnHeader col in obj.Columns) {
            ITransItem ci = ti.GetSubItem(col.Name);
            if (ci != null) {
               col.Text = ci.Value;
               col.Width = (int)ci["Width", col.Width];
            }
         }


      }


      /// <summary>
      /// Text changes only when the entry has a value. Position, size, visibility, colors and each
      /// font part fall back to the control's current setting, and colors are read as KnownColor
      /// values. After this common part, list boxes, combo boxes, grids and list views also get
      /// their items or columns.
      /// </summary>
      private void ReadControlProperties(Control obj, string val) {

         ITransItem ti = translator.GetItem(val);

         if (ti.HasValue)
            obj.Text = translator[val];
         obj.Left = (int)ti["Left", obj.Left];
         obj.Top = (int)ti["Top", obj.Top];
         obj.Width = (int)ti["Width", obj.Width];
         obj.Height = (int)ti["Height", obj.Height];
         bool visible = (bool)ti["Visible", obj.Visible];
         // Visible is written only when it differs from the current value.
         if (visible != obj.Visible)
            obj.Visible = visible;
         if (ti.HasProperty("ForeColor"))
            obj.ForeColor = Color.FromKnownColor((KnownColor)ti["ForeColor", obj.ForeColor.ToKnownColor()]);
         if (ti.HasProperty("BackColor"))
            obj.BackColor = Color.FromKnownColor((KnownColor)ti["BackColor", obj.BackColor.ToKnownColor()]);

         ITransItem font = ti.GetSubItem("Font");
         if (font != null) {
            // The font is rebuilt from the current one, so an entry can override only its size,
            // style or name.
            string ffname = obj.Font.FontFamily.Name;
            if (font.HasProperty("Name")) ffname = font.GetProperty("Name");
            obj.Font = new Font(ffname,
                              (float)font["Size", obj.Font.Size],
                              (FontStyle)font["Style", obj.Font.Style],
                              (GraphicsUnit)font["Unit", obj.Font.Unit],
                              (byte)font["CharSet", obj.Font.GdiCharSet],
                              (bool)font["Vertical", obj.Font.GdiVerticalFont]);
         }

         if(obj is ListBox)
            ReadListBoxProperties(obj as ListBox, ti);
         if(obj is ComboBox)
            ReadComboBoxProperties(obj as ComboBox, ti);
         if (obj is DataGridView)
            ReadDataGridViewProperties(obj as DataGridView, ti);
         if (obj is ListView)
            ReadListViewProperties(obj as ListView, ti);
      }

      /// <summary>
      /// Only the text of a tool strip item is translated; no layout or font is read for it.
      /// </summary>
      private void ReadToolStripItemProperties(ToolStripItem obj, string val) {

         translator.GetItem(val);

         obj.Text = translator[val];

      }


      /// <summary>
      /// Attached by SetMainControl to the main control's Load event, so translation runs when that
      /// form or user control loads.
      /// </summary>
      private void OnLoad(object sender, EventArgs e) {
         Load();
      }




      public void Load() {
         Load(false);
      }

      public void Load(bool force) {

         // Without force, a provider translates once and then waits until Tables is set again.
         if (loaded && !force)
            return;

         if (tables == null)
            return;

         translator.OpenTables(tables);

         // The keys are copied first so the loop does not enumerate the Hashtable itself while
         // properties are being set on the objects it holds.
         object[] arr = new object[langNames.Keys.Count];
         langNames.Keys.CopyTo(arr, 0);
         foreach (object obj in arr) {

            string val = (string)langNames[obj];

            // Keys the translator has no string for leave the object unchanged.
            if (val != null && val != string.Empty && translator.HasString(val)) {

               // Controls are tested first; tool strip items are not controls and reach the second
               // branch.
               if (obj is Control)
                  ReadControlProperties(obj as Control, val);
               else if (obj as ToolStripItem != null) {
                  ReadToolStripItemProperties(obj as ToolStripItem, val);
               }

            }

         }

         // Hint keys are used only for tool strip item tooltips.
         arr = new object[langNamesHint.Keys.Count];
         langNamesHint.Keys.CopyTo(arr, 0);
         foreach (object obj in arr) {

            string val = (string)langNamesHint[obj];

            if (val != null && val != string.Empty && translator.HasString(val)) {

               if (obj as ToolStripItem != null) {
                  (obj as ToolStripItem).ToolTipText = translator[val];
               }

            }

         }

         translator.CloseTables();

         // Set only after every object is done, so if a Load throws, the next call runs it again.
         loaded = true;
      }

      /// <summary>
      /// Returning true makes the designer offer LangKey for the object. The listed control types
      /// get their Name as the default key. TextBox and ComboBox are accepted without one, and tool
      /// strip items get both a text key and a hint key. An existing key is kept, so values from
      /// SetLangKey survive later calls.
      /// </summary>
      public bool CanExtend(object extendee) {
         if (extendee == null)
            return false;
         // Hmm код немного более универсальный чем надо будет но пусть будет
         if (extendee is Label ||
             extendee is Button ||
             extendee is DataGridView ||
             extendee is CheckBox ||
             extendee is RadioButton ||
             extendee is GroupBox ||
             extendee is ListBox ||
             extendee is TabPage ||
             extendee is ListView ||
             extendee is Form ||
             extendee is UserControl) {
            if (!langNames.ContainsKey(extendee))
               langNames[extendee] = (extendee as Control).Name;
            return true;
         }

         if (extendee is TextBox || extendee is ComboBox) {
            return true;
         }
         ToolStripItem item = extendee as ToolStripItem;
         if (item != null) {
            if (!langNames.ContainsKey(extendee))
               langNames[extendee] = item.Name;
            if (!langNamesHint.ContainsKey(extendee))
               langNamesHint[extendee] = item.Name + "_Hint";
            return true;
         }

         return false;
      }


      /// <summary>
      /// Возвращает ключ Language для контрола
      /// </summary>
      [DefaultValue(null)]
      public string GetLangKey(object control) {
         // The Hashtable returns null for an unknown object, which becomes an empty key; a null
         // control makes the lookup throw, and that also yields an empty string.
         try {
            string val = (string)langNames[control];
            if (val == null)
               val = string.Empty;
            return val;
         } catch {
            return "";
         }
      }

      /// <summary>
      /// Устанавливает ключ Language для контрола
      /// </summary>
      public void SetLangKey(object control, string value) {
         // Null becomes an empty key, which Load skips; errors such as a null control are ignored.
         try {
            if (value == null)
               value = string.Empty;

            langNames[control] = value;
         } catch {
         }
      }


      /// <summary>
      /// Возвращает ключ Language для контрола(Hint)
      /// </summary>
      [DefaultValue(null)]
      public string GetLangKeyHint(object control) {
         try {
            string val = (string)langNamesHint[control];
            if (val == null)
               val = string.Empty;
            return val;
         } catch {
            return "";
         }
      }

      /// <summary>
      /// Устанавливает ключ Language(Hint) для контрола
      /// </summary>
      public void SetLangKeyHint(object control, string value) {
         try {
            if (value == null)
               value = string.Empty;

            langNamesHint[control] = value;
         } catch {
         }
      }

      #endregion

      /// <summary>
      /// Assigning tables clears loaded, so the next Load applies the new tables.
      /// </summary>
      public String[] Tables {
         set {
            tables = value;
            loaded = false;
         }
         get {
            return tables;
         }
      }

      public ContainerControl MainControl {
         set {
            SetMainControl(value);
         }
         get {
            return mainControl;
         }
      }
      /// <summary>
      /// Устанавливает контрол который умеет отерживать события загрузки
      /// </summary>
      private void SetMainControl(ContainerControl control) {
         // Null only detaches the current control.
         if (control == null) {
            ClearMainControl();
            return;
         }

         UserControl mcontrol = control as UserControl;
         Form mForm = control as Form;
         // Only a Form or a UserControl raises the Load event used here.
         if (mcontrol == null && mForm == null)
            throw new ArgumentException();
         // The old handler is removed before the new one is added, so setting the same control
         // twice still leaves one subscription.
         ClearMainControl();

         if (mForm != null)
            mForm.Load += OnLoad;
         else
            mcontrol.Load += OnLoad;

         mainControl = control;
      }


      private void ClearMainControl() {
         if (mainControl == null)
            return;

         UserControl mcontrol = mainControl as UserControl;
         Form mForm = mainControl as Form;
         if (mForm != null)
            mForm.Load -= OnLoad;
         else
            if (mcontrol != null)
            mcontrol.Load -= OnLoad;

         mainControl = null;
      }

      /// <summary>
      /// Opens the provider's tables on every call, so lookups also work before Load has run; def
      /// is passed as the fallback.
      /// </summary>
      public string GetString(string key, string def) {
         translator.OpenTables(tables);
         return translator.GetLangString(key, def);
      }
      public string GetString(string key) {
         translator.OpenTables(tables);
         return translator[key];
      }

      #region Component Designer generated code

      /// <summary>
      /// Освободить все используемые ресурсы.
      /// </summary>
      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
      }

      #endregion
   }
}
