/*
 * Wraps a numeric error code from the ESD device library in an exception and turns it into
 * readable text. Each constructor stores the code as an int and also records it in a static field
 * shared by all instances. The Message property first matches a fixed set of named ESDError values
 * in a switch. Any other code falls back to get_error_message, which maps 1–43 and 100–158 into
 * two string tables and everything else to "Undefined". The chosen text is prefixed with the code
 * in decimal and hex.
 */
using System;
using System.IO.Ports;
using static Normevio.ESD;

namespace Normevio
{
    /**
     * @brief ESD library exception
     * @see ESDException.GetBaseException()
     */
    public class ESDException : System.Exception
    {
        /// <summary>
        /// Static, so every construction overwrites it. It holds the code of the most recently
        /// created ESDException across the whole process, not of any particular instance.
        /// </summary>
        public static ESDError last_error;
        /// <summary>
        /// Holds the wrapped exception. The base constructor is called without it, so
        /// InnerException stays null and only GetBaseException exposes this value.
        /// </summary>
        private Exception base_exception;

        /**
         * @brief Gets error code.
         */
        public int ErrorCode;

        /// <summary>
        /// Indexed directly by error code. The empty entry at index 0 keeps codes 1–43 aligned with
        /// their positions, and get_error_message never reads index 0.
        /// </summary>
        private string[] error_001 = new string[]
        {
            "",
            "The protocol command expects more fields",
            "A protocol command field is longer than expected",
            "A protocol command filed is smaller than expected",
            "Check the protocol command fields",
            "Check the protocol command fields",
            "The protocol command is not supported",
            "The PLU code doesn’t exist",
            "The DPT Code doesn’t exist",
            "Wrong VAT code",
            "The Clerk’s index number doesn’t exist",
            "Wrong Clerk’s password",
            "The payment code doesn’t exist",
            "The requested Fiscal record doesn’t exist",
            "The requested Fiscal record type doesn’t exist",
            "Printing type error",
            "The day is open, issue a Z- Report first",
            "Disconnect Jumpers first",
            "Wrong TIME, call SERVICE",
            "NOT USED",
            "A transaction is open, close the transaction first",
            "Invalid Payment",
            "CASH IN/OUT transaction in progress",
            "Wrong VAT rate",
            "Price Error",
            "The online communication of the ECR is ON",
            "The ECR is busy, try again later",
            "Invalid sales operation",
            "Invalid Discount/Markup type",
            "No more headers can be programmed",
            "A user’s report is open",
            "A user’s report is open",
            "The Fiscal Memory has no transactions",
            "Discount/Markup index number error",
            "You can’t program any more PLUs",
            "Error in BMP Data",
            "The BMP index number doesn’t exist",
            "The category index number doesn’t exist",
            "NOT USED",
            "Error printing type",
            "NOT USED",
            "No more sales can be performed",
            "Keyboard error-or keyboard disconnected",
            "Battery error-or battery low"
        };

        /// <summary>
        /// Holds 59 entries indexed by code minus 100, so code 100 is at index 0 and code 158 is at
        /// index 58. The trailing numeric comments mark the code each line maps to.
        /// </summary>
        private string[] error_100 = new string[]
        {
            "Larger Quantity Value than the one allowed.",
            "Larger Sales Value than the one allowed.",
            "PLU does not exist.",                              //102
            "DPT does not exist.",                              //103
            "There is an open receipt",                         //104
            "There is an open CASH IN.",                        //105
            "There is an open CASH OUT.",                       //106
            "Negative VAT amount.",                             //107
            "No open receipt.",                                 //108
            "No transactions in the receipt.",                  //109
            "Action is not allowed",                            //110
            "The total payment amount must be inserted first ", //111
            "Negative total is not allowed.",                   //112
            "Subtotal must be inserted first",                  //113
            "Change are not allowed",                           //114
            "There is an open receipt.",                        //115
            "There is an open CASH IN/OUT.",                    //116
            "There is not an open CASH IN.",                    //117
            "There is not an open CASH OUT.",                   //118
            "Wrong payment code.",                              //119
            "Wrong DPT code.",                                  //120
            "Ticket’s decimal quantity is not allowed.",        //121
            "No zero Discount/Markup is allowed.",              //122
            "Discount/Markup limit is exceeded.",               //123
            "No zero PLU/DPT sale is allowed.",                 //124
            "The DPT/PLU is not active.",                       //125
            "The maximum allowed receipt’s total is exceeded. ",//126
            "The maximum sales total is exceeded.",             //127
            "Coupon discount in subtotal is not allowed.",      //128
            "No more discount/markup is allowed, a sale must occur first.", //129
            "Wrong DATE-TIME Call Service.",                    //130 
            "No negative VAT amount is allowed",                //131
            "Subtotal must be pressed first before Discount/Markup.",//132
            "No Discount/Markup is allowed in Subtotal.",       //133
            "There are no fiscal data for the requested period.",//134
            "The Discount/Markup is not active.",               //135
            "Fiscal Memory is full",                            //136
            "There are no transactions.",                       //137
            "Clerk is not allowed to perform ths action",       //138
            "No daily transactions",                            //139
            "Wrong DATE, call SERVICE",                         //140
            "Wrong TIME, call SERVICE",                         //141
            "Fiscal MEMORY disconnected",                       //142
            "There daily transactions, issue a Z report first", //143
            "Access only to SERVICE",                           //144
            "Paper End in Journal Station",                     //145
            "Paper End in Receipt Station",                     //146
            "Printer Head open",                                //147
            "Printer Disconnected",                             //148
            "Fiscal Memory Error",                              //149
            "You cannot program any more PLUs cause the PLU index number is exceeded",//150
            "You cannot program this Discount/Markup",          //151
            "The Client Code does not exist",                   //152
            "You cannot program 2 different VAT rates to have the same value",//153
            "No sales are allowed after a ticket discount",     //154
            "No more Headers can be programmed",                //155
            "The PLUS must be zeroed first",                    //156
            "A Z READ must be issued first",                    //157
            "Inactive Payment"                                  //158
        };
        /**
         * @brief Initializes a new instance of the ESDException class.
         */
        public ESDException(ESDError error) : base()
        {
            ErrorCode = (int)error;
            // Both constructors update the shared static as well as this instance's ErrorCode, so
            // creating an exception changes last_error even if it is never thrown.
            last_error = error;
            base_exception = null;
        }

