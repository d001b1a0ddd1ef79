/*
 * Shows translated message boxes. Error, Warning and Information look up key in the translator's
 * Messages table with msg as the fallback, format it with args and take the caption from the same
 * table. Question, CustomInfo and CustomQuestion hand key, msg and args to CustomMessageBox.
 */
using System;



using System.Windows.Forms;



namespace ProxyUI {
   internal static class Message {



      public static bool Question(string key, string msg, params object[] args) {
         return CustomMessageBox.ShowSimple(CustomMessageBoxType.Question, key, msg, args);
      }

      public static void Error(string key, string msg, params object[] args) {

         Globals.Translator.OpenTables("", "Messages");
         // The translated template goes through String.Format, so its placeholders must match
         // args: "Port {0} busy" with 80 gives "Port 80 busy", and a placeholder with no argument
         // throws FormatException.
         MessageBox.Show(String.Format(Globals.Translator.GetLangString(key, msg), args), Globals.Translator["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
         
      }
      public static void Warning(string key, string msg, params object[] args) {

         Globals.Translator.OpenTables("", "Messages");
         MessageBox.Show(String.Format(Globals.Translator.GetLangString(key, msg), args), Globals.Translator["Warning"], MessageBoxButtons.OK, MessageBoxIcon.Warning);

         
      }
      public static void Information(string key, string msg, params object[] args) {

         Globals.Translator.OpenTables("", "Messages");
         MessageBox.Show(String.Format(Globals.Translator.GetLangString(key, msg), args), Globals.Translator["Information"], MessageBoxButtons.OK, MessageBoxIcon.Information);
        
        
      }

      public static void CustomInfo(string key, string msg, params object[] args) {
         CustomMessageBox.Show(CustomMessageBoxType.Information, key, msg, args);
      }
      public static bool CustomQuestion(string key, string msg, params object[] args) {
         return CustomMessageBox.Show(CustomMessageBoxType.Question, key, msg, args);
      }
   }


}
