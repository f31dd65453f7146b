/* Stand-in for the runtime's GeneXus.Data: a data store is a connection string
   from the program's config file, opened on SQLite (Mono.Data.Sqlite) when first
   used, in place of SQL Server. */
namespace GeneXus.Data {
   using System;
   using System.Configuration;
   using Mono.Data.Sqlite;
   using GeneXus.Application;

   public interface IGxDataStore
   {
      SqliteConnection Connection { get; }
   }

   public class GxDataStore : IGxDataStore
   {
      private String connectionString ;
      private SqliteConnection connection ;

      public GxDataStore( String connectionString )
      {
         this.connectionString = connectionString;
      }

      public SqliteConnection Connection
      {
         get
         {
            if ( connection == null )
            {
               connection = new SqliteConnection( connectionString);
               connection.Open( );
            }
            return connection ;
         }
      }

      public void Close( )
      {
         if ( connection != null )
         {
            connection.Dispose( );
            connection = null;
         }
      }
   }

   public class DataStoreUtil
   {
      public static void LoadDataStores( IGxContext context )
      {
         foreach ( ConnectionStringSettings setting in ConfigurationManager.ConnectionStrings )
         {
            ((GxContext)context).dataStores[setting.Name] = new GxDataStore( setting.ConnectionString);
         }
      }
   }
}