        /**
         * @brief Initializes a new instance of the ESDException class.
         */
        public ESDException(ESDError error, Exception innerException) : base()
        {
            ErrorCode = (int)error;
            last_error = error;
            // The inner exception is kept privately rather than passed to base(), so it is
            // reachable through GetBaseException and not through InnerException.
            base_exception = innerException;
        }

        /// <summary>
        /// Returns the stored inner exception as is. When the one-argument constructor was used,
        /// this is null rather than this instance.
        /// </summary>
        public override Exception GetBaseException()
        {
            return base_exception;
        }

        /// <summary>
        /// Maps a code to text in two bands that match the table sizes exactly. For example, 9
        /// returns error_001[9], "Wrong VAT code", and 102 returns error_100[2], "PLU does not
        /// exist.".
        /// </summary>
        private string get_error_message(int error_code)
        {
            // The lower bound excludes 0 and negative codes, and the upper bound stops at 43, the
            // last index of error_001.
            if ((error_code > 0) && (error_code < 44))
                return error_001[error_code];

            // 100 + 59 is the length of error_100, so codes 100 through 158 are accepted and 159
            // falls through.
            if ((error_code >= 100) && (error_code < (100 + 59)))
                return error_100[error_code-100];

            // Reached for 0, negative values, 44–99 and 159 and above, unless the Message switch
            // already matched the code.
            return "Undefined";
        }

        /**
         * @brief Gets the @b ESDException message text.
         */
        public override string Message
        {
            get
            {
                string message = "";

                // The named ESDError cases are checked before the table lookup. If one of their
                // numeric values also falls in 1–43 or 100–158, the switch text is used instead of
                // the table entry.
                switch((ESDError)ErrorCode)
                {
                    case ESDError.SUCCESS:
                        message = "Operation completed successfully.";
                        break;
                    case ESDError.INVALID_STATUS:
                        message = "Invalid status bytes received from the device.";
                        break;
                    case ESDError.PORT_NOT_OPEN:
                        message = "The serial port is not open.";
                        break;
                    case ESDError.SOCKET_NOT_OPEN:
                        message = "TCP socket is not open.";
                        break;
                    case ESDError.TIMEOUT:
                        message = "Timeout while waiting for fiscal device response.";
                        break;
                    case ESDError.CRC:
                        message = "CRC error.";
                        break;
                    case ESDError.BAD_INPUT_DATA:
                        message = "Incorrect input data.";
                        break;
                    case ESDError.BAD_RESPONSE:
                        message = "Wrong response content; Communication error.";
                        break;
                    case ESDError.NACK:
                        message = "Negative response.";
                        break;
                    case ESDError.DEVICE_BUSY:
                        message = "The device is busy; Try again later.";
                        break;
                    default:
                        // Only codes that matched none of the named cases reach the numeric
                        // tables.
                        message = get_error_message(ErrorCode);
                        break;
                }

                // Shows the code in decimal and as hex padded to at least two digits, then the
                // text on a new line. For example, code 102 gives "Error # 102 (0x66)" followed by
                // "PLU does not exist.".
                return String.Format("Error # {0} (0x{1:X2})\n" + "{2}", ErrorCode, ErrorCode, message);
            }
        }
    }
}
