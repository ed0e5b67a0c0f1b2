/*
 * Yields rectangle and channel-properties-list pairs for a frame start, required ChannelCapFlags,
 * pixel space and Configurator.
 */
using FENVAVEL.Drawing;
using System;
using System.Collections.Generic;

namespace FENVAVEL.Echo.Configuration
{
    public interface IRenewalGroupElement
    {
        List<ValueTuple<RectangleI, List<ChannelProperties>>> GetRenewalAor(
            int frameStart, 
            ChannelCapFlags needed, 
            RectangleI pixelSpace, 
            Configurator sys);
    }
}
