/*
 * Device identity: firmware version and build, serial number, hardware kind and model name.
 */
namespace Normevio
{
    public class DeviceInfoRes
    {
        public string Version { get; set; }
        public int Build { get; set; }
        public string SerialNumber { get; set; }
        public ECR_Hardware Hardware { get; set; }
        public string Model { get; set; }
    }
}
