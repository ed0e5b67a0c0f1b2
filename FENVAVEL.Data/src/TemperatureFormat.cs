/*
 * Temperature units; Fahrenheit is 0 and so the default.
 */
namespace FENVAVEL.Data
{
    public enum TemperatureFormat
    {
        Fahrenheit,
        Celsius
    }
}
