using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FiscalDevice;
using Normevio;
using Xunit;

namespace NetworkSettingsGR.Tests
{
    public class EsdTests
    {
        [Fact]
        public void ConnectsOverTcpAndChecksThePassword()
        {
            Device device = StandIn.Connect();
            Assert.Equal(ESDError.SUCCESS, F.P.Ping(false));
            Helper.SetTCPpassword("secret");
            Helper.SaveNetworkSettings();

            F.P.CloseConnection();
            F.P.OpenTCPConnection("127.0.0.1", device.NetworkPort, "secret");
            Assert.Equal(ESDError.SUCCESS, F.P.Ping(false));

            F.P.CloseConnection();
            Assert.Equal("Wrong connection password.", Assert.Throws<Exception>(() => F.P.OpenTCPConnection("127.0.0.1", device.NetworkPort, "wrong")).Message);
            Assert.Equal("Wrong connection password.", Assert.Throws<Exception>(() => F.P.OpenTCPConnection("127.0.0.1", device.NetworkPort, "wrong")).Message);

            F.P.OpenTCPConnection("127.0.0.1", device.NetworkPort, "secret");
            F.P.Dispose();
            Assert.False(F.P.ConnectionOpened());
        }

        [Fact]
        public void ReadsTheDeviceIdentity()
        {
            Device device = StandIn.Connect(d => { d.Version = "4.05"; d.Build = 17; });
            Assert.Equal("DLZ00012345", F.P.ReadSerialNumber());
            VersionRes version = F.P.ReadVersion();
            Assert.Equal("4.05", version.Version);
            Assert.Equal(17, version.Build);
            DeviceInfoRes info = F.P.GetDeviceInfo();
            // Model and hardware follow from the default DLZ prefix; the second connection below,
            // with prefix XYZ, gives UNKNOWN hardware instead of an error.
            Assert.Equal("Norma EJ Net II", info.Model);
            Assert.Equal(Normevio.ECR_Hardware.TR_A13, info.Hardware);
            Assert.True(Math.Abs((F.P.ReadDateTime() - DateTime.Now).TotalMinutes) < 1);
            F.P.PaperFeed();
            Assert.Equal("w/1/1", device.Commands.Last());

            StandIn.Connect(d => d.SerialNumber = "XYZ00000001");
            Assert.Equal(Normevio.ECR_Hardware.UNKNOWN, F.P.GetDeviceInfo().Hardware);
        }

