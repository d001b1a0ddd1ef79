/*
 * Lists the language files in a directory. Each top-level *.xml file that loads becomes an entry
 * keyed by its file name without extension and shown by the root element's name attribute.
 */
using System;

using System.Collections.Generic;


using System.IO;

using System.Xml;



namespace ProxyUI
{
   class LangList : List<LangInfo> {

      public LangList(string dir) {
         Load(dir);
      }


      public void Load(string dir) {
         Clear();
         string[] files;
         // A missing or unreadable directory leaves the list empty; a file that fails to parse is
         // skipped.
         try {
            files = Directory.GetFiles(dir, "*.xml", SearchOption.TopDirectoryOnly);
         } catch {
            return;
         }

         XmlDocument doc = new XmlDocument();

         foreach (string file in files) {
            try {
               doc.Load(file);
               string name = doc.DocumentElement.GetAttribute("name");

               LangInfo info = new LangInfo();
               info.name = name;
               info.fileName = Path.GetFileNameWithoutExtension(file);
               // A blank or missing name attribute falls back to the file name.
               if (name.Trim() == string.Empty)
                  info.name = info.fileName;
               this.Add(info);


            } catch {
            }

         }
      }

   }

}
