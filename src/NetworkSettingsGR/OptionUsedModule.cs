/*
 * Identifies the network module in use, with LAN as 1 and WiFi as 2.
 */
namespace NetworkSettingsGR
{
    public enum OptionUsedModule
    {
        LAN = 1,
        WiFi = 2
    }
}
