/*
 * Alignment codes stored as single bytes in an OSD theme's alignment word.
 */
namespace FENVAVEL.Echo.DataModels
{
   public enum VerticalAlignment : byte
   {
      Center = 0,
      Top = 1,
      Bottom = 2
   }

   public enum HorizontalAlignment : byte
   {
      Center = 0,
      Left = 1,
      Right = 2
   }
}
