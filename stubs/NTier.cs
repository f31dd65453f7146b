/* Stand-in for the runtime's GeneXus.Data.NTier: runs a helper's cursors on the
   Default data store and reads their rows into the program's buffers. */
namespace GeneXus.Data.NTier {
   using System;
   using GeneXus.Application;
   using GeneXus.Data.NTier.ADO;

   [Flags]
   public enum GxErrorMask
   {
      GX_NOMASK = 0,
      GX_MASKLOOPLOCK = 1
   }

   public class GxCacheFrequency
   {
      public const int OFF = 0 ;
   }

   public interface IFieldGetter
   {
      long getLong( int id );
      String getVarchar( int id );
      bool wasNull( int id );
   }

   public interface IFieldSetter
   {
      void SetParameter( int id , long value );
      void SetParameter( int id , String value );
   }

   public interface ICursor
   {
   }

   public interface IDataStoreHelper
   {
      ICursor[] getCursors( );
      void getResults( int cursor , IFieldGetter rslt , Object[] buf );
      void setParameters( int cursor , IFieldSetter stmt , Object[] parms );
   }

   public abstract class DataStoreHelperBase
   {
   }

   public interface IDataStoreProvider
   {
      void execute( int cursor , Object[] parms );
      int getStatus( int cursor );
      void readNext( int cursor );
      void close( int cursor );
   }

   public class CursorDef
   {
      internal String statement ;
      internal Object[] parameters ;

      /* The flags, error mask, block size and cache frequency tune SQL Server's cursors; SQLite needs none. */
      public CursorDef( String name ,
                        String statement ,
                        bool flag ,
                        GxErrorMask errorMask ,
                        bool hold ,
                        IDataStoreHelper helper ,
                        Object[] parameters ,
                        int blockSize ,
                        int cacheFrequency ,
                        bool forUpdate ,
                        bool nested )
      {
         this.statement = statement;
         this.parameters = parameters;
      }
   }

   public class Cursor : ICursor
   {
      internal CursorDef def ;
      internal GxCommand command ;
      internal int status ;

      public Cursor( CursorDef def )
      {
         this.def = def;
      }
   }

   public class ForEachCursor : Cursor
   {
      public ForEachCursor( CursorDef def ) : base( def)
      {
      }
   }

   public class DataStoreProvider : IDataStoreProvider
   {
      private IGxContext context ;
      private IDataStoreHelper helper ;
      private Cursor[] cursors ;
      private Object[][] buffers ;

      public DataStoreProvider( IGxContext context ,
                                IDataStoreHelper helper ,
                                Object[][] buffers )
      {
         this.context = context;
         this.helper = helper;
         this.buffers = buffers;
         cursors = Array.ConvertAll( helper.getCursors( ), c => (Cursor)c);
      }

      public void execute( int cursor ,
                           Object[] parms )
      {
         Cursor current = cursors[cursor];
         current.command = new GxCommand( context.GetDataStore( "Default").Connection, current.def);
         helper.setParameters( cursor, current.command, parms);
         current.command.ExecuteReader( );
         readNext( cursor);
      }

      public int getStatus( int cursor )
      {
         return cursors[cursor].status ;
      }

      public void readNext( int cursor )
      {
         Cursor current = cursors[cursor];
         current.status = ( current.command.Read( ) ? 0 : 101 );
         if ( current.status == 0 )
         {
            helper.getResults( cursor, current.command, buffers[cursor]);
         }
      }

      public void close( int cursor )
      {
         cursors[cursor].command.Close( );
      }
   }
}
