/*
 * Pairs a hardware identifier with a model name for DeviceInfo's lookup table.
 */
namespace NetworkSettingsGR
{
    public class ECR_Info
    {
        public ECR_Hardware Hardware { get; set; }
        public string Model { get; set; }
    }
}
