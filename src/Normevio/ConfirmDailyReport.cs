namespace Normevio
{
    /// <summary>
    /// Provides an additional confirmation for execution of Fiscal Z report on the third day since the last Fiscal Z report
    /// </summary>
    public enum ConfirmDailyReport
    {
        /// <summary>
        /// Values are characters, so No is 48 as an int and casts to '0'.
        /// </summary>
        No = '0',
        Yes = '1'
    }
}
