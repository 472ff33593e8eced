using Normevio;

namespace NetworkSettingsGR
{
    /// <summary>
    /// The program's one connection to the fiscal device.
    /// </summary>
    static class F
    {
        static public ESD P = new ESD();
    }
}
