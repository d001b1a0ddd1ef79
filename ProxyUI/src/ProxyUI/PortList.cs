using System;

using System.Collections.Generic;

using System.Text;



namespace ProxyUI {

   /// <summary>
   /// Список сложных портов
   /// </summary>
   class PortList : List<Port> {
      public PortList() : base() { }
      public PortList(IEnumerable<Port> list) : base(list) { }
      /// <summary>
      /// With clonePorts the new list holds copies, so changing a port in it does not touch the
      /// source list.
      /// </summary>
      public PortList(IEnumerable<Port> list, bool clonePorts) {
         if (!clonePorts) {
            this.AddRange(list);
            return;
         }
         foreach (Port port in list) {
            this.Add(new Port(port));
         }
      }

      /// <summary>
      /// Создает нову копию списка
      /// </summary>
      /// <returns>Копия списка с копиями элеметов</returns>
      public PortList Clone() {
         return new PortList(this, true);
      }

      /// <summary>
      /// A null list only validates. Example: "80, 33-69" adds (80,0) and (33,69). "70-20" is still
      /// added but makes the result false.
      /// </summary>
      public static bool TryParse(string s, PortList list) {
         string[] arr = s.Split(',');
         bool result = true;

         foreach (string item in arr) {
            ushort p1 = 0, p2 = 0;
            string[] ports = item.Split('-');
            // Text that is not a number, or is above 65535, stops parsing at once; earlier ports
            // stay in the list.
            if (ports.Length > 1 && !UInt16.TryParse(ports[1].Trim(), out p2))
               return false;
            // An empty element, as in "80,,90" or a trailing comma, fails here because an empty
            // string is not a number.
            if (!UInt16.TryParse(ports[0].Trim(), out p1))
               return false;
            if (ports.Length > 1 && p2 < p1)
               result = false;

            if (list != null)
               list.Add(new Port(p1, p2));
         }

         return result;
      }

      public static bool CheckString(string s) {
         return TryParse(s, null);
      }

      /// <summary>
      /// Парсит строку и возвращает список портов
      /// </summary>
      /// <param name="s">Строка содержащая список портов
      /// </param>
      /// <returns>
      /// PortList 
      /// null если строка пустая или содержит ошибки
      /// </returns>
      ///<example>
      ///80, 33-69, 70, 80
      ///возвратит список из четырех сложных портов(одиночных и диапазонов)
      ///</example>
      public static PortList Parse(string s) {
         // Blank input gives null, the same as malformed input.
         if (s.Trim() == string.Empty)
            return null;

         PortList list = new PortList();
         if (!TryParse(s, list))
            return null;

         return list;
      }


      public override string ToString() {
         StringBuilder sb = new StringBuilder();
         foreach (Port port in this) {
            if (port.IsRange)
               sb.Append(port.Port1 + "-" + port.Port2 + ", ");
            else
               sb.Append(port.Port1 + ", ");
         }
         // Example: ports 80 and 33-69 give "80, 33-69"; Trim drops the trailing space so TrimEnd
         // can drop the final comma.
         return sb.ToString().Trim().TrimEnd(',');
      }

   }

}
