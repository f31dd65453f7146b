/*
 * Returns, as a JSON REST GET or an in-process call, the rows of PCContratanteCorredor whose
 * PCCorredorId equals the given id and whose IdentificadorNombreContratante contains the given
 * text. Each row becomes an item holding the contratante id, the corredor id and the full name.
 * The REST service builds the procedure on its own context and calls execute. execute runs
 * initialize, which wires the data store provider to one-element buffer arrays, before
 * executePrivate walks the cursor and fills the collection. The helper class below supplies the
 * SQL, binds its two parameters and copies each result row into those buffers.
 */
namespace GeneXus.Programs {
   using System;
   using System.Data;
   using System.Threading;
   using System.ServiceModel;
   using System.ServiceModel.Web;
   using System.ServiceModel.Activation;
   using GeneXus.Application;
   using GeneXus.Data;
   using GeneXus.Data.NTier;
   using GeneXus.Data.NTier.ADO;
   using GeneXus.Procedure;
   using GeneXus.Utils;

   public class dpcontratantescorredor : GXProcedure
   {
      /// <summary>
      /// Standalone constructor: it creates its own context and sets IsMain, so cleanup closes the
      /// database connections itself.
      /// </summary>
      public dpcontratantescorredor( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         dsSC3 = context.GetDataStore("SC3");
         dsSOF = context.GetDataStore("SOF");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("WorkWithPlusTheme");
      }

      /// <summary>
      /// Shares the caller's context; IsMain is false so cleanup leaves the caller's connections
      /// open.
      /// </summary>
      public dpcontratantescorredor( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsSC3 = context.GetDataStore("SC3");
         dsSOF = context.GetDataStore("SOF");
         dsDefault = context.GetDataStore("Default");
      }

      public void release( )
      {
      }

      /// <summary>
      /// initialize must run before executePrivate because it creates pr_default and the row
      /// buffers; the out collection holds one item per matching row and is empty when nothing
      /// matches.
      /// </summary>
      public void execute( String aP0_IdentificadorNombreContratante ,
                           long aP1_PCCorredorId ,
                           out GXBaseCollection<SdtSDTContratanteCorredor_SDTContratanteCorredorItem> aP2_Gxm2rootcol )
      {
         this.AV5IdentificadorNombreContratante = aP0_IdentificadorNombreContratante;
         this.AV6PCCorredorId = aP1_PCCorredorId;
         this.Gxm2rootcol = new GXBaseCollection<SdtSDTContratanteCorredor_SDTContratanteCorredorItem>( context, "SDTContratanteCorredorItem", "PortalCorredores") ;
         initialize();
         executePrivate();
         aP2_Gxm2rootcol=this.Gxm2rootcol;
      }

      /// <summary>
      /// The result comes back through the aP2_Gxm2rootcol field, which execute assigns through its
      /// out parameter.
      /// </summary>
      public GXBaseCollection<SdtSDTContratanteCorredor_SDTContratanteCorredorItem> executeUdp( String aP0_IdentificadorNombreContratante ,
                                                                                                long aP1_PCCorredorId )
      {
         execute(aP0_IdentificadorNombreContratante, aP1_PCCorredorId, out aP2_Gxm2rootcol);
         return Gxm2rootcol ;
      }

      /// <summary>
      /// The query runs on a thread-pool thread with a separate instance and its own collection, so
      /// this call returns before any row is read.
      /// </summary>
      public void executeSubmit( String aP0_IdentificadorNombreContratante ,
                                 long aP1_PCCorredorId ,
                                 out GXBaseCollection<SdtSDTContratanteCorredor_SDTContratanteCorredorItem> aP2_Gxm2rootcol )
      {
         dpcontratantescorredor objdpcontratantescorredor;
         objdpcontratantescorredor = new dpcontratantescorredor();
         objdpcontratantescorredor.AV5IdentificadorNombreContratante = aP0_IdentificadorNombreContratante;
         objdpcontratantescorredor.AV6PCCorredorId = aP1_PCCorredorId;
         objdpcontratantescorredor.Gxm2rootcol = new GXBaseCollection<SdtSDTContratanteCorredor_SDTContratanteCorredorItem>( context, "SDTContratanteCorredorItem", "PortalCorredores") ;
         objdpcontratantescorredor.context.SetSubmitInitialConfig(context);
         objdpcontratantescorredor.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objdpcontratantescorredor);
         aP2_Gxm2rootcol=this.Gxm2rootcol;
      }

