/*
 * Wraps a DrawingFrame so that bindings can read and edit its area rectangle, hardware model,
 * frame ID and renew-master frame ID. Every setter compares against BaseObject first and writes
 * through with a notification only on a change. CopyFrom copies a source frame through those
 * setters, so it behaves like a series of ordinary edits.
 */
using FENVAVEL;
using FENVAVEL.Data;
using Calrevel.Common;
using System.ComponentModel;
using System.Runtime.Serialization;
using Calrevel.Net;


namespace WpfControls.Bindable.Net;

public class BindableDrawingFrame : BindingWrapper<DrawingFrame>
{
    #region Properties
    [DataMember]
    [Category("General")]
    public FENVAVEL.Drawing.RectangleI FrameAOR
    {
        get => BaseObject.FrameAOR;
        set
        {
            // RectangleI is compared with ==, so whether an identical-looking rectangle skips the
            // notification depends on that type's equality operator.
            if (BaseObject.FrameAOR == value)
                return;

            BaseObject.FrameAOR = value;
            this.OnPropertyChanged("FrameAOR");
        }
    }

    [DataMember]
    [Category("General")]
    public HardwareModel Model
    {
        get => BaseObject.Model;
        set
        {
            if (BaseObject.Model == value)
                return;

            BaseObject.Model = value;
            this.OnPropertyChanged("Model");
        }
    }

    [DataMember]
    [Category("General")]
    public int FrameID
    {
        get => BaseObject.FrameID;
        set
        {
            if (BaseObject.FrameID == value)
                return;

            BaseObject.FrameID = value;
            this.OnPropertyChanged("FrameID");
        }
    }

    [DataMember]
    [Category("General")]
    public int RenewMasterFrameID
    {
        get => BaseObject.RenewMasterFrameID;
        set
        {
            // Zero, negative or repeated values get no special treatment; only equality with the
            // current value stops the write.
            if (BaseObject.RenewMasterFrameID == value)
                return;

            BaseObject.RenewMasterFrameID = value;
            this.OnPropertyChanged("RenewMasterFrameID");
        }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Assigns FrameAOR, FrameID and RenewMasterFrameID before Model, so listeners receive
    /// notifications in that order. Unchanged values raise none, and a null copyFrom throws on the
    /// first read.
    /// </summary>
    public override void CopyFrom(DrawingFrame copyFrom)
    {
        FrameAOR = copyFrom.FrameAOR;
        FrameID = copyFrom.FrameID;
        RenewMasterFrameID = copyFrom.RenewMasterFrameID;
        Model = copyFrom.Model;
    }
    #endregion
}
