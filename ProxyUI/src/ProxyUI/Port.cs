namespace ProxyUI {
   /// <summary>
   /// Сложный порт - он может содержать как одиночный порт, так и диапазон.
   /// </summary>
   class Port {
      private int port1;
      /// <summary>
      /// Номер порта
      /// </summary>
      public int Port1 {
         get { return port1; }
      }

      private int port2;
      /// <summary>
      /// Номер второго порта(используется только при определении диапазона)
      /// </summary>
      public int Port2 {
         get { return port2; }
      }

      /// <summary>
      /// Если сложный порт содержит диапазон то возвращает true
      /// </summary>
      public bool IsRange {
         // A second port of zero means a single port, so a range ending at port 0 cannot be
         // stored.
         get { return port2 != 0; }
      }

      /// <summary>
      /// Конструктор.
      /// </summary>
      /// <param name="port">Порт</param>
      public Port() { }
      public Port(int port) {
         port1 = port;
      }
      public Port(int port, int port2) {
         port1 = port;
         this.port2 = port2;
      }
      /// <summary>
      /// Copy constructor; both numbers are copied.
      /// </summary>
      public Port(Port port) {
         port1 = port.port1;
         port2 = port.port2;
      }

   }
}
