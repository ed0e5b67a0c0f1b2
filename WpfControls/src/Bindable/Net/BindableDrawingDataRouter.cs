/*
 * Adapts a DrawingDataRouter for binding by exposing its identity, size, transport and addressing
 * settings as notifying pass-through properties over BaseObject. Two list members sit beside them.
 * Patch is an observable collection owned by the wrapper itself, and Crosspoints hands out the
 * wrapped object's list. CopyFrom refreshes everything from a source router. Scalar fields go
 * through the setters, which skip unchanged values. Both lists are updated in place by helper
 * calls, and neither list property is reassigned.
 */
using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Extensions;
using Calrevel.Common;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using WpfControls.Bindable;
using WpfControls.Bindable.Routers;
using Calrevel.Extensions;
using Calrevel.Net;

namespace WpfControls.Bindable.Net;

public class BindableDrawingDataRouter : BindingWrapper<DrawingDataRouter>
{
    #region Lists

    /// <summary>
    /// This collection lives in the wrapper, not in BaseObject. CopyFrom updates whichever
    /// collection this field holds at the time of the call.
    /// </summary>
    private ObservableCollection<BindableRouterPatch> patch = new ObservableCollection<BindableRouterPatch>();
    public ObservableCollection<BindableRouterPatch> Patch
    {
        get => patch;
        set
        {
            // The setter compares references, so assigning the same collection again raises
            // nothing. Assigning a new one swaps the field, leaves the old collection as it was,
            // and sends later CopyFrom updates to the new one.
            if (patch != value)
            {
                patch = value;
                this.OnPropertyChanged(nameof(Patch));
            }
        }
    }

    /// <summary>
    /// Has no setter and raises no notification. It exposes whatever BaseObject.Crosspoints
    /// returns, and CopyFrom refreshes that list through UpdateList instead of replacing it.
    /// </summary>
    public List<int> Crosspoints => BaseObject.Crosspoints;

    #endregion

    #region Properties
    [DataMember]
    [Category("General")]
    public ConnectorType ConnectorType
    {
        get => BaseObject.ConnectorType;
        set
        {
            // Every setter in this region follows the same guard. It compares the value against
            // BaseObject and returns on a match; otherwise it writes through and raises a
            // notification named after the property.
            if (BaseObject.ConnectorType == value)
                return;

            BaseObject.ConnectorType = value;
            this.OnPropertyChanged("ConnectorType");
        }
    }

    [DataMember]
    [Category("General")]
    public int ControlLevel
    {
        get => BaseObject.ControlLevel;
        set
        {
            if (BaseObject.ControlLevel == value)
                return;

            BaseObject.ControlLevel = value;
            this.OnPropertyChanged("ControlLevel");
        }
    }

    [DataMember]
    [Category("General")]
    public int Id
    {
        get => BaseObject.Id;
        set
        {
            if (BaseObject.Id == value)
                return;

            BaseObject.Id = value;
            this.OnPropertyChanged("Id");
        }
    }

    [DataMember]
    [Category("General")]
    public string Name
    {
        get => BaseObject.Name;
        set
        {
            // Strings compare by value here, so a different string instance with the same text,
            // such as a second "Main", raises nothing. Null replaced by null also returns early.
            if (BaseObject.Name == value)
                return;

            BaseObject.Name = value;
            this.OnPropertyChanged("Name");
        }
    }

    [DataMember]
    [Category("General")]
    public int Inputs
    {
        get => BaseObject.Inputs;
        set
        {
            if (BaseObject.Inputs == value)
                return;

            BaseObject.Inputs = value;
            this.OnPropertyChanged("Inputs");
        }
    }

    [DataMember]
    [Category("General")]
    public int Outputs
    {
        get => BaseObject.Outputs;
        set
        {
            if (BaseObject.Outputs == value)
                return;

            BaseObject.Outputs = value;
            this.OnPropertyChanged("Outputs");
        }
    }

