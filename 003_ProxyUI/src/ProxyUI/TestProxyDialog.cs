using System;
using System.Windows.Forms;

namespace ProxyUI
{
	// Build placeholder until this window is written or joined.
	class TestProxyDialog : Form
	{
		public TestProxyDialog(IWin32Window owner) { }
		public void PerformTest(Proxy proxy) { }
		public bool DetectType(Proxy proxy) { return false; }
	}
}
