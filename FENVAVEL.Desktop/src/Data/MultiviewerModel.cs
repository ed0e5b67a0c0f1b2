/*
 * Bindable model of one multiviewer output: its id, name, frame and port numbers, canvas size,
 * background colour and the view layouts it shows. Copy and the copy constructor both go through
 * CopyFrom. CopyFrom deep-copies the views by calling Copy on each one, so edits to a copy's views
 * do not reach the source.
 */
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Drawing;
using Prism.Mvvm;
using System.Collections.Generic;

namespace FENVAVEL.Desktop.Data;

public class MultiviewerModel : BindableBase , IMultiviewerModel {
    private int                                  _id;
    private string                               _name;
    private int                                  _frameId;
    private int                                  _outputPortId;
    private Color                                _backgroundColor;
    /// <summary>
    /// A new instance starts with a 1920 by 1080 canvas; the copy path replaces these values with
    /// the source's.
    /// </summary>
    private int                                  _width                   = 1920;
    private int                                  _height                  = 1080;
    private IList<IMultiviewerViewDataModel>     _multiviewerViews        = new List<IMultiviewerViewDataModel>();   


    public MultiviewerModel() { }

    public MultiviewerModel( IEnumerable<IMultiviewerViewDataModel> views ) {
        // Copies the sequence into a new list, but the view objects in it are the caller's own
        // instances, not copies.
        _multiviewerViews = new List<IMultiviewerViewDataModel>( views );
    }
    public MultiviewerModel( IMultiviewerModel otherModel ) => CopyFrom( otherModel );
    public int Id {
        get => _id;
        set => SetProperty( ref _id , value );
    }

    public string Name {
        get => _name;
        set => SetProperty( ref _name , value );
    }

    public int FrameId {
        get => _frameId;
        set => SetProperty( ref _frameId , value );
    }

    public int OutputPortId {
        get => _outputPortId;
        set => SetProperty( ref _outputPortId, value );
    }

    public Color BackgroundColor {
        get => _backgroundColor;
        set => SetProperty( ref _backgroundColor , value );
    }

    public int Width {
        get => _width;
        set => SetProperty( ref _width , value );
    }

    public int Height {
        get => _height;
        set => SetProperty( ref _height , value );
    }

    public IList<IMultiviewerViewDataModel> MultiviewerViews {
        get => _multiviewerViews;
        // The setter is private, so only CopyFrom swaps the list. Adding or removing items raises
        // no PropertyChanged from this model.
        private set => SetProperty( ref _multiviewerViews , value );
    }

    public void CopyFrom( IMultiviewerModel otherModel ) {
        Id                = otherModel.Id;
        Name              = otherModel.Name;
        FrameId           = otherModel.FrameId;
        OutputPortId      = otherModel.OutputPortId;
        BackgroundColor   = otherModel.BackgroundColor;
        Width             = otherModel.Width;
        Height            = otherModel.Height;
        // A new list is always assigned, so PropertyChanged fires for MultiviewerViews even when
        // the views match. Anyone holding the old list keeps it unchanged. A null source list
        // throws in the foreach.
        MultiviewerViews  = CreateViewsList(  otherModel.MultiviewerViews );
    }

    private IList<IMultiviewerViewDataModel> CreateViewsList( IList<IMultiviewerViewDataModel> multiviewerViews ) {
        var result = new List<IMultiviewerViewDataModel>();
        foreach ( var view in multiviewerViews ) {
            result.Add( view.Copy() );
        }

        return result;
    }


    public IMultiviewerModel Copy() => new MultiviewerModel( this );
}
