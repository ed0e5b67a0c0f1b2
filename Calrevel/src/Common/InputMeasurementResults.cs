
/*
 * Carries the result of measuring an input: whether a connection was detected, whether a user
 * config matched, and the best matching InputConfig.
 */
namespace Calrevel.Common;

public class InputMeasurementResults
{
    public bool MatchFoundInUserConfigs { get; set; }
    public bool ConnectionDetected { get; set; }
    public InputConfig BestMatch { get; set; }
}
