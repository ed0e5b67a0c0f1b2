/*
 * Enumerates five link kinds; values are implicit, running 0 to 4 in declaration order.
 */
namespace FENVAVEL.Echo.DataModels
{
    public enum TypeArrow
    {
        SourceToTransform,
        TransformToUdpSink,
        TransformToMulticastProxy,
        UdpSinkToProxy,
        TransformToLocalFileSink
    }
}
