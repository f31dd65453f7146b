/*
 * Holds one result row (contratante id, corredor id and full name) and a DataContract wrapper that
 * exposes those values to the WCF serializer under fixed JSON names in fixed order. The wrapper
 * copies nothing. Every get and set goes straight through to the wrapped item, so a change through
 * either one shows in both.
 */
namespace GeneXus.Programs {
   using System;
   using System.Runtime.Serialization;
   using GeneXus.Application;

   public class SdtSDTContratanteCorredor_SDTContratanteCorredorItem
   {
      /// <summary>
      /// The context argument is not kept. A new item starts with both ids at 0 and a null name.
      /// </summary>
      public SdtSDTContratanteCorredor_SDTContratanteCorredorItem( IGxContext context )
      {
      }

      public int gxTpr_Contratanteid { get; set; }

      public long gxTpr_Corredorid { get; set; }

      public String gxTpr_Contratantenombrecompleto { get; set; }
   }

   [DataContract]
   public class SdtSDTContratanteCorredor_SDTContratanteCorredorItem_RESTInterface
   {
      /// <summary>
      /// Set once by the constructor. If it is null, the first property access throws
      /// NullReferenceException.
      /// </summary>
      private SdtSDTContratanteCorredor_SDTContratanteCorredorItem sdt ;

      public SdtSDTContratanteCorredor_SDTContratanteCorredorItem_RESTInterface( SdtSDTContratanteCorredor_SDTContratanteCorredorItem sdt )
      {
         this.sdt = sdt;
      }

      [DataMember(Name = "ContratanteId", Order = 0)]
      public int gxTpr_Contratanteid
      {
         get { return sdt.gxTpr_Contratanteid ; }
         set { sdt.gxTpr_Contratanteid = value; }
      }

      [DataMember(Name = "CorredorId", Order = 1)]
      public long gxTpr_Corredorid
      {
         get { return sdt.gxTpr_Corredorid ; }
         set { sdt.gxTpr_Corredorid = value; }
      }

      [DataMember(Name = "ContratanteNombreCompleto", Order = 2)]
      public String gxTpr_Contratantenombrecompleto
      {
         get { return sdt.gxTpr_Contratantenombrecompleto ; }
         set { sdt.gxTpr_Contratantenombrecompleto = value; }
      }
   }
}
