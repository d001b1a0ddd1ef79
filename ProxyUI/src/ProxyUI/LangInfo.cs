namespace ProxyUI
{
   /// <summary>
   /// A language file found in the languages folder: its display name and its file name without
   /// extension.
   /// </summary>
   class LangInfo {
      public string name;
      public string fileName;
   }
}
