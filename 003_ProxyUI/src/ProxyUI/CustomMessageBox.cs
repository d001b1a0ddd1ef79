using System;
using System.Windows.Forms;

namespace ProxyUI
{
	// Build placeholder until this window is written or joined.
	enum CustomMessageBoxType { Information, Question }

	class CustomMessageBox : Form
	{
		public string Message;
		public string FlagText;
		public bool FlagChecked;
		public static CustomMessageBox Create(CustomMessageBoxType type) { return new CustomMessageBox(); }
		public static bool ShowSimple(CustomMessageBoxType type, string key, string msg, params object[] args) { return false; }
		public static bool Show(CustomMessageBoxType type, string key, string msg, params object[] args) { return false; }
	}
}
