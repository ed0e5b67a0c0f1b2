/*
 * Holds the mix-effect configurations for the hardware layer, with an empty list by default.
 */
using System.Collections.Generic;

namespace Calrevel.Common;

public class HALConfiguration
{
    public IReadOnlyCollection<MixEffectConfig> MixEffects { get; set; } = new List<MixEffectConfig>();
}
