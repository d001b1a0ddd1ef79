using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// Tool strip button bound to a command trigger.
/// </summary>
public sealed class CommandButton : ToolStripButton
{
	HotKeyTrigger entrust_;
	IContainer components;

	public CommandButton()
	{
		InitializeComponent();
	}

	public CommandButton(IContainer container)
	{
		container.Add(this);

		InitializeComponent();
	}

	/// <summary>
	/// Enabled button.
	/// </summary>
	/// <returns></returns>
	public bool IsEnabledState()
	{
		return base.Enabled;
	}

	/// <summary>
	/// Command that is triggered when the button is pressed.
	/// </summary>
	/// <returns></returns>
	public HotKeyTrigger GetCommand()
	{
		return entrust_;
	}

	/// <summary>
	/// Set a command to the button.
	/// </summary>
	/// <param name="e"></param>
	public void SetCommand(HotKeyTrigger e)
	{
		// The handler is moved from the old trigger to the new one so a replaced command no longer
		// drives this button.
		if (entrust_ != null)
			entrust_.RemoveExecuteHandler(OnStarted);
		entrust_ = e;
		if (entrust_ != null)
		{
			entrust_.AddExecuteHandler(OnStarted);
			base.Enabled = entrust_.GetEnabled();
		}
	}

	/// <summary>
	/// Called when the command raises its event.
	/// </summary>
	/// <param name="o"></param>
	/// <param name="unused"></param>
	void OnStarted(object o, EventArgs unused)
	{
		// Enabled state is refreshed each time the trigger fires.
		base.Enabled = entrust_.GetEnabled();
	}

	protected override void OnClick(EventArgs e)
	{
		if (entrust_ != null)
		{
			// The trigger runs before the base Click event, so Click handlers see its effects.
			entrust_.RaiseTriggered();
		}
		base.OnClick(e);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
	}
}
