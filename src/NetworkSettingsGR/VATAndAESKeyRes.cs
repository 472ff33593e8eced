/*
 * Holds the VAT number and two AES keys filled by Helper.ReadVATNumberAndAesKey.
 */
namespace NetworkSettingsGR
{
    public class VATAndAESKeyRes
    {
        public string vatNumber { get; set; }
        public string CommunicationAESKey { get; set; }
        public string ManufacturersAESKey { get; set; }
    }
}
