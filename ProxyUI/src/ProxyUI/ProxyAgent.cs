/*
 * Holds an editable copy of a proxy. ApplyChanges writes every field back into the original and
 * returns it; the connect-port list stays shared by reference.
 */
namespace ProxyUI {
   class ProxyAgent : Proxy {
      private Proxy baseProxy;
      public ProxyAgent(Proxy proxy)
         : base(proxy) {
         baseProxy = proxy;
      }

      internal Proxy BaseProxy {
         get { return baseProxy; }
      }

      public Proxy ApplyChanges() {
         baseProxy.Assign(this);
         return baseProxy;
      }
   }

}
