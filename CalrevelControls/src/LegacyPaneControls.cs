// Shells of the Calrevel.Controls controls the legacy panes (FENVAVEL.Desktop.Modules.Legacy) host: WPF controls named in their XAML,
// Windows Forms controls put into a WindowsFormsHost. The product's control library is absent; only the
// constructors the callers use are declared.
namespace Calrevel.Controls.Controller
{
    /// <summary>
    /// Empty controls. The WPF ones derive from System.Windows.Controls.UserControl, and the
    /// Windows Forms ones from System.Windows.Forms.UserControl, so each fits where its own toolkit
    /// expects a control. None adds members to its base, so they show nothing and raise nothing of
    /// their own.
    /// </summary>
    public class DeviceController : System.Windows.Controls.UserControl { }
}

namespace Calrevel.Controls.DynamicHelp
{
    public class DynamicHelpDisplay : System.Windows.Controls.UserControl { }
}

namespace Calrevel.Controls.Grids3.MixEffects
{
    public class MixEffectsPanel : System.Windows.Controls.UserControl { }
}

namespace Calrevel.Controls.Grids3.RouterPatch
{
    public class RouterPatchDataGrid : System.Windows.Controls.UserControl { }
}

namespace Calrevel.Controls.Grids3.RouterXY
{
    public class RouterXYPanel : System.Windows.Controls.UserControl { }
}

namespace Calrevel.Controls.DisplaySimulator
{
    public class PreviewProgramSimulator : System.Windows.Controls.UserControl { }
}

namespace Calrevel.Controls.Diagnostics
{
    public class SteroSyncMonitorControl : System.Windows.Controls.UserControl { }
}

namespace Calrevel.Controls.Grids
{
    /// <summary>
    /// From here on every control derives from the Windows Forms UserControl, so a WPF pane cannot
    /// place it in XAML directly.
    /// </summary>
    public class SystemPatch : System.Windows.Forms.UserControl { }
}

namespace Calrevel.Controls.Grids.CommandKeyGrid
{
    public class PagedCommandKeyGrid : System.Windows.Forms.UserControl { }

    public class PagedFunctionKeyGrid : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// This is the only control whose constructor takes an argument. It accepts the Prism event
        /// aggregator without storing it, and it has no parameterless constructor, so XAML and the
        /// designer cannot create it and it must be built in code.
        /// </summary>
        public PagedFunctionKeyGrid(Prism.Events.IEventAggregator eventAggregator) { }
    }
}

namespace Calrevel.Controls.Grids2
{
    public class SourceContent : System.Windows.Forms.UserControl { }

    public class StillContent : System.Windows.Forms.UserControl { }

    public class SystemLayoutGrid : System.Windows.Forms.UserControl { }

    public class TreatmentContent : System.Windows.Forms.UserControl { }

    public class BackgroundContentGrid : System.Windows.Forms.UserControl { }

    public class BasicPresetListFiltered : System.Windows.Forms.UserControl { }

    public class ScriptGrid : System.Windows.Forms.UserControl { }
}

namespace Calrevel.Controls.Grids2.ContentGrids
{
    public class PlayItemContent : System.Windows.Forms.UserControl { }
}
