namespace FENVAVEL.Data
{
    /// <summary>
    /// Easing curve of an animation item. No caller reads a member of it yet.
    /// </summary>
    public struct EasingCurveData
    {
    }
}
