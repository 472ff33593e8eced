/*
 * Gives the four TCP address settings fixed numeric codes, from 2 to 5.
 */
namespace NetworkSettingsGR
{
    public enum OptionTCPAddress
    {
        IP = 2,
        SubnetMask = 3,
        Gateway = 4,
        DNS = 5
    }
}
