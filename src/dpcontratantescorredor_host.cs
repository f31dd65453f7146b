/*
 * Opens a WCF web host for dpcontratantescorredor_services at the address in the first argument,
 * or else at a local default on port 8080.
 */
namespace GeneXus.Programs {
   using System;
   using System.ServiceModel.Web;
   using System.Threading;

   public class dpcontratantescorredor_host
   {
      /// <summary>
      /// The caller owns the opened host and must close it; the tests do this with using.
      /// </summary>
      public static WebServiceHost Open( String address )
      {
         WebServiceHost host = new WebServiceHost( typeof( dpcontratantescorredor_services), new Uri( address)) ;
         host.Open( );
         return host ;
      }

      public static void Main( String[] args )
      {
         String address = ( args.Length > 0 ? args[0] : "http://localhost:8080/rest/dpcontratantescorredor" ) ;
         Open( address);
         Console.WriteLine( "Listening on " + address);
         // Main never returns, so the host stays open until the process ends.
         Thread.Sleep( Timeout.Infinite);
      }
   }
}
