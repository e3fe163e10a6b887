namespace uFdiUIP.DataTypes
{
    /// <summary>
    /// Status of a data-access operation as a 32-bit code: the top two bits give the severity
    /// (00 good, 10 bad), so every good code is 0 in those bits.
    /// </summary>
    public struct StatusCode
    {
        /// <summary>
        /// The 32-bit code.
        /// </summary>
        private readonly uint _Code;

        /// <summary>
        /// Creates a status code from its 32-bit value.
        /// </summary>
        /// <param name="code">32-bit code</param>
        public StatusCode(uint code)
        {
            _Code = code;
        }

        /// <summary>Good: the operation succeeded.</summary>
        public static readonly StatusCode Good = new StatusCode(0x00000000);

        /// <summary>OK: the same code as Good.</summary>
        public static readonly StatusCode STATUS_OK = Good;

        /// <summary>Bad: the operation failed.</summary>
        public static readonly StatusCode Bad = new StatusCode(0x80000000);

        /// <summary>Bad: an unexpected error occurred.</summary>
        public static readonly StatusCode BadUnexpectedError = new StatusCode(0x80010000);

        /// <summary>Bad: the value or response has the wrong type.</summary>
        public static readonly StatusCode BadTypeMismatch = new StatusCode(0x80740000);

        /// <summary>Bad: an argument is invalid.</summary>
        public static readonly StatusCode BadInvalidArgument = new StatusCode(0x80AB0000);

        /// <summary>Bad: a parameter is invalid.</summary>
        public static readonly StatusCode INVALID_PARAMETER = BadInvalidArgument;

        /// <summary>Bad: an argument has the wrong type.</summary>
        public static readonly StatusCode INVALID_ARG_TYPE = BadTypeMismatch;

        /// <summary>Bad: a named argument could not be unpacked.</summary>
        public static readonly StatusCode INVALID_ARG_NAME = new StatusCode(0x80340000);

        /// <summary>
        /// Gets the 32-bit code.
        /// </summary>
        public uint Code
        {
            get { return _Code; }
        }

        /// <summary>
        /// Gets whether the code is a bad one.
        /// </summary>
        public bool IsBad
        {
            get { return (_Code & 0x80000000) != 0; }
        }

        /// <summary>
        /// Makes a status code from its 32-bit value.
        /// </summary>
        public static explicit operator StatusCode(uint code)
        {
            return new StatusCode(code);
        }

        /// <summary>
        /// Two status codes are equal when their 32-bit codes are.
        /// </summary>
        public static bool operator ==(StatusCode left, StatusCode right)
        {
            return left._Code == right._Code;
        }

        /// <summary>
        /// Two status codes differ when their 32-bit codes do.
        /// </summary>
        public static bool operator !=(StatusCode left, StatusCode right)
        {
            return left._Code != right._Code;
        }

        /// <summary>
        /// Compares the 32-bit codes.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is StatusCode other && other._Code == _Code;
        }

        /// <summary>
        /// Hash of the 32-bit code.
        /// </summary>
        public override int GetHashCode()
        {
            return _Code.GetHashCode();
        }

        /// <summary>
        /// Gives the code in hex.
        /// </summary>
        public override string ToString()
        {
            return $"0x{_Code:X8}";
        }
    }

    /// <summary>
    /// The general status codes.
    /// </summary>
    public static class StatusCodes
    {
        /// <summary>The operation succeeded.</summary>
        public static readonly StatusCode Good = new StatusCode(0x00000000);

        /// <summary>The operation failed.</summary>
        public static readonly StatusCode Bad = new StatusCode(0x80000000);

        /// <summary>An unexpected error occurred.</summary>
        public static readonly StatusCode BadUnexpectedError = new StatusCode(0x80010000);

        /// <summary>The value has a type that does not match.</summary>
        public static readonly StatusCode BadTypeMismatch = new StatusCode(0x80740000);

        /// <summary>There is a problem with the configuration.</summary>
        public static readonly StatusCode BadConfigurationError = new StatusCode(0x80890000);
    }

    /// <summary>
    /// The status codes of the UIP framework.
    /// </summary>
    public static class UfdiStatusCodes
    {
        /// <summary>The operation succeeded.</summary>
        public static readonly StatusCode Good = StatusCodes.Good;
    }

    /// <summary>
    /// The status codes of the protocol command blocks.
    /// </summary>
    public static class uFdiStatusCode
    {
        /// <summary>The operation succeeded.</summary>
        public static readonly StatusCode Good = StatusCodes.Good;

        /// <summary>The command got invalid input arguments.</summary>
        public static readonly StatusCode Pcb_InvalidInputArguments = new StatusCode(0x80AB0000);

        /// <summary>The command is not valid for the response it got.</summary>
        public static readonly StatusCode Pcb_CommandNotValid = new StatusCode(0x80AC0000);

        /// <summary>The device answered the command with an error.</summary>
        public static readonly StatusCode Pcb_CommandError = new StatusCode(0x80AD0000);

        /// <summary>The command configuration is missing or wrong.</summary>
        public static readonly StatusCode Pcb_ConfigurationError = StatusCodes.BadConfigurationError;
    }
}
