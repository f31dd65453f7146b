/* Stand-in for the runtime's GeneXus.Utils: text and number helpers, the event
   log (standard error stands in for it), the collections, and the base class
   of the REST services on Mono's WCF. */
namespace GeneXus.Utils {
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.Globalization;
   using System.Net;
   using System.ServiceModel.Web;
   using System.Text.RegularExpressions;
   using GeneXus.Application;
   using GeneXus.Data;

   public class StringUtil
   {
      public static String Concat( String a ,
                                   String b ,
                                   String separator )
      {
         return a + separator + b ;
      }

      public static String RTrim( String text )
      {
         return text.TrimEnd( ' ') ;
      }
   }

   public class NumberUtil
   {
      public static decimal Val( String text ,
                                 String decimalPoint )
      {
         decimal value ;
         NumberFormatInfo format = new NumberFormatInfo( ) ;
         format.NumberDecimalSeparator = decimalPoint;
         return ( decimal.TryParse( text, NumberStyles.Float, format, out value) ? value : 0 ) ;
      }
   }

   public class GXUtil
   {
      public static void SaveToEventLog( String source ,
                                         Exception e )
      {
         Console.Error.WriteLine( source + ": " + e);
      }
   }

   public class GXBaseCollection<T> : List<T>
   {
      public GXBaseCollection( IGxContext context ,
                               String type ,
                               String nameSpace )
      {
      }

      /* 0, the one position that is called, appends */
      public void Add( T item ,
                       int position )
      {
         Add( item);
      }
   }

   public class GxGenericCollection<T> : List<T>
   {
      /* The JSON serializer wants it. */
      public GxGenericCollection( )
      {
      }

      public GxGenericCollection( IEnumerable items )
      {
         foreach ( Object item in items )
         {
            Add( (T)Activator.CreateInstance( typeof( T), item));
         }
      }
   }

   public class GxRestService
   {
      protected IGxContext context ;
      protected bool RunAsMain = true ;

      public GxRestService( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
      }

      /* The service asks for no sign-in, so no header stops the call. */
      protected bool ProcessHeaders( String objectName )
      {
         return true ;
      }

      /* A status line holds one line of text. */
      protected void WebException( Exception e )
      {
         WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
         WebOperationContext.Current.OutgoingResponse.StatusDescription = Regex.Replace( e.Message, "[\r\n]+", " ");
      }

      protected void Cleanup( )
      {
         context.CloseConnections( );
      }
   }
}
