/* Stand-in for the runtime's GeneXus.Application: the context that holds a
   program's data stores by name, its theme and its error code. */
namespace GeneXus.Application {
   using System;
   using System.Collections.Generic;
   using GeneXus.Data;

   public interface IGxContext
   {
      short Gx_err { get; set; }
      IGxDataStore GetDataStore( String name );
      void SetDefaultTheme( String theme );
      void SetSubmitInitialConfig( IGxContext callerContext );
      void CloseConnections( );
   }

   public class GxContext : IGxContext
   {
      internal Dictionary<String, GxDataStore> dataStores = new Dictionary<String, GxDataStore>( ) ;
      private String theme ;

      public short Gx_err { get; set; }

      public IGxDataStore GetDataStore( String name )
      {
         GxDataStore dataStore ;
         dataStores.TryGetValue( name, out dataStore);
         return dataStore ;
      }

      public void SetDefaultTheme( String theme )
      {
         this.theme = theme;
      }

      public void SetSubmitInitialConfig( IGxContext callerContext )
      {
         theme = ((GxContext)callerContext).theme;
      }

      public void CloseConnections( )
      {
         foreach ( GxDataStore dataStore in dataStores.Values )
         {
            dataStore.Close( );
         }
      }
   }
}
