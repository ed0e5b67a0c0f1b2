/*
 * Two jump kinds, with None as zero and so the default value.
 */
namespace Calrevel.Elements {
	public enum JumpType { None, Direct }
}
