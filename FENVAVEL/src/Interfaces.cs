namespace FENVAVEL
{
    /// <summary>An object with an identifier that its collections look it up by.</summary>
    public interface IIdentifiable<T>
    {
        T Id { get; set; }
    }

    /// <summary>An object that copies itself, or takes another's values.</summary>
    public interface ICloneable<T>
    {
        T Clone();

        void CopyFrom(T other);
    }
}