      /// <summary>
      /// Thread-pool entry point: a failure is written to the event log and then rethrown.
      /// </summary>
      void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((dpcontratantescorredor)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Upgrades for Test", e);
            throw e;
         }
      }

      void executePrivate( )
      {
         // Trailing blanks are cut and "%" appended, and the SQL also wraps the value in "%", so
         // input "ab  " becomes "%ab%%" and matches names containing "ab" anywhere; empty input
         // becomes "%%" and matches every non-null name for that corredor.
         lV5IdentificadorNombreContratante = StringUtil.Concat( StringUtil.RTrim( AV5IdentificadorNombreContratante), "%", "");
         /* Using cursor P000Y2 */
         pr_default.execute(0, new Object[] {AV6PCCorredorId, lV5IdentificadorNombreContratante});
         // Status 101 marks the end of the rows, so the loop stops once the cursor has no more.
         while ( (pr_default.getStatus(0) != 101) )
         {
            // getResults has just copied the current row into the one-element buffers, so index 0
            // is always the current row.
            A31PCCorredorId = P000Y2_A31PCCorredorId[0];
            A294IdentificadorNombreContratante = P000Y2_A294IdentificadorNombreContratante[0];
            n294IdentificadorNombreContratante = P000Y2_n294IdentificadorNombreContratante[0];
            A292ContratanteId = P000Y2_A292ContratanteId[0];
            A295CContratanteNombreCompleto = P000Y2_A295CContratanteNombreCompleto[0];
            n295CContratanteNombreCompleto = P000Y2_n295CContratanteNombreCompleto[0];
            Gxm1sdtcontratantecorredor = new SdtSDTContratanteCorredor_SDTContratanteCorredorItem(context);
            // The item is added before its properties are set; the collection holds the same
            // object, so the assignments below still show in it.
            Gxm2rootcol.Add(Gxm1sdtcontratantecorredor, 0);
            // ContratanteId is read as long and narrowed to int, so only ids within int range come
            // through unchanged.
            Gxm1sdtcontratantecorredor.gxTpr_Contratanteid = (int)(A292ContratanteId);
            Gxm1sdtcontratantecorredor.gxTpr_Corredorid = A31PCCorredorId;
            Gxm1sdtcontratantecorredor.gxTpr_Contratantenombrecompleto = A295CContratanteNombreCompleto;
            pr_default.readNext(0);
         }
         // executePrivate ends by calling cleanup, so the procedure closes itself after one run.
         pr_default.close(0);
         this.cleanup();
      }

      /// <summary>
      /// Connections are closed only when this instance owns its context (IsMain).
      /// </summary>
      public override void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Each buffer is a one-element array that the provider overwrites for every row; their order
      /// in the list below must match the buf indices used in getResults.
      /// </summary>
      public override void initialize( )
      {
         lV5IdentificadorNombreContratante = "";
         scmdbuf = "";
         P000Y2_A31PCCorredorId = new long[1] ;
         P000Y2_A294IdentificadorNombreContratante = new String[] {""} ;
         P000Y2_n294IdentificadorNombreContratante = new bool[] {false} ;
         P000Y2_A292ContratanteId = new long[1] ;
         P000Y2_A295CContratanteNombreCompleto = new String[] {""} ;
         P000Y2_n295CContratanteNombreCompleto = new bool[] {false} ;
         A294IdentificadorNombreContratante = "";
         A295CContratanteNombreCompleto = "";
         Gxm1sdtcontratantecorredor = new SdtSDTContratanteCorredor_SDTContratanteCorredorItem(context);
         pr_default = new DataStoreProvider(context, new dpcontratantescorredor__default(),
            new Object[][] {
                new Object[] {
               P000Y2_A31PCCorredorId, P000Y2_A294IdentificadorNombreContratante, P000Y2_n294IdentificadorNombreContratante, P000Y2_A292ContratanteId, P000Y2_A295CContratanteNombreCompleto, P000Y2_n295CContratanteNombreCompleto
               }
            }
         );
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private long AV6PCCorredorId ;
      private long A31PCCorredorId ;
      private long A292ContratanteId ;
      private String scmdbuf ;
      private bool n294IdentificadorNombreContratante ;
      private bool n295CContratanteNombreCompleto ;
      private String AV5IdentificadorNombreContratante ;
      private String lV5IdentificadorNombreContratante ;
      private String A294IdentificadorNombreContratante ;
      private String A295CContratanteNombreCompleto ;
      private GeneXus.Data.IGxDataStore dsSC3 ;
      private GeneXus.Data.IGxDataStore dsSOF ;
      private GeneXus.Data.IGxDataStore dsDefault ;
      private GeneXus.Data.NTier.IDataStoreProvider pr_default ;
      private long[] P000Y2_A31PCCorredorId ;
      private String[] P000Y2_A294IdentificadorNombreContratante ;
      private bool[] P000Y2_n294IdentificadorNombreContratante ;
      private long[] P000Y2_A292ContratanteId ;
      private String[] P000Y2_A295CContratanteNombreCompleto ;
      private bool[] P000Y2_n295CContratanteNombreCompleto ;
      private GXBaseCollection<SdtSDTContratanteCorredor_SDTContratanteCorredorItem> aP2_Gxm2rootcol ;
      private GXBaseCollection<SdtSDTContratanteCorredor_SDTContratanteCorredorItem> Gxm2rootcol ;
      private SdtSDTContratanteCorredor_SDTContratanteCorredorItem Gxm1sdtcontratantecorredor ;
   }

   /// <summary>
   /// Supplies the cursor definition, the parameter binding and the mapping from result columns to
   /// buffers for cursor 0.
   /// </summary>
   public class dpcontratantescorredor__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         };
      }

      /// <summary>
      /// Static and built on first use, so every instance shares one definition array.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP000Y2;
            // Parameter order and names must match the @ placeholders in the SQL: the id as
            // decimal(10,0) and the pattern as varchar(500).
            prmP000Y2 = new Object[] {
            new Object[] {"@AV6PCCorredorId",SqlDbType.Decimal,10,0} ,
            new Object[] {"@lV5IdentificadorNombreContratante",SqlDbType.VarChar,500,0}
            } ;
            // Rows are ordered by PCCorredorId only, and since that column is fixed by the filter,
            // the order of rows within one corredor is left to the database.
            def= new CursorDef[] {
                new CursorDef("P000Y2", "SELECT [PCCorredorId], [IdentificadorNombreContratante], [ContratanteId], [CContratanteNombreCompleto] FROM [PCContratanteCorredor] WHERE ([PCCorredorId] = @AV6PCCorredorId) AND ([IdentificadorNombreContratante] like '%' + @lV5IdentificadorNombreContratante + '%') ORDER BY [PCCorredorId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP000Y2,100, GxCacheFrequency.OFF ,false,false )
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Result columns are numbered from 1 in SELECT order; each wasNull flag follows the
               // varchar it belongs to, giving buffer indices 0 to 5.
               case 0 :
                  ((long[]) buf[0])[0] = rslt.getLong(1);
                  ((String[]) buf[1])[0] = rslt.getVarchar(2);
                  ((bool[]) buf[2])[0] = rslt.wasNull(2);
                  ((long[]) buf[3])[0] = rslt.getLong(3);
                  ((String[]) buf[4])[0] = rslt.getVarchar(4);
                  ((bool[]) buf[5])[0] = rslt.wasNull(4);
                  return;
         }
      }

      public void setParameters( int cursor ,
                                 IFieldSetter stmt ,
                                 Object[] parms )
      {
         switch ( cursor )
         {
               case 0 :
                  // Binds parms[0] (the corredor id) and parms[1] (the like pattern) in the order
                  // pr_default.execute passed them.
                  stmt.SetParameter(1, (long)parms[0]);
                  stmt.SetParameter(2, (String)parms[1]);
                  return;
         }
      }

   }

   /// <summary>
   /// Exposes the procedure as a WCF REST service that allows concurrent calls and ASP.NET
   /// compatibility.
   /// </summary>
   [ServiceContract(Namespace = "GeneXus.Programs.dpcontratantescorredor_services")]
   [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Multiple)]
   [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
   public class dpcontratantescorredor_services : GxRestService
   {
      [OperationContract]
      [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/?IdentificadorNombreContratante={IdentificadorNombreContratante}&PCCorredorId={PCCorredorId}")]
      public GxGenericCollection<SdtSDTContratanteCorredor_SDTContratanteCorredorItem_RESTInterface> execute( string IdentificadorNombreContratante ,
                                                                                                              string PCCorredorId )
      {
         try
         {
            // When the header check fails, the call returns null without running the query.
            if ( ! ProcessHeaders("dpcontratantescorredor") )
            {
               return null ;
            }
            dpcontratantescorredor worker = new dpcontratantescorredor(context);
            worker.IsMain = RunAsMain;
            // The query-string value is parsed with "." as the decimal separator and cast to long,
            // so "42" gives 42 and "42.9" gives 42.
            long aP1_PCCorredorId = (long)(NumberUtil.Val( PCCorredorId, "."));
            GXBaseCollection<SdtSDTContratanteCorredor_SDTContratanteCorredorItem> gxk_sdt_sdtcontratantecorredor_collection ;
            worker.execute(IdentificadorNombreContratante, aP1_PCCorredorId, out gxk_sdt_sdtcontratantecorredor_collection);
            worker.cleanup( );
            // Wraps the SDT collection in its REST interface type so it serializes as a JSON
            // array.
            return new GxGenericCollection<SdtSDTContratanteCorredor_SDTContratanteCorredorItem_RESTInterface>(gxk_sdt_sdtcontratantecorredor_collection) ;
         }
         catch ( Exception e )
         {
            // Errors are handed to WebException and the method then falls through to return null.
            WebException(e);
         }
         finally
         {
            // Runs on every path, including the early null return and the exception path.
            Cleanup();
         }
         return null ;
      }

   }

}
