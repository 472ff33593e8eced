using Xunit;

namespace NetworkSettingsGR.Tests
{
    public class RegistrationTests
    {
        /// <summary>
        /// A 64-character key made of one repeated letter.
        /// </summary>
        static readonly string key = new string('A', 64);

        [Fact]
        public void NewFirmwareRegistersAndReadsBothKeys()
        {
            StandIn.Connect();
            DeviceInfo.GetDeviceInfo();
            Assert.Equal("", Helper.ReadVATNumberAndAesKey().vatNumber);

            Helper.SaveVATNumberAndManufacturerAesKey("123456789", key);
            Helper.ConfirmRegister();
            VATAndAESKeyRes res = Helper.ReadVATNumberAndAesKey();
            Assert.Equal(new[] { "123456789", key, key }, new[] { res.vatNumber, res.CommunicationAESKey, res.ManufacturersAESKey });
        }

        [Fact]
        public void OldFirmwareRegistersWithItsOwnCommandAndReplyLayout()
        {
            StandIn.Connect(d => d.Version = "3.20");
            DeviceInfo.GetDeviceInfo();
            Helper.SaveVATNumberAndManufacturerAesKey("987654321", key);
            Helper.ConfirmRegister_Old();
            VATAndAESKeyRes res = Helper.ReadVATNumberAndAesKey();
            Assert.Equal(new[] { "987654321", key, "" }, new[] { res.vatNumber, res.CommunicationAESKey, res.ManufacturersAESKey });
        }
    }
}
