/*
 * Three play item commands, with Cue as zero and so the default.
 */
namespace Calrevel.Elements {
	public enum PlayItemCommand { Cue, Play, Stop }
}
