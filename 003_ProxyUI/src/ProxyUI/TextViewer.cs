using System;
using System.Windows.Forms;

namespace ProxyUI
{
	// Build placeholder until this window is written or joined.
	class TextViewer
	{
		public static void Show(string caption, string header, string text) { }
	}
}
