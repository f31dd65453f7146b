/* Stand-in for the runtime's GeneXus.Data.NTier.ADO: the command and reader
   of a cursor, on SQLite (Mono.Data.Sqlite) in place of SQL Server. */
namespace GeneXus.Data.NTier.ADO {
   using System;
   using System.Text.RegularExpressions;
   using Mono.Data.Sqlite;

   public class GxCommand : IFieldSetter, IFieldGetter
   {
      private SqliteCommand command ;
      private SqliteDataReader reader ;

      public GxCommand( SqliteConnection connection ,
                        CursorDef def )
      {
         command = connection.CreateCommand( );
         /* T-SQL joins strings with +, SQLite with || */
         command.CommandText = Regex.Replace( def.statement, @"(?<='\s*)\+|\+(?=\s*')", "||");
         foreach ( Object[] parameter in def.parameters )
         {
            command.Parameters.Add( new SqliteParameter( (String)parameter[0]));
         }
      }

      public void SetParameter( int id ,
                                long value )
      {
         command.Parameters[id - 1].Value = value;
      }

      public void SetParameter( int id ,
                                String value )
      {
         command.Parameters[id - 1].Value = value;
      }

      public void ExecuteReader( )
      {
         reader = command.ExecuteReader( );
      }

      public bool Read( )
      {
         return reader.Read( ) ;
      }

      public long getLong( int id )
      {
         return reader.GetInt64( id - 1) ;
      }

      public String getVarchar( int id )
      {
         return ( wasNull( id) ? "" : reader.GetString( id - 1) ) ;
      }

      public bool wasNull( int id )
      {
         return reader.IsDBNull( id - 1) ;
      }

      public void Close( )
      {
         reader.Close( );
         command.Dispose( );
      }
   }
}
