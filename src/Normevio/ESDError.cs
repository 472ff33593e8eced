namespace Normevio
{
    /// <summary>
    /// Error codes that can be returned in the response status string of a request to the fiscal device. Error codes between FIRST_ERROR and LAST_ERROR are FD operational errors
    /// </summary>
    public enum ESDError //The errors are simmilar in different products and can be either 2 or 4 hex digits number. The latter in most cases are used in the newer ECR with an NRA (NAP) or RA (DAP) certificate.
    {
        /// <summary>No Error</summary>
        SUCCESS = 0x0000,
        /// <summary>Wrong number of data fields in the command</summary>
        WRONG_NUMBER_OF_FIELDS = 0x0001,
        /// <summary>Text in the data field is too long</summary>
        FIELD_TOO_LONG = 0x0002,
        /// <summary>Text in the data field is too small</summary>
        FIELD_TOO_SMALL = 0x0003,
        /// <summary>Fixed text size mismatch in the data field</summary>
        FIELD_FIXED_SIZE_MISMATCH = 0x0004,
        /// <summary>Data field text or type mismatch</summary>
        FIELD_RANGE_OR_TYPE_CHECK_FAIL = 0x0005,
        /// <summary>Invalid command code</summary>
        BAD_REQUEST_CODE = 0x0006,
        /// <summary>The printing type setting is different from two lines per record</summary>
        PRINTING_TYPE_BAD = 0x0009,
        /// <summary>The fiscal device has an open day</summary>
        CANNOT_EXECUTE_WITH_OPEN_DAY = 0x000A,
        /// <summary>The RTC needs programming to accurate time and date</summary>
        RTC_PROGRAMMING_REQUIRES_JUMPER = 0x000B,
        /// <summary>The RTC has an invalid date or time value</summary>
        RTC_INVALID_DATE_TIME = 0x000C,
        /// <summary>No records in the selected fiscal period</summary>
        NO_RECORDS_IN_FISCAL_PERIOD = 0x000D,
        /// <summary>The printer or fiscal unit are printing the header or the signature information</summary>
        DEVICE_BUSY = 0x000E,
        /// <summary>The number of available header records is exceeded</summary>
        NO_MORE_HEADER_RECORDS_ALLOWED = 0x000F,
        /// <summary>The fiscal device has an open fiscal day</summary>
        CANNOT_EXECUTE_WITH_OPEN_BLOCK = 0x0010,
        /// <summary>The command requires an opened fiscal day</summary>
        BLOCK_NOT_OPEN = 0x0011,
        /// <summary>Bad data structure in the fiscal memory</summary>
        BAD_DATA_STREAM = 0x0012,
        /// <summary>Bad magic of the signature data block</summary>
        BAD_SIGNATURE_FIELD = 0x0013,
        /// <summary>The fiscal day records are more than the maximum allowed for execution of a fiscal day report</summary>
        Z_CLOSURE_TIME_LIMIT = 0x0014,
        /// <summary>Fiscal day report not found</summary>
        Z_CLOSURE_NOT_FOUND = 0x0015,
        /// <summary>Bad data found in the fiscal day record</summary>
        Z_CLOSURE_RECORD_BAD = 0x0016,
        /// <summary>Browsing data in the fiscal memory is already in progress and needs to be cancelled first</summary>
        USER_BROWSING_IN_PROGRESS = 0x0017,
        /// <summary>Daily signatures are limited to a value of 96 with FW 1.03+ or 24 with FW 1.02 per day</summary>
        SIGNATURE_DAILY_LIMIT = 0x0018,
        /// <summary>Printer paper end error</summary>
        PRINTER_PAPER_END = 0x0092,
        /// <summary>The printer is offline or has communication problems</summary>
        PRINTER_OFFLINE = 0x001A,
        /// <summary>The device has communication problems with the fiscal unit</summary>
        FISCAL_UNIT_OFFLINE = 0x001B,
        /// <summary>General hardware error</summary>
        FATAL_HARDWARE_ERROR = 0x001C,
        /// <summary>The capacity of the available fiscal memory is exceeded. The fiscal unit is full and needs transferring to a higher class of fiscal device.</summary>
        FISCAL_UNIT_FULL = 0x001D,
        /// <summary>No data betwen two consecutive fiscal day records.</summary>
        NO_DATA_FOR_SIGNATURE = 0x001E,
        /// <summary>Report is not extracted! You have probably extracted a session, which shouldn't be extracted</summary>
        SIGNATURE_NOT_EXIST = 0x001F,
        /// <summary>A message to change the battery faulty precedes the current fatal error</summary>
        BATTERY_FAULT = 0x0020,
        /// <summary>A CMOS recovery procedure is in progress</summary>
        RECOVERY_IN_PROGRESS = 0x0021,
        /// <summary>The command cannot be executed if the CMOS recovery procedure has not been performed one time</summary>
        RECOVERY_ONLY_AFTER_CMOS_RESET = 0x0022,
        /// <summary>The RTC needs programming to accurate time and date. Printed in the protocol only</summary>
        RTC_NEEDS_PROGRAMMING = 0x0023,
        /// <summary>The fiscal day report will exceed the maximum fiscal day allowed on the third day since the previous fiscal day report. Execution of the fiscal day report can be forced by repeating the command with the optional field ON in NAP protocol only. AUTOCLOSURE in DAP</summary>
        Z_CLOSURE_DATE_WARNING = 0x0024,
        /// <summary>The data has bad characters, or symbols. Some data as text in fields, header lines, etc cannot contain special symbols as LF(0xA), CR(0xD), SO(0x14) and  SI(0x15). This error is the control for such characters</summary>
        BAD_CHARACTER_IN_STREAM = 0x0025,
        /// <summary>The command cannot be executed if a fiscal or non-fiscal receipt is currently open</summary>
        RCP_OPEN = 0x0073,
        /// <summary>The current operational state forbids an executing a command</summary>
        ACTION_NOT_ALLOWED = 0x006E,
        /// <summary>Communication timeout expired. This might happen if the connection is interrupted in the middle of the command reception</summary>
        TIMEOUT = 0x0102,
        /// <summary>Error while sending the response from the FP</summary>
        NACK = 0x0103,
        /// <summary>CRC mismatch. Communication timeout</summary>
        CRC = 0x0104,
        /// <summary>Too big input data. Received second STX in the communication transfer</summary>
        BAD_RESPONSE = 0x0106,
        /// <summary>Too big input data. Received second STX in the communication transfer. Too big input buffer</summary>
        BAD_INPUT_DATA = 0x0108,
        /// <summary>The port is not open</summary>
        PORT_NOT_OPEN = 0x010F,
        /// <summary>The socket is not open</summary>
        SOCKET_NOT_OPEN = 0x011F,
        /// <summary>Print is in progress</summary>
        PRINTER_BUSY = 0x0E,
        //DllErrors
        INVALID_STATUS = 0x0FFF,
        /// <summary>
        /// Codes are listed out of numeric order, and PRINTER_BUSY (0x0E) has the same value as
        /// DEVICE_BUSY (0x000E), so the two names are aliases for 14. A status of 14 cannot tell
        /// them apart, Enum.ToString on 14 may return either name, and a switch cannot use both as
        /// case labels because that is a duplicate case. Casting a code that is not listed here
        /// still yields an ESDError value, and Enum.IsDefined returns false for it. The codes use
        /// at most four hex digits, so 0xFFFF (65535) is the top of that range. INVALID_STATUS and
        /// UNKNOWN sit under the DllErrors mark, away from the device codes.
        /// </summary>
        UNKNOWN = 0xFFFF
    }
}
