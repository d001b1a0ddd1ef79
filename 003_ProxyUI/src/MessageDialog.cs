using System;
using System.Windows.Forms;

public sealed partial class MessageDialog : Form
{
	/// <summary>
	/// Starts as the enum's default value; the constructor applies it, and the static factories
	/// replace it through SetMessageType before showing.
	/// </summary>
	DialogIcon iMessageType;

	MessageDialog()
	{
		InitializeComponent();
		SetMessageType(iMessageType);
	}

	/// <summary>
	/// Resets the No button and cancel target first, so a type change from YesNo back to a
	/// single-button type leaves no stale No button. Types not listed keep the previous icon and
	/// title.
	/// </summary>
	void SetMessageType(DialogIcon messageType)
	{
		iMessageType = messageType;
		buttonNo.Visible = false;
		CancelButton = buttonYes;

		switch (iMessageType)
		{
			case DialogIcon.Information:
				pictureIcon.Image = System.Drawing.SystemIcons.Information.ToBitmap();
				Text = AppRuntime.UnprotectValue("InformationTitle");
				break;

			case DialogIcon.Error:
				pictureIcon.Image = System.Drawing.SystemIcons.Error.ToBitmap();
				Text = AppRuntime.UnprotectValue("ErrorTitle");
				break;

			case DialogIcon.Warning:
				pictureIcon.Image = System.Drawing.SystemIcons.Warning.ToBitmap();
				Text = AppRuntime.UnprotectValue("WarningTitle");
				break;

			case DialogIcon.YesNo:
				pictureIcon.Image = System.Drawing.SystemIcons.Question.ToBitmap();
				Text = AppRuntime.UnprotectValue("YesNoTitle");
				buttonNo.Visible = true;
				// Esc and the close box map to No here, which returns Cancel and so false to
				// callers.
				CancelButton = buttonNo;
				break;
		}
	}

	public void SetFormattedMessage(string textIndex, string defaultText, object[] args)
	{
		Translator translator = AppRuntime.GetProfileStore();
		translator.Preload(new string[] { string.Empty, "FacialDevelopTextServerUnavail", "ProgramError" });
		// The message text doubles as a string.Format pattern, so literal braces in a localized or
		// default text must be doubled or Format throws.
		var format = AppRuntime.GetProfileStore().GetText(textIndex, defaultText);
		SetMessageText(string.Format(format, args));
	}

	public string GetMessageText()
	{
		return labelMessageText.Text;
	}

	public void SetMessage(string text)
	{
		SetMessageText(text);
	}

	public bool IsRememberVisible()
	{
		return checkNoAsk.Visible;
	}

	public void SetRememberVisible(bool value)
	{
		checkNoAsk.Visible = value;
	}

	public bool IsRememberChecked()
	{
		return checkNoAsk.Checked;
	}

	public void SetRememberChecked(bool value)
	{
		checkNoAsk.Checked = value;
	}

	public string GetRememberText()
	{
		return checkNoAsk.Text;
	}

	public void SetRememberText(string value)
	{
		checkNoAsk.Text = value;
	}

	void SetMessageText(string text)
	{
		labelMessageText.Text = text;
	}

	void MessageDialog_Load(object sender, EventArgs e)
	{
		Translator translator = AppRuntime.GetProfileStore();
		translator.Preload(new string[] { string.Empty, "ProgramError" });
		// Button captions are set on Load, not in SetMessageType, so they follow whatever type was
		// set last before the dialog is shown.
		if (iMessageType == DialogIcon.YesNo)
		{
			buttonYes.Text = translator.GetText("LogYes");
			buttonNo.Text = translator.GetText("LogNo");
		}
		else
		{
			buttonYes.Text = translator.GetText("ОК");
		}
	}

	/// <summary>
	/// Show a dialog. If this message was configured as don't show again assume "OK" and return without displaying anything. Otherwise, display the dialog and return when the user dismisses it.
	/// </summary>
	/// <param name="messageType">The type of dialog to display</param>
	/// <param name="textIndex">The localized text index for the dialog message</param>
	/// <returns>true - the user pressed OK; otherwise false</returns>
	public static bool ShowConfirmation(DialogIcon messageType, string textIndex)
	{
		return ShowConfirmationDialog(messageType, textIndex, textIndex, new object[0]);
	}

	/// <summary>
	/// Show a dialog. If this message was configured as don't show again assume "OK" and return without displaying anything. Otherwise, display the dialog and return when the user dismisses it.
	/// </summary>
	/// <param name="messageType">The type of dialog to display</param>
	/// <param name="textIndex">The localized text index for the dialog message</param>
	/// <param name="defaultText">The message format used when no localized text is found</param>
	/// <param name="formatArgs">The arguments to the message format</param>
	/// <returns>true - the user pressed OK; otherwise false</returns>
	public static bool ShowConfirmationDialog(DialogIcon messageType, string textIndex, string defaultText, object[] formatArgs)
	{
		// A remembered choice is always treated as OK, even if the user had pressed No when
		// ticking the box.
		if (AppRuntime.GetConfiguration().ShouldNotAsk(textIndex))
		{
			return true;
		}

		var messageForm = new MessageDialog();
		messageForm.SetFormattedMessage(textIndex, defaultText, formatArgs);
		// Must come after SetFormattedMessage only for readability; the two touch different
		// controls, but SetMessageType must run before ShowDialog so Load sees the right type.
		messageForm.SetMessageType(messageType);
		Translator translator = AppRuntime.GetProfileStore();
		translator.Preload(new string[] { string.Empty, "FacialDevelopTextServerUnavail", "ProgramError" });
		messageForm.checkNoAsk.Text = translator.GetText("DontAsk1", "Не спрашивать повторно");
		var result = messageForm.ShowDialog();
		// The choice is remembered whenever the box is ticked, regardless of which button closed
		// the dialog.
		if (messageForm.checkNoAsk.Checked)
		{
			AppRuntime.GetConfiguration().SetDontAsk(textIndex, true);
		}

		return result == DialogResult.OK;
	}

	/// <summary>
	/// Show a dialog without the "don't ask again" option and return when the user dismisses it.
	/// </summary>
	/// <param name="messageType">The type of dialog to display</param>
	/// <param name="textIndex">The localized text index for the dialog message</param>
	/// <param name="defaultText">The message format used when no localized text is found</param>
	/// <param name="formatArgs">The arguments to the message format</param>
	/// <returns>true - the user pressed OK or Yes; otherwise false</returns>
	public static bool ShowMessageDialog(DialogIcon messageType, string textIndex, string defaultText, object[] formatArgs)
	{
		var messageForm = new MessageDialog();
		messageForm.SetFormattedMessage(textIndex, defaultText, formatArgs);
		messageForm.SetMessageType(messageType);
		messageForm.SetRememberVisible(false);
		return messageForm.ShowDialog() == DialogResult.OK;
	}

	public static MessageDialog CreateWithKind(DialogIcon messageType)
	{
		var o = new MessageDialog();
		o.SetMessageType(messageType);
		return o;
	}
}
