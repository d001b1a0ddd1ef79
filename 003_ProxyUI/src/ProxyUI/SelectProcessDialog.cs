using System;
using System.Windows.Forms;

namespace ProxyUI
{
	// Build placeholder until this window is written or joined.
	class SelectProcessDialog : Form
	{
		public string[] SelectedFiles { get { return new string[0]; } }
	}
}
