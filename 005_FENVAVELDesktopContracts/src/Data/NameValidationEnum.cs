namespace FENVAVEL.Desktop.Contracts.Data
{
    /// <summary>
    /// Result of checking a name; InvalidEmpty keeps the empty case apart from other invalid names.
    /// </summary>
    public enum NameValidationEnum
    {
        Valid,
        Invalid,
        InvalidEmpty
    }
}
