using System;
using FiscalDevice;
using NetworkSettingsGR;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NetworkSettingsGR.Tests
{
    /// <summary>Starts a fiscal device stand-in on free loopback ports and connects F.P to it.</summary>
    static class StandIn
    {
        public static Device Connect(Action<Device> setup = null)
        {
            Device device = new Device();
            setup?.Invoke(device);
            device.Start(0, 0);
            F.P.CloseConnection();
            F.P.OpenTCPConnection("127.0.0.1", device.NetworkPort, "");
            return device;
        }
    }
}
