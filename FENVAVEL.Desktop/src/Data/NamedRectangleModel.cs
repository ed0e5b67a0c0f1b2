/*
 * Bindable rectangle with an integer id, a name, a position and a size, compared by value. Equals
 * and GetHashCode use the same six properties that CopyFrom transfers.
 */
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Extensions;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Data;

public class NamedRectangleModel : BindableBase, INamedRectangleModel {
    private string _name;
    private int _x;
    private int _y;
    private int _width;
    private int _height;
    /// <summary>
    /// A fresh instance starts with id -1 rather than 0.
    /// </summary>
    private int _id = -1;

    public int Id {
        get => _id;
        set => SetProperty(ref _id, value);
    }

    public string Name {
        get => _name;
        set => SetProperty(ref _name, value);
    }

    public int X {
        get => _x;
        set => SetProperty(ref _x, value);
    }

    public int Y {
        get => _y;
        set => SetProperty(ref _y, value);
    }

    public int Width {
        get => _width;
        set => SetProperty(ref _width, value);
    }

    public int Height {
        get => _height;
        set => SetProperty(ref _height, value);
    }

    public NamedRectangleModel() {
    }

    public NamedRectangleModel(INamedRectangleModel other) => CopyFrom(other);


    public INamedRectangleModel Clone() => new NamedRectangleModel(this);

    public void CopyFrom(INamedRectangleModel other) {
        // Null or self input is ignored. Copying an object onto itself raises no notifications,
        // and the copy constructor given null keeps the default values.
        if (other == null || ReferenceEquals(this, other))
            return;

        Id = other.Id;
        Name = other.Name;
        X = other.X;
        Y = other.Y;
        Width = other.Width;
        Height = other.Height;
    }

    /// <summary>
    /// When Name is null, falls back to object.ToString, which gives the type name.
    /// </summary>
    public override string ToString() => Name ?? base.ToString();

    public override bool Equals(object obj) {
        // Only NamedRectangleModel instances or subclasses can match. Another INamedRectangleModel
        // implementation with equal values compares unequal.
        return ReferenceEquals(this, obj) ||
            obj is NamedRectangleModel other &&
            Id == other.Id &&
            Name == other.Name &&
            X == other.X &&
            Y == other.Y &&
            Width == other.Width &&
            Height == other.Height;
    }

    public override int GetHashCode() {
        return this.GenerateHashCode(
            Id,
            Name,
            X,
            Y,
            Width,
            Height
        );
    }
}
