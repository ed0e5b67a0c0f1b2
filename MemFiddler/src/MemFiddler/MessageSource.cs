namespace MemFiddler;

/// <summary>
/// Unknown is the default value of a new field; None names the same value.
/// </summary>
internal enum MessageSource { Unknown, Calrevel, LogicalFiddler, None = Unknown }
