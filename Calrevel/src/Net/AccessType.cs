/*
 * Access scope choices of local, remote or both, with Local as the default.
 */
namespace Calrevel.Net
{
	public enum AccessType { Local, Remote, Both}
}
