namespace MemFiddler;

/// <summary>
/// Unknown is the default value of a new field.
/// </summary>
internal enum MessageSource { Unknown, Calrevel, LogicalFiddler }
