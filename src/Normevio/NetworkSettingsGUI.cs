/*
 * Declares enums that give names to fixed integer codes for network settings, device checks,
 * queries, cash operations, payments and server addresses; no logic lives here.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;

namespace Normevio
{
    public enum TcpModule
    {
        LAN = 1,
        WIFI = 2
    }
    
    public enum DHCP
    {
        Enabled = 1,
        /// <summary>
        /// Disabled is 0, so a default-initialised DHCP value reads as Disabled.
        /// </summary>
        Disabled = 0
    }

    public enum AddressType
    {
        IP = 2,
        SubnetMask = 3,
        Gateway = 4,
        DNS = 5
    }

    public enum TcpAutoStart
    {
        Yes = 1,
        No = 0
    }

    public enum DeviceSupport
    {
        LAN = 3,
        WIFI = 4,
        GPRS = 5,
        Bluetooth = 6
    }

    public enum DeviceTest
    {
        LAN = 84,
        WIFI = 87,
        GPRS = 71,
        Bluetooth = 66
    }

    /// <summary>
    /// Several members share a value (Version and Last_Report_Date are both 0), so they compare
    /// equal and converting such a number back to Get cannot tell which name was meant.
    /// </summary>
    public enum Get
    {
        Version = 0,
        Build = 1,
        Last_Report_Date = 0,
        Last_Report_Time = 1,
        Last_Report_Number = 2,
        Fiscal_Receipt = 3,
        Vat_Group_A = 4,
        Vat_Group_B = 5,
        Vat_Group_C = 6,
        Vat_Group_D = 7,
        Vat = 2,
        Aes = 3
    }

    public enum OptionCash
    {
        In = 48,
        Out = 49
    }

    public enum PaymentType
    {
        Cash = 1,
        Card = 2,
        Check = 3,
        Currency = 4
    }

    public enum ServerAddress
    {
        Tax = 83,
        QR = 81
    }
}
