/*
 * Lists transition kinds and sub-controller kinds, each numbered from 0 in declaration order. For
 * example, FADETOBLK is 7 and LAYR is 7.
 */
namespace Calrevel.Controller
{
	#region Enumerations
	
	#region TransTypes
	public enum TransTypes
	{
		BG			= 0,
		WINON,
		WINOFF,
		KEY1ON,
		KEY1OFF,
		KEY2ON,
		KEY2OFF,
		FADETOBLK,
	}
	#endregion

	#region SubControllerTypes
	public enum SubControllerTypes
	{
		SRCE			= 0,
		TMNT,
		CKEY,
		FKEY,
		TRAN,
		DVCE,
		DLYR,
		LAYR,
	}
	#endregion

	#endregion // Enumerations
}
