using System;
using System.Windows.Forms;

namespace ProxyUI {
enum CustomMessageBoxType { Information, Error, Warning, Question }

sealed partial class CustomMessageBox : Form
{
	/// <summary>
	/// Starts as the enum's default value; the constructor applies it, and the static factories
	/// replace it through SetMessageType before showing.
	/// </summary>
	CustomMessageBoxType iMessageType;

	CustomMessageBox()
	{
		InitializeComponent();
		SetMessageType(iMessageType);
	}

	/// <summary>
	/// Resets the No button and cancel target first, so a type change from YesNo back to a
	/// single-button type leaves no stale No button. Types not listed keep the previous icon and
	/// title.
	/// </summary>
	void SetMessageType(CustomMessageBoxType messageType)
	{
		iMessageType = messageType;
		buttonNo.Visible = false;
		CancelButton = buttonYes;

		switch (iMessageType)
		{
			case CustomMessageBoxType.Information:
				pictureIcon.Image = System.Drawing.SystemIcons.Information.ToBitmap();
				Text = Globals.GetString("InformationTitle");
				break;

			case CustomMessageBoxType.Error:
				pictureIcon.Image = System.Drawing.SystemIcons.Error.ToBitmap();
				Text = Globals.GetString("ErrorTitle");
				break;

			case CustomMessageBoxType.Warning:
				pictureIcon.Image = System.Drawing.SystemIcons.Warning.ToBitmap();
				Text = Globals.GetString("WarningTitle");
				break;

			case CustomMessageBoxType.Question:
				pictureIcon.Image = System.Drawing.SystemIcons.Question.ToBitmap();
				Text = Globals.GetString("YesNoTitle");
				buttonNo.Visible = true;
				// Esc and the close box map to No here, which returns Cancel and so false to
				// callers.
				CancelButton = buttonNo;
				break;
		}
	}

	public void SetFormattedMessage(string textIndex, string defaultText, object[] args)
	{
		Interfaces.ITranslator translator = Globals.Translator;
		translator.OpenTables(new string[] { string.Empty, "Messages", "Strings" });
		// The message text doubles as a string.Format pattern, so literal braces in a localized or
		// default text must be doubled or Format throws.
		var format = Globals.Translator.GetLangString(textIndex, defaultText);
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

	void CustomMessageBox_Load(object sender, EventArgs e)
	{
		Interfaces.ITranslator translator = Globals.Translator;
		translator.OpenTables(new string[] { string.Empty, "Strings" });
		// Button captions are set on Load, not in SetMessageType, so they follow whatever type was
		// set last before the dialog is shown.
		if (iMessageType == CustomMessageBoxType.Question)
		{
			buttonYes.Text = translator["LogYes"];
			buttonNo.Text = translator["LogNo"];
		}
		else
		{
			buttonYes.Text = translator["ОК"];
		}
	}

	/// <summary>
	/// Show a dialog. If this message was configured as don't show again assume "OK" and return without displaying anything. Otherwise, display the dialog and return when the user dismisses it.
	/// </summary>
	/// <param name="messageType">The type of dialog to display</param>
	/// <param name="textIndex">The localized text index for the dialog message</param>
	/// <returns>true - the user pressed OK; otherwise false</returns>
	public static bool Show(CustomMessageBoxType messageType, string textIndex)
	{
		return Show(messageType, textIndex, textIndex, new object[0]);
	}

	/// <summary>
	/// Show a dialog. If this message was configured as don't show again assume "OK" and return without displaying anything. Otherwise, display the dialog and return when the user dismisses it.
	/// </summary>
	/// <param name="messageType">The type of dialog to display</param>
	/// <param name="textIndex">The localized text index for the dialog message</param>
	/// <param name="defaultText">The message format used when no localized text is found</param>
	/// <param name="formatArgs">The arguments to the message format</param>
	/// <returns>true - the user pressed OK; otherwise false</returns>
	public static bool Show(CustomMessageBoxType messageType, string textIndex, string defaultText, object[] formatArgs)
	{
		// A remembered choice is always treated as OK, even if the user had pressed No when
		// ticking the box.
		if (Globals.Settings.IsHideMessage(textIndex))
		{
			return true;
		}

		var messageForm = new CustomMessageBox();
		messageForm.SetFormattedMessage(textIndex, defaultText, formatArgs);
		// Must come after SetFormattedMessage only for readability; the two touch different
		// controls, but SetMessageType must run before ShowDialog so Load sees the right type.
		messageForm.SetMessageType(messageType);
		Interfaces.ITranslator translator = Globals.Translator;
		translator.OpenTables(new string[] { string.Empty, "Messages", "Strings" });
		messageForm.checkNoAsk.Text = translator.GetLangString("DontAsk1", "Не спрашивать повторно");
		var result = messageForm.ShowDialog();
		// The choice is remembered whenever the box is ticked, regardless of which button closed
		// the dialog.
		if (messageForm.checkNoAsk.Checked)
		{
			Globals.Settings.HideMessage(textIndex, true);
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
	public static bool ShowSimple(CustomMessageBoxType messageType, string textIndex, string defaultText, object[] formatArgs)
	{
		var messageForm = new CustomMessageBox();
		messageForm.SetFormattedMessage(textIndex, defaultText, formatArgs);
		messageForm.SetMessageType(messageType);
		messageForm.SetRememberVisible(false);
		return messageForm.ShowDialog() == DialogResult.OK;
	}

	public static CustomMessageBox Create(CustomMessageBoxType messageType)
	{
		var o = new CustomMessageBox();
		o.SetMessageType(messageType);
		return o;
	}
}
}
