/*
 * Shows modal messages to the user through two paths. The Show* methods format a translated text
 * and call MessageBox.Show with an icon and a translated caption. The Prompt* methods and
 * ShowMessage pass their arguments on to MessageDialog instead. Before showing anything, the Show*
 * methods set the shared translator's XPath template, which changes translator state for later
 * lookups.
 */
using System.Windows.Forms;

internal static class MessageBoxes
{
    public static bool PromptQuestion(string q, string r, params object[] s)
    {
        return MessageDialog.ShowMessageDialog(DialogIcon.Question, q, r, s);
    }

    public static void ShowError(string q, string r, params object[] s)
    {
        Translator translator = AppRuntime.GetTranslator();
        translator.SetXPathTemplate(new string[]
        {
            "",
            StringTable.Get(1034133411)
        });
        // SelectText picks the text from q and r, and string.Format then fills its placeholders
        // from s; a placeholder index past the end of s throws FormatException. The caption key
        // differs per method: "0" here, "2" for warnings and "1" for information.
        MessageBox.Show(string.Format(AppRuntime.GetTranslator().SelectText(q, r), s), AppRuntime.GetTranslator().Translate("0"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    public static void ShowWarning(string q, string r, params object[] s)
    {
        Translator translator = AppRuntime.GetTranslator();
        translator.SetXPathTemplate(new string[]
        {
            "",
            StringTable.Get(1034133411)
        });
        MessageBox.Show(string.Format(AppRuntime.GetTranslator().SelectText(q, r), s), AppRuntime.GetTranslator().Translate("2"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
    }

    public static void ShowInformation(string q, string r, params object[] s)
    {
        Translator translator = AppRuntime.GetTranslator();
        translator.SetXPathTemplate(new string[]
        {
            "",
            StringTable.Get(1034133411)
        });
        MessageBox.Show(string.Format(AppRuntime.GetTranslator().SelectText(q, r), s), AppRuntime.GetTranslator().Translate("1"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    }

    public static void ShowMessage(string q, string r, params object[] s)
    {
        // The dialog's result is discarded here; PromptMessage returns it instead.
        MessageDialog.ShowConfirmationDialog(DialogIcon.Information, q, r, s);
    }

    public static bool PromptMessage(string q, string r, params object[] s)
    {
        return MessageDialog.ShowConfirmationDialog(DialogIcon.Question, q, r, s);
    }
}
