using System;
using System.Windows.Forms;

namespace ProxyUI
{
	// Build placeholder until this window is written or joined.
	class AboutDialog : Form { }
}
