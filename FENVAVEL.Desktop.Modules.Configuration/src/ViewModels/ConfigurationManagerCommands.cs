/*
 * Declares the shared WPF routed commands used by the configuration manager views, one static
 * property per action on frames, pixel spaces, background sources, outputs, routers and property
 * pasting. A routed command does no work of its own. When a view raises one, WPF routes it up the
 * element tree to the nearest binding that handles it. For example,
 * ConfigurationManagerDataViewModel pairs RemoveRouterCommand with its own delegate command
 * through its CommandBindings list.
 */
using System.Windows.Input;

namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
    public static class ConfigurationManagerCommands
    {
        /// <summary>
        /// The setters are public, so any code can replace an instance, and anything that captured
        /// the earlier instance keeps using it.
        /// </summary>
        public static RoutedCommand AddFrameCommand { get; set; }
        public static RoutedCommand DeleteFrameCommand { get; set; }
        public static RoutedCommand RemovePixelSpaceCommand { get; set; }
        public static RoutedCommand RemoveAllPixelSpaceCommand { get; set; }
        public static RoutedCommand AddPixelSpaceCommand { get; set; }
        public static RoutedCommand AddPixelSpaceContextMenuCommand { get; set; }
        public static RoutedCommand PastePixelSpaceContextMenuCommand { get; set; }
        public static RoutedCommand RemoveSelectedPixelSpaceCommand { get; set; }
        public static RoutedCommand AddBackgroundSourceCommand { get; set; }
        public static RoutedCommand RemoveBackgroundSourceCommand { get; set; }
        public static RoutedCommand RemoveOutputCommand { get; set; }
        public static RoutedCommand RemoveSelectedOutputCommand { get; set; }
        public static RoutedCommand RemoveAllOutputsCommand { get; set; }
        public static RoutedCommand RemoveRouterCommand { get; set; }
        public static RoutedCommand PastePropertiesWithoutLocationCommand { get; set; }
        public static RoutedCommand PastePropertiesWithoutBlendingCommand { get; set; }

        /// <summary>
        /// The static constructor runs before any of these properties is first read, so each
        /// property already holds its command on first use, unless it was reassigned.
        /// </summary>
        static ConfigurationManagerCommands()
        {
            // Each command gets its property name as its Name and this class as its owner type.
            AddFrameCommand = new RoutedCommand("AddFrameCommand", typeof(ConfigurationManagerCommands));
            DeleteFrameCommand = new RoutedCommand("DeleteFrameCommand", typeof(ConfigurationManagerCommands));

            RemovePixelSpaceCommand = new RoutedCommand("RemovePixelSpaceCommand", typeof(ConfigurationManagerCommands));
            RemoveAllPixelSpaceCommand = new RoutedCommand("RemoveAllPixelSpaceCommand", typeof(ConfigurationManagerCommands));

            AddPixelSpaceCommand = new RoutedCommand("AddPixelSpaceCommand", typeof(ConfigurationManagerCommands));
            AddPixelSpaceContextMenuCommand = new RoutedCommand("AddPixelSpaceContextMenuCommand", typeof(ConfigurationManagerCommands));
            RemoveSelectedPixelSpaceCommand = new RoutedCommand("RemoveSelectedPixelSpaceCommand", typeof(ConfigurationManagerCommands));
            PastePixelSpaceContextMenuCommand = new RoutedCommand("PastePixelSpaceContextMenuCommand", typeof(ConfigurationManagerCommands));

            AddBackgroundSourceCommand = new RoutedCommand("AddBackgroundSourceCommand", typeof(ConfigurationManagerCommands));
            RemoveBackgroundSourceCommand = new RoutedCommand("RemoveBackgroundSourceCommand", typeof(ConfigurationManagerCommands));
            RemoveOutputCommand = new RoutedCommand("RemoveOutputCommand", typeof(ConfigurationManagerCommands));
            RemoveSelectedOutputCommand = new RoutedCommand("RemoveSelectedOutputCommand", typeof(ConfigurationManagerCommands));
            RemoveAllOutputsCommand = new RoutedCommand("RemoveAllOutputsCommand", typeof(ConfigurationManagerCommands));
            PastePropertiesWithoutLocationCommand = new RoutedCommand("PastePropertiesWithoutLocationCommand", typeof(ConfigurationManagerCommands));
            PastePropertiesWithoutBlendingCommand = new RoutedCommand("PastePropertiesWithoutBlendingCommand", typeof(ConfigurationManagerCommands));

            // This is the routed command that ConfigurationManagerDataViewModel binds to its
            // router-removal delegate command.
            RemoveRouterCommand = new RoutedCommand("RemoveRouterCommand", typeof(ConfigurationManagerCommands));
        }
    }
}
