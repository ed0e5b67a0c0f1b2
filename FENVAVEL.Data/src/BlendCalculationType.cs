namespace FENVAVEL.Data
{
    /// <summary>
    /// How a blend edge's ramp is computed. Gamma is the default of BlendData.
    /// </summary>
    public enum BlendCalculationType
    {
        Gamma,
        Velocity,
        Bezier,
        Linear,
    }
}
