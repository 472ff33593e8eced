/*
 * Holds the last Z report date and number, the last receipt number and the grand totals for VAT A
 * to D, as read from the device.
 */
namespace Normevio
{
    public class FiscalDataRes
    {
        public System.DateTime LastZDate { get; set; }
        public int LastZNumber { get; set; }
        public int LastReceiptNumber { get; set; }
        public decimal Grand_VAT_A { get; set; }
        public decimal Grand_VAT_B { get; set; }
        public decimal Grand_VAT_C { get; set; }
        public decimal Grand_VAT_D { get; set; }
    }
}
