namespace Normevio
{
    /// <summary>
    /// Describes the reset state of the daily accounting counters (after printing reports)
    /// </summary>
    public enum OptionZeroing
    {
        /// <summary>
        ///Performs zeroing of the daily counters.
        /// </summary>
        Zeroing = '7',
        /// <summary>
        ///Does not perform zeroing of the daily counters.
        /// </summary>
        Without_Zeroing = '1'

    }
}
