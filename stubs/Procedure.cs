/* Stand-in for the runtime's GeneXus.Procedure: the base class of the
   generated procedures and data providers. */
namespace GeneXus.Procedure {
   using System;
   using System.Globalization;
   using System.Threading;
   using GeneXus.Application;

   public abstract class GXProcedure
   {
      protected IGxContext context ;
      public bool IsMain ;

      public abstract void initialize( );

      public abstract void cleanup( );

      protected void exitApplication( )
      {
         /* The program's connections are closed by cleanup; nothing else is left to end. */
      }

      protected WaitCallback PropagateCulture( WaitCallback callback )
      {
         CultureInfo culture = Thread.CurrentThread.CurrentCulture;
         CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;
         return delegate( Object state )
         {
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = uiCulture;
            callback( state);
         };
      }
   }
}
