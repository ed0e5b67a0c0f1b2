namespace FENVAVEL.Echo.Hardware
{
    /// <summary>
    /// These values were extracted from the HW Handoff file for specific hardware XSA.
    /// </summary>
    public class CompositorHardwareConstants
    {
        /// <summary>
        /// Port used to send broadcast messages to discover VideoIo instances running on the network
        /// </summary>
        public const int VI_BROADCAST_PORT = 55555;
        /// <summary>
        /// Port used for inter-process communication between other processes and Message Processor
        /// </summary>
        public const int MSG_DEST_PORT = 55565;
        /// <summary>
        /// Port used for response status messages
        /// </summary>
        public const int STS_RESPONSE_MSG_PORT = 55554;
        /// <summary>
        /// Port used for configuration control messages (writes go out this port)
        /// </summary>
        public const int CFG_CONTENTS_MSG_PORT = 55553;

        /// <summary>
        /// VLNV name for DMA from PS DDR memory to HW PixelBus.
        /// Versions compiled into bit file take precedence over environment-supplied values.
        /// </summary>
        public const string VLNV_DMA_DDR2PixelBus = "fenvavel.int:user:rd_dma2pbus_tx:1.0";
        /// <summary>
        /// VLNV name for DMA from HW PixelBus to PS DDR memory
        /// Versions compiled into bit file take precedence over environment-supplied values.
        /// </summary>
        public const string VLNV_DMA_PixelBus2DDR = "fenvavel.int:user:pbus2wr_dma:1.0";
        /// <summary>
        /// VLNV name for Stream Generator, used by master application
        /// Versions compiled into bit file take precedence over environment-supplied values.
        /// </summary>
        public const string VLNV_StreamGenerator = "fenvavel.int:user:stream_generate_top:1.0";

        /// <summary>
        /// Name for the memory-mapped file shared between RPU HID log processing and C# application log processing. Does not contain word "Global" because we must omit "Global\" for Mono to see the named mmap.
        /// </summary>
        public const string MMAP_NAME_DEFAULT = "MmapCompositor";

        /// <summary>
        /// Embedded platform file, sysdef.xml and others.
        /// </summary>
        public const string EmbeddedXsaFile = "/etc/echo/platform.xsa";

        /// <summary>
        /// Bus data beat size measured in bytes
        /// </summary>
        public const int DATA_BEAT_SIZE_BYTES = 64;
        /// <summary>
        /// Bus data payload data beat size, last 4 bytes are the transport header used for overlapping chunks 
        /// </summary>
        public const int DATA_BEAT_PAYLOAD_SIZE_BYTES = DATA_BEAT_SIZE_BYTES - 4;
        /// <summary>
        /// Bus data beat size measured in 32 bit words
        /// </summary>
        public const int DATA_BEAT_SIZE_WORDS = DATA_BEAT_SIZE_BYTES / 4;

        /// <summary>
        /// 4 RX Config buffers
        /// </summary>
        public const int RX_CONFIG_AND_STATUS_BUFFER_COUNT = 4;
        /// <summary>
        /// For 1st RX Config and Status buffer
        /// </summary>
        public const long RX_CONFIG_AND_STATUS_0_BASE_ADDRESS = 0x7FCC0000;
        /// <summary>
        /// For 2nd RX Config and Status buffer
        /// </summary>
        public const long RX_CONFIG_AND_STATUS_1_BASE_ADDRESS = 0x7FD20000;
        /// <summary>
        /// For 3rd RX Config and Status buffer
        /// </summary>
        public const long RX_CONFIG_AND_STATUS_2_BASE_ADDRESS = 0x7FD80000;
        /// <summary>
        /// For 4th RX Config and Status buffer
        /// </summary>
        public const long RX_CONFIG_AND_STATUS_3_BASE_ADDRESS = 0x7FDE0000;

        /// <summary>
        /// 2 TX Config buffers
        /// </summary>
        public const int TX_CONFIG_AND_STATUS_BUFFER_COUNT = 2;
        /// <summary>
        /// For 1st TX Config and Status buffer
        /// </summary>
        public const long TX_CONFIG_AND_STATUS_0_BASE_ADDRESS = 0x7FC00000;
        /// <summary>
        /// For 2nd TX Config and Status buffer
        /// </summary>
        public const long TX_CONFIG_AND_STATUS_1_BASE_ADDRESS = 0x7FC60000;

        /// <summary>
        /// Start of configuration info in memory
        /// </summary>
        public const int CONFIG_OFFSET = 0;
        /// <summary>
        /// Fixed size of all configuration images in memory is how many bytes?
        /// </summary>
        public const int CONFIG_BUFFER_SIZE = 131072; // 128 * 1024
        /// <summary>
        /// Actual image, not counting image markers
        /// </summary>
        public const int CONFIG_DATA_SIZE = 122880;
        /// <summary>
        /// Not really a version; used as the <see cref="ContentId"/> field in data beats within configuration buffers.
        /// </summary>
        public const ushort CONFIG_CONTENT_ID = 0x40; // emulates version 64 since version is unused

        /// <summary>
        /// Start of status info in memory
        /// </summary>
        public const int STATUS_OFFSET = CONFIG_OFFSET + CONFIG_BUFFER_SIZE;
        /// <summary>
        /// Fixed size of all status images in memory is how many bytes?
        /// </summary>
        public const int STATUS_BUFFER_SIZE = 16384; // 16 * 1024
        /// <summary>
        /// Actual image, not counting image markers
        /// </summary>
        public const int STATUS_DATA_SIZE = 15360;
        /// <summary>
        /// At least 16 streams
        /// </summary>
        public const int STATUS_COUNT = 16;
        /// <summary>
        /// First (zero index) content ID is 80, and Nth content ID is (80 + N)
        /// </summary>
        public const ushort STATUS_CONTENT_ID_FIRST = 0x50; // emulates version 80 since version is unused

        /// <summary>
        /// Size in bytes for total buffer area assigned to statuses including header and data
        /// </summary>
        public const long CONFIG_STATUS_TOTAL_BUFFER_SIZE = STATUS_OFFSET + STATUS_BUFFER_SIZE * STATUS_COUNT;

        /// <summary>
        /// VideoIo sends status and configuration messages to port 59020 and RPU application depends upon this port number
        /// </summary>
        public const int RPU_HID_MSG_PORT = 59020;
        /// <summary>
        /// VideoIo sends status and configuration messages to port 59030 in RPU application depends upon this port number
        /// </summary>
        public const int RPU_STATUS_WR_MSG_PORT = 59030;

        /// <summary>AFTER the 2nd Frame Buffer</summary>
        public const long TX_IMAGE_BASE_ADDRESS = 0x77D70000;
        /// <summary>
        /// Size in bytes of the TX image buffer
        /// </summary>
        public const int TX_IMAGE_BUFFER_SIZE = 132710400;
    }
}