        [Fact]
        public void ProgrammedPluIsReadBackAndAMissingOneIsADeviceError()
        {
            StandIn.Connect();
            CultureInfo culture = CultureInfo.CurrentCulture;
            // Greek culture uses a comma as the decimal separator, so these calls pass only if
            // prices and quantities are written and read independently of the current culture; the
            // finally block restores the culture whatever happens.
            CultureInfo.CurrentCulture = new CultureInfo("el-GR");
            PLURes plu;
            try
            {
                F.P.ProgPLU(12, "COFFEE", 2.50m, "5201234567890", OptionPLUUserPrice.Limited, OptionPLUQuantity.Forbid_Negative, 3, 7, 10.000m);
                plu = F.P.ReadPLU(12);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
            Assert.Equal(new object[] { 12, "COFFEE", 2.50m, "5201234567890", OptionPLUUserPrice.Limited, OptionPLUQuantity.Forbid_Negative, 3, 7, 10m, 999999.99m },
                new object[] { plu.Number, plu.Name, plu.Price, plu.Barcode, plu.OptionUserPrice, plu.OptionQuantity, plu.Department, plu.Category, plu.QuantityInStock, plu.MaxPrice });

            ESDException e = Assert.Throws<ESDException>(() => F.P.ReadPLU(13));
            Assert.Equal(7, e.ErrorCode);
            Assert.Contains("The PLU code doesn’t exist", e.Message);
        }

        [Fact]
        public void ProgrammedCustomerIsReadBack()
        {
            StandIn.Connect();
            F.P.ProgCustomer(7, "ACME SA", "TRADE", "ATHENS A", "J. PAPADOPOULOS", "123456789", "ODOS 1", "AB123456");
            CustomerRes c = F.P.ReadCustomer(7);
            Assert.Equal(new[] { "7", "ACME SA", "TRADE", "ATHENS A", "J. PAPADOPOULOS", "123456789", "ODOS 1", "AB123456" },
                new[] { c.CustomerNumber.ToString(), c.CompanyName, c.Profession, c.TaxOffice, c.CustomerName, c.VatNumber, c.Address, c.CitizenCard });
        }

        [Fact]
        public void ReadsDepartmentsAndLastFiscalData()
        {
            StandIn.Connect();
            DepartmentRes dep = F.P.ReadDepartment(2);
            Assert.Equal(OptionVATClass.VAT_Class_B, dep.OptionVATClass);
            Assert.Equal(1, dep.RevenueType);
            Assert.Equal(13.00m, F.P.ReadDepVATRate(2));

            FiscalDataRes fiscal = F.P.ReadLastFiscalData();
            Assert.Equal(new DateTime(2026, 12, 1, 23, 59, 0), fiscal.LastZDate);
            Assert.Equal(345, fiscal.LastReceiptNumber);
            Assert.Equal(4.00m, fiscal.Grand_VAT_D);
        }

        [Fact]
        public void ReceiptsCashAndReportsReachTheDevice()
        {
            Device device = StandIn.Connect();
            F.P.OpenReceipt();
            // Internal PLU sales are sent as the PLU number padded to five digits, the quantity
            // with three decimals and the price with two, giving {/S/00012/1.500/2.30.
            F.P.SellPLUfromInternalDB(12, 2.3m, 1.5m);
            // The external sale first reads department 1 and the VAT rates, then sends the name
            // padded to 20 characters with department 1's rate, 24.00, at the end.
            F.P.SellPLUfromExternalDB("TEA", 1.20m, 2m, 1);
            F.P.Payment(OptionPaymentType.Card, 1.00m);
            F.P.PayExact(OptionPaymentType.Cash);
            // Storno type 1 without a document number throws before any command is sent, since no
            // command appears between the payments and the type 2 storno.
            Assert.Throws<Exception>(() => F.P.OpenStornoReceipt(OptionStornoType.Storno_Type_1));
            F.P.OpenStornoReceipt(OptionStornoType.Storno_Type_2, 123);
            // Receiving on account is sent as 6/0 followed by two payment commands, with the
            // amount written as 5, without decimals.
            F.P.ReceiveOnAccount(5m);
            F.P.PrintDailyReport(OptionZeroing.Zeroing);
            F.P.PrintFmReportByDate(new DateTime(2026, 1, 1), new DateTime(2026, 1, 31), OptionFMReport.Detailed);
            F.P.PrintArticleReport(OptionZeroingPLU.Zeroing);

            // The commands are compared in order and in full, so any extra or missing command
            // fails the test; the FM report dates go out as yyyyMMdd.
            Assert.Equal(new[] { "z/0", "{/S/00012/1.500/2.30", "d/1", "e", "3/S/TEA                 //2.000/1.20/1/24.00", "5/2/1.00//1/PAY", "5/1/0.00//1/PAY",
                "X/2/00000123", "6/0", "5/1/5//1/PAY", "5/1/0.00//1/PAY", "x/7/1/20", "x/H/20260101/20260131/1", "x/3/z" }, device.Commands);

            device.PrintMillis = 3000;
            F.P.PrintDailyReport(OptionZeroing.Zeroing);
        }

        [Fact]
        public void UnknownCommandIsABadRequestAndEveryFrameIsLogged()
        {
            StandIn.Connect();
            List<string> log = new List<string>();
            // Each log entry is the log type followed by the frame data.
            ESD.LogEventHandler handler = (data, type) => log.Add(type + " " + data);
            ESD.PortLog += handler;
            try
            {
                ESDException e = Assert.Throws<ESDException>(() => F.P.DirectCommand("Q/1"));
                Assert.Equal((int)ESDError.BAD_REQUEST_CODE, e.ErrorCode);
            }
            finally
            {
                ESD.PortLog -= handler;
            }
            // The written frame carries its checksum: the bytes of Q/1/ sum to 81+47+49+47 = 224,
            // and 224 mod 100 gives 24.
            Assert.Equal("Write Q/1/24", log[0]);
            Assert.Equal("Read 06/00/00//26", log[2]);
        }
    }
}
