/*
 * Holds the firmware version text and build number as the device reports them.
 */
namespace Normevio
{
    public class VersionRes
    {
        public string Version { get; set; }
        public int Build { get; set; }
    }
}
