namespace WpfControls.Resources
{
    // shell: the string table (its .resx is absent); each value is its own key name, as in the other tables without text
    public static class StringResources
    {
        public static string PasswordIsRequiredMessage => nameof(PasswordIsRequiredMessage);

        public static string PasswordsNotMatch => nameof(PasswordsNotMatch);

        public static string IncorrectPassword => nameof(IncorrectPassword);

        public static string SecuritySettingsHeader => nameof(SecuritySettingsHeader);
    }
}
