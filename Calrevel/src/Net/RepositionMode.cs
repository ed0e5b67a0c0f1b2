namespace Calrevel.Net
{
    /// <summary>
    /// Defines how to process layers with globally defined positioning options.
    /// </summary>
    public enum RepositionMode
    {
        /// <summary>
        /// No processing will occur
        /// </summary>
        None,

        /// <summary>
        /// Change global layer positions depending on the position in the layergroup and its frame group.
        /// </summary>
        FrameGroupsOnly,

        /// <summary>
        /// Change global layer positions depending on the position in the layergroup and its pixelspace.
        /// </summary>
        AllPixelSpaces,
    }
}
