namespace Normevio
{
    /// <summary>
    /// The printing options available in reports taken from records in fiscal memory
    /// </summary>
    public enum OptionFMReport
    {
        /// <summary>
        ///Printout of fiscal day related information only
        /// </summary>
        Brief = '0',
        /// <summary>
        ///Complete printout of all records
        /// </summary>
        Detailed = '1',
        /// <summary>
        ///Printout of the fiscal records with their digital signatures
        /// </summary>
        Signatures = '2'
    }
}
