namespace Normevio
{
    /// <summary>
    /// Brief is '1' here, but '0' in OptionFMReport.
    /// </summary>
    public enum OptionDepartmentReport
    {
        /// <summary>
        ///Printout of fiscal day related information only
        /// </summary>
        Brief = '1',
        /// <summary>
        ///Complete Departments report
        /// </summary>
        Detailed = '2'
    }
}
