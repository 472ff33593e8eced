using System;
using Normevio;
using Xunit;

namespace NetworkSettingsGR.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void DeviceErrorMessagesComeFromTheTablesAndTheLibrary()
        {
            // A message reads Error # followed by the code in decimal and in hex, then a newline
            // and the table text; 136 gives 0x88 and 258 gives 0x102, so the hex part widens past
            // two digits.
            Assert.Equal("Error # 7 (0x07)\nThe PLU code doesn’t exist", new ESDException((ESDError)7).Message);
            Assert.Equal("Error # 136 (0x88)\nFiscal Memory is full", new ESDException((ESDError)136).Message);
            Assert.Equal("Error # 258 (0x102)\nTimeout while waiting for fiscal device response.", new ESDException(ESDError.TIMEOUT).Message);
            // A code with no table entry, such as 50, ends in Undefined.
            Assert.EndsWith("\nUndefined", new ESDException((ESDError)50).Message);
        }

        [Fact]
        public void GreekTranslatesKnownTextsAndMarksMissingOnes()
        {
            Program.gr_lang = true;
            try
            {
                // Trans.init runs after gr_lang is set, and a text without a Greek entry comes
                // back with a T_ prefix.
                Trans.init();
                Assert.Equal("Ανάγνωση", "Read".Tr());
                Assert.Equal("T_Not a key", "Not a key".Tr());
            }
            finally
            {
                // gr_lang is reset in finally so that later tests and the assertion below see
                // English, where Tr returns the text unchanged.
                Program.gr_lang = false;
            }
            Assert.Equal("Read", "Read".Tr());
        }

        [Fact]
        public void DeviceInfoGivesModelAndFirmwareAndRefusesAnUnknownPrefix()
        {
            StandIn.Connect(d => { d.SerialNumber = "CCA00000042"; d.Version = "3.20"; });
            DeviceInfo.GetDeviceInfo();
            Assert.Equal("Norma i-Touch", DeviceInfo.DeviceModel);
            Assert.Equal("CCA00000042", DeviceInfo.DeviceSerialNumber);
            Assert.True(DeviceInfo.OLD_FIRMWARE);

            StandIn.Connect(d => { d.SerialNumber = "DRC00000001"; d.Version = "3.20"; });
            DeviceInfo.GetDeviceInfo();
            Assert.False(DeviceInfo.OLD_FIRMWARE);

            StandIn.Connect(d => d.SerialNumber = "XYZ00000001");
            // An unknown prefix makes GetDeviceInfo throw rather than report a model.
            Assert.Equal("Unrecognized device", Assert.Throws<Exception>(() => DeviceInfo.GetDeviceInfo()).Message);
        }
    }
}
