using NetworkSettingsGR.Properties;

namespace NetworkSettingsGR
{
    /// <summary>
    /// ECR Hardware
    /// </summary>
    public enum ECR_Hardware
    {
        /// <summary>
        /// The same names exist in Normevio.ECR_Hardware with different values (TR_A13 is 6 here and
        /// 0 there). Convert between the two by name, not by number.
        /// </summary>
        TR_A03,
        TR_A09,
        TR_A20,
        TR_A20_07,
        TR_A21,
        TR_A21_27,
        TR_A13,
        TR_A13_02,
        TR_A13_08,
        TR_A14,
        TR_A23,
        TR_A25
    }
}

namespace Normevio
{
    public enum ECR_Hardware
    {
        TR_A13,
        TR_A14,
        TR_A23,
        TR_A25,
        UNKNOWN
    }

    public enum OptionPLUQuantity
    {
        Allow_Negative,
        Forbid_Negative,
        No_count
    }

    public enum OptionPLUUserPrice
    {
        Allowed,
        Forbidden,
        Limited
    }

    public enum OptionVATClass
    {
        /// <summary>
        /// 48 is the character code of '0', so these values cast to char give '1' to '5'.
        /// </summary>
        VAT_Class_A = 48 + 1,
        VAT_Class_B = 48 + 2,
        VAT_Class_C = 48 + 3,
        VAT_Class_D = 48 + 4,
        VAT_Class_E = 48 + 5
    }

    public enum OptionStornoType
    {
        Storno_Type_1 = 48 + 1,
        Storno_Type_2 = 48 + 2,
        Storno_Type_3 = 48 + 3
    }

    public enum OptionPaymentType
    {
        Cash = 48 + 1,
        Card = 48 + 2,
        Check = 48 + 3,
        Currency = 48 + 4
    }
}
