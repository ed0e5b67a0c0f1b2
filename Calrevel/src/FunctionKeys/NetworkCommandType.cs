/*
 * Protocol choice for network commands, with TCP as zero and so the default.
 */
namespace Calrevel.FunctionKeys {
	public enum NetworkCommandType { TCP, UDP}
}
