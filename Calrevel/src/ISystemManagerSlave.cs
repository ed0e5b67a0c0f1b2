namespace Calrevel
{
	/// <summary>
	/// SystemMgr is still the controlling force, but this allows you to be a partial system managemer for the part that you manage.
	/// </summary>
	public interface ISystemManagerSlave
	{
		void Startup ();
		void Shutdown ();
	}
}
