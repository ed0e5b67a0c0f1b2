/*
 * Holds an FbWriteTimestamp value marked to be left out of equality checks.
 */
namespace FENVAVEL.Echo.DataModels
{
   public class SystemStatusMetaData
   {
      [NoEquality]
      public virtual ulong FbWriteTimestamp { get; set; }
   }
}
