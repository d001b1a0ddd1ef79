using System;
using System.Security.Principal;

namespace ProxyUI {
   static class Protect {
      public static string HardwareId {
         get {
            return Globals.Service.HardwareId;
         }
      }

      public static string RegistrationName {
         get {
            return Globals.Service.RegistrationName;
         }
      }

      public static bool IsTrial {
         get {
            // Only an exactly empty registration name counts as trial; a null name does not.
            return RegistrationName == string.Empty;
         }
      }

      public static uint LeftTrialDays {
         get {
            return Globals.Service.LeftTrialDays;
         }
      }

      public static bool TrialExpired {
         get {
            // Expired only while in trial; a registered copy is never expired whatever the day
            // count.
            return IsTrial && LeftTrialDays == 0;
         }
      }

      /// <summary>
      /// The account the program runs under, as the system names it (domain and user on Windows,
      /// the user name under Mono).
      /// </summary>
      public static string GetAccountDetails() {
         return WindowsIdentity.GetCurrent().Name;
      }

      public static string GetAccountName() {
         return Environment.UserName;
      }

      /// <summary>
      /// The role the process holds when it runs elevated; empty when it does not. Under Mono the
      /// administrator role is held by root.
      /// </summary>
      public static string GetElevationDetails() {
         if (new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator))
            return WindowsBuiltInRole.Administrator.ToString();
         return string.Empty;
      }

      /// <summary>
      /// Normal rights: any account but a guest. Mono reports no account in the user role, so that
      /// role is not asked.
      /// </summary>
      public static bool IsRunningWithNormalRights() {
         return !new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Guest);
      }
   }
}
