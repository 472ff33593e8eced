using System.IO;
using System.Linq;
using System.Text;
using FiscalDevice;
using Normevio;
using Xunit;

namespace NetworkSettingsGR.Tests
{
    public class NetworkTests
    {
        [Fact]
        public void EverySavedSettingIsReadBack()
        {
            StandIn.Connect();
            Helper.SetDHCP_Enabled(false);
            Helper.SetDeviceTCP_Addresses(OptionTCPAddress.IP, "10.1.2.3");
            Helper.SetDeviceTCP_Addresses(OptionTCPAddress.SubnetMask, "255.255.0.0");
            Helper.SetDeviceTCP_Addresses(OptionTCPAddress.Gateway, "10.1.0.1");
            Helper.SetDeviceTCP_Addresses(OptionTCPAddress.DNS, "10.1.0.2");
            Helper.SetTCP_AutoStart(false);
            Helper.SetIdle_Timeout(120);
            Helper.SetTCP_ActiveModule(OptionUsedModule.WiFi);
            Helper.SetNoAuthenticationStatus(true);
            Helper.SetTCPpassword("");
            Helper.SetWiFi_NetworkName("Shop WiFi");
            Helper.SetWiFi_Password("wifi pass");
            Helper.SetTaxServerAddress(" https://tax.example/api ");
            Helper.SetQrServerAddress("qr.example");
            Helper.SetAESKeyServerAddress("aes.example");
            Helper.SetEFTPosMacKeyServerAddress("mac.example");
            // This still reads true because the Set calls above are only staged, and the saved
            // DHCP value starts as 1.
            Assert.True(Helper.ReadDHCPStatus());
            // The save command copies everything staged into the saved settings at once.
            Helper.SaveNetworkSettings();

            Assert.False(Helper.ReadDHCPStatus());
            Assert.Equal(new[] { "10.1.2.3", "255.255.0.0", "10.1.0.1", "10.1.0.2" },
                new[] { OptionTCPAddress.IP, OptionTCPAddress.SubnetMask, OptionTCPAddress.Gateway, OptionTCPAddress.DNS }.Select(Helper.ReadTCPAddress));
            Assert.False(Helper.ReadTCPAutoStartStatus());
            // The idle timeout reads back as a decimal.
            Assert.Equal(120m, Helper.ReadTCPIdleTimeout());
            Assert.Equal(OptionUsedModule.WiFi, Helper.ReadTCPUsedModule());
            Assert.True(Helper.ReadNoAuthenticationStatus());
            Assert.Equal("", Helper.ReadZFPPassword());
            Assert.Equal(new[] { "Shop WiFi", "wifi pass", "https://tax.example/api", "qr.example", "aes.example", "mac.example" },
                new[] { Helper.ReadWiFiNetworkName(), Helper.ReadWiFiNetworkPassword(), Helper.ReadTaxServer(), Helper.ReadQrServer(), Helper.ReadAESKeyServer(), Helper.ReadEFTPosMacKeyServer() });
        }

        [Fact]
        public void TooLongPasswordsAreRefusedBeforeAnythingIsSent()
        {
            Device device = StandIn.Connect();
            // 21 characters for the TCP password and 65 for the Wi-Fi password give
            // BAD_INPUT_DATA, and the empty command list shows that Helper runs the check before
            // anything is sent.
            ESDException e = Assert.Throws<ESDException>(() => Helper.SetTCPpassword(new string('x', 21)));
            Assert.Equal((int)ESDError.BAD_INPUT_DATA, e.ErrorCode);
            e = Assert.Throws<ESDException>(() => Helper.SetWiFi_Password(new string('x', 65)));
            Assert.Equal((int)ESDError.BAD_INPUT_DATA, e.ErrorCode);
            Assert.Empty(device.Commands);
        }

        [Fact]
        public void ModuleTestsAndScanReachTheDevice()
        {
            Device device = StandIn.Connect();
            Helper.StartTest_Lan();
            Helper.StartTest_WiFi();
            Helper.ScanAndPrintWiFiNetworks();
            Assert.Equal(new[] { "NR;T;T", "NR;W;T", "NR;W;S" }, device.Commands);
        }

        [Fact]
        public void ExportedSettingsImportBackWithEncodedPasswords()
        {
            // The Greek password below is exported and imported with Program.gr_encoding set to
            // code page 1253.
            Program.gr_encoding = Encoding.GetEncoding(1253);
            string path = Path.GetTempFileName();
            try
            {
                Network.ExportNetworkSettings(path, new NetworkProperties { IPAddress = "10.1.2.3", UsedModule = OptionUsedModule.WiFi, IdleTimeout = 60, TCP_Password = "κωδικός", WiFiNetworkName = "Shop" });
                // The password must not appear as plain text in the file, yet import gives it back
                // unchanged.
                Assert.DoesNotContain("κωδικός", File.ReadAllText(path));
                NetworkProperties n = Network.ImportNetworkSettings(path);
                // The properties never set, the Wi-Fi password and the gateway, read back as empty
                // strings rather than null, and the idle timeout reads back as decimal 60.
                Assert.Equal(new object[] { "10.1.2.3", OptionUsedModule.WiFi, 60m, "κωδικός", "", "Shop", "" },
                    new object[] { n.IPAddress, n.UsedModule, n.IdleTimeout, n.TCP_Password, n.WiFiNetworkPassword, n.WiFiNetworkName, n.Gateway });

                // A file holding only an IPAddress element imports as null rather than as partly
                // filled settings.
                File.WriteAllText(path, "<?xml version=\"1.0\"?><Settings><IPAddress>1.2.3.4</IPAddress></Settings>");
                Assert.Null(Network.ImportNetworkSettings(path));
            }
            finally
            {
                // The file is deleted in finally so that a failed assertion leaves no temporary
                // file behind.
                File.Delete(path);
            }
        }
    }
}
