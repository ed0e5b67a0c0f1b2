/*
 * Wraps a DrawingDataMachine so that UI bindings can read and edit its port, last played item ID,
 * time and status. Each property reads straight from the wrapped BaseObject and writes back to it.
 * A setter raises a property-changed notification only when the new value differs from the current
 * one. CopyFrom sends a fresh snapshot through those same setters, so listeners hear only about
 * fields that actually changed.
 */
using Calrevel.Common;
using System.ComponentModel;
using System.Runtime.Serialization;
using Calrevel.Net;

namespace WpfControls.Bindable.Net;

public class BindableDrawingDataMachine : BindingWrapper<DrawingDataMachine>
{
    #region Properties

    [DataMember]
    [Category("General")]
    public int LastPlayItemID
    {
        get => BaseObject.LastPlayItemID;
        set
        {
            // The early return means a repeated set raises nothing. For example, assigning 5 when
            // LastPlayItemID is already 5 leaves BaseObject untouched and sends no notification.
            if (BaseObject.LastPlayItemID == value)
                return;

            BaseObject.LastPlayItemID = value;
            this.OnPropertyChanged("LastPlayItemID");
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
    public TimeCode Time
    {
        get => BaseObject.Time;
        set
        {
            if (BaseObject.Time == value)
                return;

            BaseObject.Time = value;
            this.OnPropertyChanged("Time");
        }
    }

    [DataMember]
    [Category("General")]
    public MachineStatus Status
    {
        get => BaseObject.Status;
        set
        {
            if (BaseObject.Status == value)
                return;

            BaseObject.Status = value;
            this.OnPropertyChanged("Status");
        }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Copying through the setters rather than into BaseObject means a snapshot where only Status
    /// differs raises a single notification, for Status. A null copyFrom throws on the first read.
    /// </summary>
    public override void CopyFrom(DrawingDataMachine copyFrom)
    {
        Port = copyFrom.Port;
        LastPlayItemID = copyFrom.LastPlayItemID;
        Time = copyFrom.Time;
        Status = copyFrom.Status;
    }
    #endregion
}
