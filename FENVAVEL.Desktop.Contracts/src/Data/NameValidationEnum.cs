namespace FENVAVEL.Desktop.Contracts.Data
{
    /// <summary>
    /// Result of checking a name; Empty and Duplicate keep those cases apart from other invalid names.
    /// </summary>
    public enum NameValidationEnum
    {
        Valid,
        NotValid,
        Empty,
        Duplicate
    }
}
