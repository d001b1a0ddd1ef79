/*
 * A drop-down-list combo box for choosing a route: the main proxy, a direct connection, blocking,
 * one of the proxies in Globals.Proxies, or a "New proxy..." row that opens a dialog.
 * UpdateProxies rebuilds the rows from Globals and keeps the earlier choice. SelectionCommit turns
 * each committed row into either a remembered choice or an action. The field lastProxyItem holds
 * the last real choice, so the separator, the "new" row, a cancelled dialog and leaving the
 * control all fall back to it. Arrow keys skip the separator, and OnDrawItem paints each row
 * itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ProxyUI {
	class ProxiesComboBox : ComboBox {
		/// <summary>
		/// Last committed selectable row, set by UpdateProxies and SelectionCommit and restored by
		/// OnLeave.
		/// </summary>
		ProxyComboItem lastProxyItem;

		private System.ComponentModel.IContainer components;

		public ProxiesComboBox() {
			InitializeComponent();
		}

		public ProxiesComboBox(System.ComponentModel.IContainer container) {
			container.Add(this);
			InitializeComponent();
		}

		[Browsable(false), DefaultValue(null)]
		public new ProxyComboItem SelectedItem {
			get { return base.SelectedItem as ProxyComboItem;}
			private set { base.SelectedItem = value;}
		}

		public new int SelectedIndex {
			get { return base.SelectedIndex;}
			private set { base.SelectedIndex = value;}
		}


		[Browsable(false), DefaultValue(null)]
		public Proxy SelectedProxy {
			get {
				ProxyComboItem item = SelectedItem;
				if (item == null) { return null;}
				return item.Proxy;
			}

			// Matches by reference against Proxy rows only; with no match the current row stays
			// and is then committed as it is.
			set {
				foreach(ProxyComboItem item in Items) {
					if (item.Type == ProxyComboItemType.Proxy && item.Proxy == value) {
						base.SelectedItem = item;
						break;
					}
				}

				SelectionCommit();
			}
		}

		[Browsable(false)]
		public ProxyComboItemType SelectedType {
			get { return SelectedItem.Type; }
		}


		/// <summary>
		/// Returns the first row of the given type, or -1. With the order UpdateProxies builds,
		/// Main is 0, Direct 1 and Block 2.
		/// </summary>
		int GetIndexByType(ProxyComboItemType type) {
			for(int i = 0; i < Items.Count; i++) {
				ProxyComboItem item = Items[i] as ProxyComboItem;
				if (item != null && item.Type == type) {
					return i;
				}
			}

			return -1;
		}

		public void SelectMainProxy() {
			SelectedIndex = GetIndexByType(ProxyComboItemType.Main);
			SelectionCommit();
		}

		public void SelectDirect() {
			SelectedIndex = GetIndexByType(ProxyComboItemType.Direct);
			SelectionCommit();
		}

		public void SelectBlock() {
			SelectedIndex = GetIndexByType(ProxyComboItemType.Block);
			SelectionCommit();
		}

		public void UpdateProxies() {
			// A proxy's row can move after a rebuild, so a selected proxy is kept by reference and
			// its index found again below. Main, Direct and Block keep their index because they
			// are always added first in this order.
			int index = SelectedIndex;
			Proxy selectedProxy = null;

			if (index >= 0 && SelectedItem.Type == ProxyComboItemType.Proxy) {
				selectedProxy = SelectedProxy;
				index = -1;
			}

			Items.Clear();

			// Rows: Main, Direct, Block, separator at 3, proxies from 4, New last. With two
			// proxies the second is at 5 and New at 6.
			Items.Add(ProxyComboItem.CreateMainProxy(Globals.GetString("MainProxyItem", "Main proxy: {0}"), Globals.MainProxy));
			Items.Add(ProxyComboItem.CreateDirect(Globals.GetString("Direct")));
			Items.Add(ProxyComboItem.CreateBlock(Globals.GetString("Block")));
			Items.Add(ProxyComboItem.CreateSeparator());

			foreach(Proxy proxy in Globals.Proxies) {
				if (proxy == selectedProxy) {
					// Items.Count before the Add is the index the proxy will get.
					index = Items.Count;
				}

				Items.Add(ProxyComboItem.CreateProxy(proxy));
			}

			Items.Add(ProxyComboItem.CreateNew(Globals.GetString("NewProxy", "New proxy...")));
			// With nothing selected before, or a selected proxy that is gone, the main proxy row becomes the default.
			if (index < 0) { index = 0;}
			SelectedIndex = index;
			lastProxyItem = SelectedItem;
		}

		object SelectedValue {set{ }} // for special mono auto databinding

		/// <summary>
		/// Returns null when the dialog is cancelled. Otherwise it returns the object from
		/// Globals.AddProxy, not the dialog's, and saves the config before the list is rebuilt.
		/// </summary>
		static Proxy AddProxy() {
			Proxy proxy = ProxyDialog.NewProxy();

			if (proxy != null) {
				proxy = Globals.AddProxy(proxy);
				Globals.ServiceConfig.Save();

				return proxy;
			}

			return null;
		}

		void SelectionCommit() {
			ProxyComboItem item = SelectedItem;

			if (item.Type == ProxyComboItemType.New) {
				// Reverts to the previous choice before the dialog opens, so a cancel leaves that
				// choice selected.
				SelectedItem = lastProxyItem;
				Proxy proxy = AddProxy();

				if (proxy != null) {
					UpdateProxies();

					// The rebuilt list holds new rows, so the added proxy's row is looked up by
					// reference, then selected and remembered.
					foreach(ProxyComboItem listItem in Items) {
						if (listItem.Type == ProxyComboItemType.Proxy && listItem.Proxy == proxy) {
							SelectedItem = lastProxyItem = listItem;
							break;
						}
					}
				}
			} else if (item.Type == ProxyComboItemType.Separator) {
				SelectedItem = lastProxyItem;
			} else {
				lastProxyItem = item;
			}
		}

		/// <summary>
		/// Commits before listeners run, so their handlers see the corrected row.
		/// </summary>
		protected override void OnSelectionChangeCommitted(EventArgs e) {
			SelectionCommit();
			base.OnSelectionChangeCommitted(e);
		}

		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			if (e.Handled) { return;}

			// Alt+Down/Up only closes an open list. Setting the index again clears the text
			// highlight. Other Alt keys stop here.
			if (e.Alt) {
				if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up) {
					if (DroppedDown) {
						e.Handled = true;

						// reset to remove selection
						int index = SelectedIndex;
						DroppedDown = false;
						SelectedIndex = index;
					}
				}

				return;
			}

			if (e.KeyCode == Keys.Down && !DroppedDown) {
				DroppedDown = true;
				e.Handled = true;
				return;
			}

			// Moves one row and jumps over the separator: Down from Block at 2 lands on 4. These
			// moves are not committed. Return commits them, and OnLeave drops them.
			if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Right) {
				e.Handled = true;
				int index = SelectedIndex + 1;

				if (index < Items.Count) {
					ProxyComboItem item = Items[index] as ProxyComboItem;
					if (item.Type == ProxyComboItemType.Separator) {
						index++;
						if (index < Items.Count) {
							SelectedIndex = index;
						}
					} else {
						SelectedIndex = index;
					}
				}
			}

			if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Left) {
				e.Handled = true;
				int index = SelectedIndex - 1;

				if (index >= 0) {
					ProxyComboItem item = Items[index] as ProxyComboItem;
					if (item.Type == ProxyComboItemType.Separator) {
						index--;
						if (index >= 0) {
							SelectedIndex = index;
						}
					} else {
						SelectedIndex = index;
					}
				}
			}

			// Focusing the parent fires OnLeave, which keeps this row because it was just
			// committed.
			if (e.KeyCode == Keys.Return && !DroppedDown) {
				SelectionCommit();
				Parent.Focus();
			}
		}

		protected override void OnLeave(EventArgs e) {
			// Drops any keyboard move that was not committed.
			SelectedItem = lastProxyItem;
			base.OnLeave(e);
		}

		protected override void OnDrawItem(DrawItemEventArgs e) {
			// Index is -1 when there is no row to paint, such as an empty edit area.
			if (e.Index < 0) { return;}

			ProxyComboItem item = Items[e.Index] as ProxyComboItem;
			if (item == null) { return;} // currently not used for any other types

			if (item.Type == ProxyComboItemType.Separator) {
				// The separator is a line in the drop-down only. In the edit area it is left
				// blank.
				if ((e.State & DrawItemState.ComboBoxEdit) != DrawItemState.ComboBoxEdit) {
					int top = e.Bounds.Top + e.Bounds.Size.Height / 2;
					e.Graphics.DrawLine(new Pen(Color.Gray), e.Bounds.Left, top, e.Bounds.Right, top);
				}
			} else {
				e.DrawBackground();

				string text = item.Text;
				PointF point = e.Bounds.Location;

				if (item.Type == ProxyComboItemType.Proxy) {
					text = item.Proxy.Name;
					SizeF nameSize = e.Graphics.MeasureString(text, e.Font);
					string login = item.Proxy.ToString(Proxy.Format.Login);
					SizeF loginSize = e.Graphics.MeasureString(login, e.Font);

					// The login goes flush right only when name and login both fit, or when the
					// name is blank.
					if (nameSize.Width + loginSize.Width <= e.Bounds.Width || text.Trim() == "") {
						e.Graphics.DrawString(login, e.Font, new SolidBrush(e.ForeColor), e.Bounds.Right - loginSize.Width, e.Bounds.Top);
					}
				} else if (item.Type == ProxyComboItemType.New) {
					SizeF textSize = e.Graphics.MeasureString(text, e.Font);
					// Centres the "New proxy..." text.
					point.X += e.Bounds.Width / 2 - textSize.Width / 2;
				} else if (item.Type == ProxyComboItemType.Main) {
					// The Main row's text is a mask: {0} becomes the main proxy's name, or the
					// Direct text when there is none. Its login shows only in the list, never in
					// the edit area.
					text = string.Format(text, item.Proxy != null? item.Proxy.ToString(Proxy.Format.Name): Globals.GetString("Direct"));
					SizeF textSize = e.Graphics.MeasureString(text, e.Font);

					if (item.Proxy != null && (e.State & DrawItemState.ComboBoxEdit) != DrawItemState.ComboBoxEdit) {
						string login = item.Proxy.ToString(Proxy.Format.Login);
						SizeF loginSize = e.Graphics.MeasureString(login, e.Font);

						if (textSize.Width + loginSize.Width <= e.Bounds.Width) {
							e.Graphics.DrawString(login, e.Font, new SolidBrush(e.ForeColor), e.Bounds.Right - loginSize.Width, e.Bounds.Top);
						}
					}
				}

				e.Graphics.DrawString(text, e.Font, new SolidBrush(e.ForeColor), point);
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// OwnerDrawVariable hands painting to OnDrawItem. DropDownList allows only listed rows.
		/// With IntegralHeight off, the drop-down keeps its 200-pixel height.
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();

			this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.DropDownHeight = 200;
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.IntegralHeight = false;
			this.ResumeLayout(false);
		}
	}


	/// <summary>
	/// One row: its type, display text and proxy. Only Main and Proxy rows carry a proxy. A Proxy
	/// row's text stays empty because it is drawn from Proxy.Name.
	/// </summary>
	class ProxyComboItem {
		ProxyComboItemType type;
		string text;
		Proxy proxy;

		public ProxyComboItem(ProxyComboItemType type, string text, Proxy proxy) {
			this.type = type;
			this.text = text;
			this.proxy = proxy;
		}

		public ProxyComboItemType Type {
			get { return type;}
			set { type = value;}
		}

		public string Text {
			get { return text;}
			set { text = value;}
		}

		public Proxy Proxy {
			get { return proxy;}
			set { proxy = value;}
		}


		public static ProxyComboItem CreateDirect(string text) {
			return new ProxyComboItem(ProxyComboItemType.Direct, text, null);
		}

		public static ProxyComboItem CreateBlock(string text) {
			return new ProxyComboItem(ProxyComboItemType.Block, text, null);
		}

		public static ProxyComboItem CreateMainProxy(string mask, Proxy proxy) {
			return new ProxyComboItem(ProxyComboItemType.Main, mask, proxy);
		}

		public static ProxyComboItem CreateSeparator() {
			return new ProxyComboItem(ProxyComboItemType.Separator, "-", null);
		}

		public static ProxyComboItem CreateProxy(Proxy proxy) {
			return new ProxyComboItem(ProxyComboItemType.Proxy, "", proxy);
		}

		public static ProxyComboItem CreateNew(string text) {
			return new ProxyComboItem(ProxyComboItemType.New, text, null);
		}
	}
}
