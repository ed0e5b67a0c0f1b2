// Stand-in for Telerik RadComboBox multiple selection (not served): AllowMultipleSelection and SelectedItems (the configuration module's EDID manager view).
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public partial class RadComboBox
    {
        public bool AllowMultipleSelection { get; set; }

        public IList SelectedItems { get; } = new ObservableCollection<object>();

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (!AllowMultipleSelection)
                SelectedItems.Clear();
            foreach (var item in e.AddedItems)
            {
                if (AllowMultipleSelection && SelectedItems.Contains(item))
                    SelectedItems.Remove(item);
                else
                    SelectedItems.Add(item);
            }
        }
    }
}
