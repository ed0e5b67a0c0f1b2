/*
 * Callback signature receiving a test definition and an untyped state object.
 */
namespace Calrevel.Hardware.Diagnostics
{
	public delegate void TestRunHandler(TestDefinition source, object state);
}
