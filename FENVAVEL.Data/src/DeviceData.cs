/*
 * Immutable summary of a device: its id, counts of layers, inputs and outputs, and a serial number
 * string.
 */
namespace FENVAVEL.Data
{
    public class DeviceData
    {
        public int Id { get; }
        public int LayerCount { get; }
        public int InputCount { get; }
        public int OutputCount { get; }
        public string SerialNumber { get; }

        /// <summary>
        /// Counts are stored as given; nothing checks them for negative values.
        /// </summary>
        public DeviceData(int id, int layerCount, int inputCount, int outputCount, string serialNumber)
        {
            Id = id;
            LayerCount = layerCount;
            InputCount = inputCount;
            OutputCount = outputCount;
            SerialNumber = serialNumber;
        }
    }
}
