/*
 * Names categories of value shape, with None as the zero default.
 */
namespace FENVAVEL.Serialization
{
	public enum InstanceTypes
	{
		None,
		Dictionary,
		List,
		Array,
		BaseType,
		ReferenceType,
		Struct,
		ExpandoObject
	}
}
