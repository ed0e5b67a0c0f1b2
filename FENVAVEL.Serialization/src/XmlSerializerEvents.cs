/*
 * Declares the handler signature taking an XmlSerializer sender and UpgradeEventArgs.
 */
namespace FENVAVEL.Serialization
{
	public delegate void UpgradeEventHandler(XmlSerializer sender, UpgradeEventArgs args);
}
