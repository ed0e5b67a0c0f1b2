namespace WpfControls.Resources
{
    // shell: the string table (its .resx is absent); the values stay absent
    public static class StringResources
    {
        public static string PasswordIsRequiredMessage => null;

        public static string PasswordsNotMatch => null;

        public static string IncorrectPassword => null;

        public static string SecuritySettingsHeader => null;
    }
}
