using System;
using System.Windows.Forms;

namespace ProxyUI
{
	// Build placeholder until this window is written or joined.
	class Shortcut
	{
		public string Path { get { return ""; } }
		public void Load(string path) { }
	}
}
