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

   }
}
