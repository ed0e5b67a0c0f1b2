namespace FENVAVEL.Data
{
    /// <summary>
    /// Outcome of a built-in test, per test and overall per board.
    /// </summary>
    public enum BuiltInTestStatus
    {
        NotRun,
        Running,
        Passed,
        Failed,
    }

    /// <summary>
    /// The built-in tests a board runs over its links (see LiveBITStatus.StatusType).
    /// </summary>
    public enum BuiltInTestType
    {
        CommandLink,
        ImageLink,
    }
}
