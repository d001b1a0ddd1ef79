using System;

using System.Collections.Generic;

using System.Text;






namespace ProxyUI {
   /// <summary>
   /// Список цепочек прокси-серверов
   /// </summary>
   class ChainList : List<ProxyList> {
      public ChainList() : base() { }
   }


   /// <summary>
   /// Цепочка прокси-серверов
   /// </summary>
   class ProxyList : List<Proxy> {

      private string name = "";
      /// <summary>
      /// Имя цепочки(в книге соответствий)
      /// </summary>
      public string Name {
         get { return name; }
         set { name = value; }
      }

      /// <summary>
      /// Если true то список является специальным, 
      /// и представляет собой блокировку определенных хостов (или всех)
      /// </summary>
      public bool IsBlocked { get; set; }


      /// <summary>
      /// Конструкторы
      /// </summary>
      public ProxyList() : base() { }
      public ProxyList(IEnumerable<Proxy> list) : base(list) { }
      /// <summary>
      /// With cloneProxies the chain holds copies of each proxy, so edits do not reach the source
      /// entries.
      /// </summary>
      public ProxyList(IEnumerable<Proxy> list, bool cloneProxies) {
         if (!cloneProxies) {
            this.AddRange(list);
            return;
         }
         foreach (Proxy proxy in list) {
            this.Add(new Proxy(proxy));
         }
      }


      /// <summary>
      /// Создает нову цепочку с копиями элеметов
      /// </summary>
      public ProxyList Clone() {
         // A blocking list stays a blocking list and has no proxies to copy.
         if (IsBlocked)
            return CreateBlocked();
         return new ProxyList(this, true);
      }

      /// <summary>
      /// Exact, case-sensitive match on Name. The first match wins, and null means none.
      /// </summary>
      public Proxy FindByName(string entryName) {
         foreach (Proxy item in this) {
            if (item.Name == entryName) {
               return item;
            }
         }
         return null;
      }

      /// <summary>
      /// Выдает строку представляющую список
      /// </summary>
      public override string ToString() {
         return name;
      }
      /// <summary>
      /// Выдает строку представляющую все серверы в списке
      /// </summary>
      public string ToString(int maxProxies) {
         // The blocked check comes first because a blocked list is also empty and would otherwise
         // read as a direct connection.
         if (IsBlocked)
            return Globals.GetString("BLOCK"); // "Блокировка";
         if (this.Count == 0 || this[0] == null)
            return Globals.GetString("DIRECT"); // "Прямое соедение";
         string result = this[0].ToString(Proxy.Format.Name);
         // Example: 5 proxies with maxProxies 3 shows the first three names followed by "...".
         for (int i = 1; i < Math.Min(maxProxies, this.Count); i++) {
            result += ", " + this[i].ToString(Proxy.Format.Name);
         }
         if (this.Count > maxProxies)
            result += "...";
         return result;
      }

      /// <summary>
      /// Создает прокси-список который является специальным, и представляет собой блокировку определенных хостов (или всех)
      /// </summary>
      public static ProxyList CreateBlocked() {
         ProxyList result = new ProxyList();
         result.IsBlocked = true;
         return result;
      }


   }
}
