/*
 * Tests dpcontratantescorredor through its direct, submit and REST entry points. They run against
 * the SQLite database named by the Default connection string in the config. xUnit makes a new
 * class instance for each test, so each test starts from a freshly seeded table. Parallel runs are
 * disabled because all tests share that one database and one test drops the table.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GeneXus.Programs {
   using System;
   using System.Configuration;
   using System.IO;
   using System.Linq;
   using System.Net;
   using System.Net.Sockets;
   using System.ServiceModel.Web;
   using System.Threading;
   using Mono.Data.Sqlite;
   using GeneXus.Application;
   using GeneXus.Data;
   using GeneXus.Utils;

   public class dpcontratantescorredorTests
   {
      /* The database of the Default data store in the config, made from the shipped schema. */
      public dpcontratantescorredorTests( )
      {
         // DROP TABLE IF EXISTS lets the rebuild work even after a test has dropped the table. Row
         // 3 has a null name, and row 4 matches "acme" but belongs to corredor 8, so the filter
         // must exclude it.
         Run( "DROP TABLE IF EXISTS PCContratanteCorredor;" + File.ReadAllText( "schema.sql") + "INSERT INTO PCContratanteCorredor VALUES (@0, @1, @2, @3), (@4, @5, @6, @7), (@8, @9, @10, @11), (@12, @13, @14, @15)",
              7, 1, "ACME-001", "Acme Sociedad", 7, 2, "beta-acme", "Beta Ltda", 7, 3, "zeta", null, 8, 4, "acme otro", "Otro");
      }

      static void Run( String sql , params Object[] values )
      {
         using ( SqliteConnection connection = new SqliteConnection( ConfigurationManager.ConnectionStrings["Default"].ConnectionString) )
         {
            connection.Open( );
            SqliteCommand command = new SqliteCommand( sql, connection) ;
            for ( int i = 0 ; i < values.Length ; i++ )
            {
               command.Parameters.AddWithValue( "@" + i, values[i]);
            }
            command.ExecuteNonQuery( );
         }
      }

      /// <summary>
      /// Flattens each item to "contratante|corredor|name", so a whole result compares as one array
      /// and its row order is checked too.
      /// </summary>
      static String[] Rows( GXBaseCollection<SdtSDTContratanteCorredor_SDTContratanteCorredorItem> items )
      {
         return items.Select( item => item.gxTpr_Contratanteid + "|" + item.gxTpr_Corredorid + "|" + item.gxTpr_Contratantenombrecompleto).ToArray( ) ;
      }

      [Fact]
      public void ExecuteUdpListsTheCorredorsContratantesThatContainTheTextInAnyCase( )
      {
         // "acme" matches "ACME-001" and "beta-acme" regardless of case.
         Assert.Equal( new String[] {"1|7|Acme Sociedad", "2|7|Beta Ltda"}, Rows( new dpcontratantescorredor( ).executeUdp( "acme", 7)));
      }

      [Fact]
      public void ExecuteOnACallersContextWithAnEmptyTextListsAllTheCorredorsContratantes( )
      {
         GxContext context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         GXBaseCollection<SdtSDTContratanteCorredor_SDTContratanteCorredorItem> items ;
         // Uses the constructor that takes a caller's already loaded context. The null name of row
         // 3 comes back as an empty string.
         new dpcontratantescorredor( context).execute( "", 7, out items);
         Assert.Equal( new String[] {"1|7|Acme Sociedad", "2|7|Beta Ltda", "3|7|"}, Rows( items));
      }

      [Fact]
      /* A query that fails on the pool thread writes to standard error, then ends the test run. */
      public void ExecuteSubmitRunsTheQueryWithoutError( )
      {
         StringWriter error = new StringWriter( ) ;
         TextWriter standardError = Console.Error ;
         // Failures on the submit path go to standard error, not to the caller, so the test
         // captures it.
         Console.SetError( error);
         try
         {
            GXBaseCollection<SdtSDTContratanteCorredor_SDTContratanteCorredorItem> items ;
            new dpcontratantescorredor( ).executeSubmit( "acme", 7, out items);
            // The submitted work runs on another thread, so the test waits a fixed second before
            // reading the captured text.
            Thread.Sleep( 1000);
         }
         finally
         {
            // Restoring in finally keeps later tests from writing into this StringWriter if the
            // call throws.
            Console.SetError( standardError);
         }
         Assert.Equal( "", error.ToString( ));
      }

      static String Get( String query )
      {
         TcpListener listener = new TcpListener( IPAddress.Loopback, 0) ;
         listener.Start( );
         // Port 0 makes the operating system choose a free port. The listener is then stopped so
         // the host can bind that port.
         int port = ((IPEndPoint)listener.LocalEndpoint).Port ;
         listener.Stop( );
         String address = "http://localhost:" + port + "/rest/dpcontratantescorredor" ;
         using ( WebServiceHost host = dpcontratantescorredor_host.Open( address) )
         {
            // A non-success HTTP status makes DownloadString throw WebException.
            return new WebClient( ).DownloadString( address + "/?" + query) ;
         }
      }

      [Fact]
      public void RestGetAnswersTheContratantesAsJson( )
      {
         Assert.Equal( "[{\"ContratanteId\":1,\"CorredorId\":7,\"ContratanteNombreCompleto\":\"Acme Sociedad\"},{\"ContratanteId\":2,\"CorredorId\":7,\"ContratanteNombreCompleto\":\"Beta Ltda\"}]", Get( "IdentificadorNombreContratante=acme&PCCorredorId=7"));
      }

      [Fact]
      public void RestGetAnswers500WhenTheQueryFails( )
      {
         // With the table gone the query fails with SQLite's error text, which the test expects in
         // the status description.
         Run( "DROP TABLE PCContratanteCorredor");
         WebException e = Assert.Throws<WebException>( () => Get( "IdentificadorNombreContratante=acme&PCCorredorId=7"));
         Assert.Equal( HttpStatusCode.InternalServerError, ((HttpWebResponse)e.Response).StatusCode);
         Assert.Contains( "no such table", ((HttpWebResponse)e.Response).StatusDescription);
      }
   }
}
