/*
 * Lets a ComboBox edit the enum value in Value, with its items taken from EnumType. Plain enums
 * use single selection, which copies SelectedItem into Value. Enums marked [Flags] use toggled
 * multiple selection: clicks and Space flip items while the popup stays open, and the selected
 * items are ORed into Value. Changes to Value flow back into the selection, and in flags mode
 * SelectionBoxItem is held to Value so the box shows every set flag.
 */
using Avalonia;
using Avalonia.Collections;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Input;
using Avalonia.Styling;
using Avalonia.VisualTree;
using System;
using System.Linq;
using System.Reflection;

namespace FENVAVEL.Echo.View.Controls;

public class EnumComboBox : ComboBox, IStyleable
{
    public static readonly DirectProperty<EnumComboBox, Type> EnumTypeProperty =
        AvaloniaProperty.RegisterDirect<EnumComboBox, Type>(nameof(EnumType),
            o => o.EnumType, (o, v) => o.EnumType = v, null, Avalonia.Data.BindingMode.OneWay, false);

    /// <summary>
    /// Binds two-way by default, so a bound source receives the values picked in the drop-down.
    /// </summary>
    public static readonly DirectProperty<EnumComboBox, object> ValueProperty =
        AvaloniaProperty.RegisterDirect<EnumComboBox, object>(nameof(Value),
            o => o.Value, (o, v) => o.Value = v, null, Avalonia.Data.BindingMode.TwoWay, false);

    private Popup _popup;
    private bool _isFlags;
    private Type _enumType;
    private object _value;

    /// <summary>
    /// Keeps the stock ComboBox theme and template, which must provide the PART_Popup used below.
    /// </summary>
    protected override Type StyleKeyOverride => typeof(ComboBox);

    static EnumComboBox()
	{
        SelectedItemProperty.Changed.AddClassHandler<EnumComboBox>((x, e) => x.SelectedItemChanged(e));
        SelectionBoxItemProperty.Changed.AddClassHandler<EnumComboBox>((x, e) => x.SelectionBoxItemChanged(e));
	}

    public Type EnumType
    {
        get => _enumType;
        set
        {
            // Null is accepted and empties the list; any other non-enum type throws.
            if (value != null && !value.IsEnum)
                throw new InvalidOperationException($"{value} is not Enum.");

            if(SetAndRaise(EnumTypeProperty, ref _enumType, value))
            {
                // Only reached when the type actually changed. Null is not flags, and UpdateItems
                // clears the items.
                _isFlags = _enumType?.GetCustomAttribute(typeof(FlagsAttribute)) != null;
                UpdateItems();
            }
        }
	}

    public object Value
    {
        get => _value;
        set
        {
            // SetAndRaise returns false for an equal value, which ends the loop between this
            // setter and SelectedItemChanged.
            if (SetAndRaise(ValueProperty, ref _value, value))
				UpdateSelectedItemsFromValue();
        }
	}

    public bool IsFlags => _isFlags;

    private void SelectedItemChanged(AvaloniaPropertyChangedEventArgs e)
    {
        if (!_isFlags && !object.Equals(Value, SelectedItem))
            Value = SelectedItem;
	}

    private void SelectionBoxItemChanged(AvaloniaPropertyChangedEventArgs e)
    {
        // In flags mode the box would show only one selected item; replacing it with Value shows
        // the combined flags instead.
        if(_isFlags && !object.Equals(SelectionBoxItem, Value))
            SelectionBoxItem = Value;
    }

    protected override void OnApplyTemplate(TemplateAppliedEventArgs e)
    {
        _popup = e.NameScope.Get<Popup>("PART_Popup");
        base.OnApplyTemplate(e);
    }

    protected override void OnPointerReleased(PointerReleasedEventArgs e)
    {
        if (!e.Handled)
        {
            // A release inside the popup selects the item under the pointer, and flags mode leaves
            // the popup open so more flags can be toggled. A release anywhere else opens or closes
            // the drop-down.
            if (_popup?.IsInsidePopup(e.Source as Visual) == true)
            {
                if(UpdateSelectionFromEventSource(e.Source))
                {
                    if (_isFlags)
                        UpdateValueFromSelection();
                    else
                        _popup?.Close();

                    e.Handled = true;
                }
			}
            else
            {
                IsDropDownOpen = !IsDropDownOpen;
                e.Handled = true;
            }
        }

        base.OnPointerReleased(e);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        if (e.Handled || !_isFlags)
        {
            base.OnKeyDown(e);
            return;
        }

        if ((e.Key == Key.F4 && !e.KeyModifiers.HasFlag(KeyModifiers.Alt)) ||
            ((e.Key == Key.Up || e.Key == Key.Down) && e.KeyModifiers.HasFlag(KeyModifiers.Alt)))
        {
            IsDropDownOpen = !IsDropDownOpen;
            e.Handled = true;
        }
        else if (IsDropDownOpen)
        {
            if (e.Key == Key.Enter || e.Key == Key.Escape)
            {
                IsDropDownOpen = false;
                e.Handled = true;
            }
            else if (e.Key == Key.Space)
            {
                ToggleFocusedItem();
                e.Handled = true;
            }
            else if (e.Key == Key.Down || e.Key == Key.Up)
            {
                base.OnKeyDown(e);
            }
        }
    }

    private void ToggleFocusedItem()
    {
        foreach (var item in GetRealizedContainers())
        {
            if (item.IsFocused)
            {
                if (item is not ComboBoxItem cbItem)
                    break;

                cbItem.IsSelected = !cbItem.IsSelected;
                UpdateValueFromSelection();
                break;
            }
        }
    }

    private void UpdateItems()
    {
        if (EnumType == null)
        {
            ItemsSource = null;
            SelectionMode = SelectionMode.Single;
        }
        else if(_isFlags)
        {
            SelectionMode = SelectionMode.Multiple | SelectionMode.Toggle;
            // Keeps 1 and the positive even values, so 0 (None) and odd combined values such as 3
            // are not listed.
            ItemsSource = Enum.GetValues(EnumType).Cast<object>().Where(i => { var v = Convert.ToUInt32(i); return v > 0 && (v == 1 || v % 2 == 0); }).ToList();
        }
        else
        {
            SelectionMode = SelectionMode.Single;
            ItemsSource = Enum.GetValues(EnumType);
        }

        UpdateSelectedItemsFromValue();
    }

    private void UpdateSelectedItemsFromValue()
    {
        // Returns early while EnumType is unset or Value is null; UpdateItems calls this again
        // once items exist.
        if (Value == null || ItemCount == 0)
            return;

		if (_isFlags)
        {
            // An item is selected when it shares any bit with Value, so Value 6 selects items 2
            // and 4.
            SelectedItems = Items.Cast<object>().Where(i => ValueHasFlag(i)).ToList();
            SelectionBoxItem = Value;
        }
        else
        {
            SelectedItem = Value;
        }
    }

    private void UpdateValueFromSelection()
    {
        if (_isFlags)
        {
            // ORs the selected items together, so items 1 and 4 give 5 and an empty selection
            // gives 0. Enum.ToObject then turns the number back into the enum type.
            int current = 0;
            foreach (var i in SelectedItems)
                current |= Convert.ToInt32(i);

            Value = Enum.ToObject(EnumType, current);
        }
        else
        {
            Value = SelectedItem;
        }
    }

    private bool ValueHasFlag(object item) => (Convert.ToInt32(_value) & Convert.ToInt32(item)) != 0;
}
