/*
 * Holds one customer record read back from the device: number, company and customer names,
 * profession, tax office, VAT number, address and citizen card.
 */
namespace Normevio
{
    public class CustomerRes
    {
        public int CustomerNumber { get; set; }
        public string CompanyName { get; set; }
        public string Profession { get; set; }
        public string TaxOffice { get; set; }
        public string CustomerName { get; set; }
        public string VatNumber { get; set; }
        public string Address { get; set; }
        public string CitizenCard { get; set; }
    }
}