    [DataMember]
    [Category("General")]
    public int Port
    {
        get => BaseObject.Port;
        set
        {
            if (BaseObject.Port == value)
                return;

            BaseObject.Port = value;
            this.OnPropertyChanged("Port");
        }
    }

    [DataMember]
    [Category("General")]
    public string RouterType
    {
        get => BaseObject.RouterType;
        set
        {
            if (BaseObject.RouterType == value)
                return;

            BaseObject.RouterType = value;
            this.OnPropertyChanged("RouterType");
        }
    }

    [DataMember]
    [Category("General")]
    public bool SerialRouter
    {
        get => BaseObject.SerialRouter;
        set
        {
            if (BaseObject.SerialRouter == value)
                return;

            BaseObject.SerialRouter = value;
            this.OnPropertyChanged("SerialRouter");
        }
    }

    [DataMember]
    [Category("General")]
    public string TransportType
    {
        get => BaseObject.TransportType;
        set
        {
            if (BaseObject.TransportType == value)
                return;

            BaseObject.TransportType = value;
            this.OnPropertyChanged("TransportType");
        }
    }

    [DataMember]
    [Category("General")]
    public bool LevelControlledRouter
    {
        get => BaseObject.LevelControlledRouter;
        set
        {
            if (BaseObject.LevelControlledRouter == value)
                return;

            BaseObject.LevelControlledRouter = value;
            this.OnPropertyChanged("LevelControlledRouter");
        }
    }

    [DataMember]
    [Category("General")]
    public int LevelCount
    {
        get => BaseObject.LevelCount;
        set
        {
            if (BaseObject.LevelCount == value)
                return;

            BaseObject.LevelCount = value;
            this.OnPropertyChanged("LevelCount");
        }
    }

    /// <summary>
    /// Read-only pass-through. It has no setter, CopyFrom does not assign it, and its value is
    /// whatever BaseObject reports when it is read.
    /// </summary>
    [DataMember]
    [Category("General")]
    public bool Stackable => BaseObject.Stackable;

    [DataMember]
    [Category("General")]
    public string IPAddress
    {
        get => BaseObject.IPAddress;
        set
        {
            if (BaseObject.IPAddress == value)
                return;

            BaseObject.IPAddress = value;
            this.OnPropertyChanged("IPAddress");
        }
    }

    [DataMember]
    [Category("General")]
    public bool IPRouter
    {
        get => BaseObject.IPRouter;
        set
        {
            if (BaseObject.IPRouter == value)
                return;

            BaseObject.IPRouter = value;
            this.OnPropertyChanged("IPRouter");
        }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Each scalar assignment raises a notification only if it changes the current value, in the
    /// order listed here. A null copyFrom throws on the first read.
    /// </summary>
    public override void CopyFrom(DrawingDataRouter copyFrom)
    {
        ConnectorType = copyFrom.ConnectorType;
        ControlLevel = copyFrom.ControlLevel;
        Id = copyFrom.Id;
        Name = copyFrom.Name;
        Inputs = copyFrom.Inputs;
        Outputs = copyFrom.Outputs;
        Port = copyFrom.Port;
        RouterType = copyFrom.RouterType;
        SerialRouter = copyFrom.SerialRouter;
        TransportType = copyFrom.TransportType;
        LevelControlledRouter = copyFrom.LevelControlledRouter;
        LevelCount = copyFrom.LevelCount;
        IPAddress = copyFrom.IPAddress;
        IPRouter = copyFrom.IPRouter;
        // Passes the source's patch entries, the local collection and a lambda that picks each
        // item's RouterOutput to updateList. The Patch property itself is not reassigned, so this
        // line produces no Patch notification.
        updateList(copyFrom.Patch.Values, patch, patchItem => patchItem.RouterOutput);
        // Updates the list that Crosspoints returns from BaseObject, using the source's
        // Crosspoints. This line raises no property notification of its own.
        Crosspoints.UpdateList(copyFrom.Crosspoints);
    }
    #endregion
}
