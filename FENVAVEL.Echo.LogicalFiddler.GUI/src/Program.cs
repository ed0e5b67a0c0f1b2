using FENVAVEL.Echo.LogicalFiddler.GUI.DataModels;

namespace FENVAVEL.Echo.LogicalFiddler.GUI
{
    internal static class Program
    {
        /// <summary>
        /// The SQLite file holding the saved configurations and field formats.
        /// </summary>
        public static string DataFilePath { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LogicalFiddler", "LogicalFiddler.db");

        /// <summary>
        /// FENVAVEL.Echo.LogicalFiddler.GUI.exe [server]: server is the MQTT broker MemFiddler feeds.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(DataFilePath)!);
            using (var dbCtx = new ConfigContext(DataFilePath))
            {
                dbCtx.Database.EnsureCreated();
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(args.Length > 0 ? args[0] : "."));
        }
    }
}
