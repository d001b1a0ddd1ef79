using System;

using System.Collections.Generic;




namespace ProxyUI {
   /// <summary>
   /// Хранит настройки прокси-сервера
   /// </summary>
   class Proxy {

      /// <summary>
      /// Параметры форматирования
      /// </summary>
      [Flags]
      public enum Format {
         /// <summary>
         /// Формат хоста, именно для перехода
         /// </summary>
         Address = 0,
         /// <summary>
         /// Формат имени, из адресной книги(если имя отсутствует то могут возвращать Address формат)
         /// </summary>
         Name = 1,
         /// <summary>
         /// Включать-отключать логин в формат
         /// </summary>
         Login = 2
      }

      private int id = -1;
      /// <summary>
      /// Номер записи в адресной книге, <0 если прокси-сервер является временным
      /// </summary>
      public int Id {
         get { return id; }
         set { id = value; }
      }

      private string name;
      /// <summary>
      /// Имя записи в адресной книге(дружественное имя), null либо "" если прокси-сервер является временным
      /// </summary>
      public string Name {
         get { return name; }
         set { name = value; }
      }

      /// <summary>
      /// Возвращает строковое представление класса
      /// Если имя пустое - адрес сервера, иначе - имя сервера, к нему же добавляем пользователя
      /// </summary>
      public string DisplayName {
         get {
            return ToString();
         }
      }


      private ProxyType type = ProxyType.Unknown;
      /// <summary>
      /// Тип прокси-сервера
      /// </summary>
      public ProxyType Type {
         get { return type; }
         set { type = value; }
      }

      private string host = "";
      /// <summary>
      /// Хост(сервер)
      /// </summary>
      public string Host {
         get { return host; }
         set { host = value; }
      }

      /// <summary>
      /// Возвращает строку в формате HOST:PORT
      /// </summary>
      public string FullHost {
         get { return ToString(Format.Address); }
      }
      private ushort port;
      /// <summary>
      /// Порт подключения
      /// </summary>
      public ushort Port {
         get { return port; }
         set { port = value; }
      }


      private bool useAuthentication;
      /// <summary>
      /// Используется ли аутентификация
      /// </summary>
      public bool UseAuthentication {
         get { return useAuthentication; }
         set { useAuthentication = value; }
      }

      private string login = "";
      /// <summary>
      /// Имя пользователя
      /// </summary>
      public string Login {
         get { return login; }
         set { login = value; }
      }

      private string password = "";
      /// <summary>
      /// Пароль пользователя
      /// </summary>
      public string Password {
         get { return password; }
         set { password = value; }
      }

      private List<int> httpConnectPorts = new List<int>();
      /// <summary>
      /// Работает только с HTTP прокси
      /// </summary>
      public List<int> HttpConnectPorts {
         get { return httpConnectPorts; }
      }


      /// <summary>
      /// Конструктор
      /// </summary>
      public Proxy() { }
      public Proxy(Proxy proxy) {
         Assign(proxy);
      }

      /// <summary>
      /// Перезаписывает все значения
      /// </summary>
      public void Assign(Proxy proxy) {
         id = proxy.id;
         name = proxy.name;
         type = proxy.type;
         host = proxy.host;
         port = proxy.port;
         useAuthentication = proxy.useAuthentication;
         login = proxy.login;
         password = proxy.password;
         // The port list is shared, not copied, so copies and the source see each other's changes
         // to it.
         httpConnectPorts = proxy.httpConnectPorts;
      }

      /// <summary>
      /// Выдает имя или адрес прокси
      /// </summary>
      public override string ToString() {
         return ToString(Format.Name | Format.Login);
      }

      /// <summary>
      /// Выдает имя или адрес прокси в указанном формате
      /// </summary>
      /// <param name="format">Формат вывода</param>
      /// <returns>Отформатированная строка</returns>
      public string ToString(Format format) {
         // Address is 0, so it cannot be tested as a flag; it is simply the result when Name is
         // absent.
         bool showname = (format & Format.Name) == Format.Name;
         bool showlogin = (format & Format.Login) == Format.Login;

         // A whitespace-only name counts as no name and falls through to the address form.
         if (showname && name != null && name.Trim() != "")
            return name;
         string result = "";
         // A null login would pass this test and add "@"; only "" is skipped.
         if (showlogin && login != "")
            result += login + "@";
         result += host + ":" + port.ToString();
         return result;
      }
   }

}
