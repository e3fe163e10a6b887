namespace uFdiUIP.DataTypes
{
    /// <summary>
    /// Error code and readable text that explain a result.
    /// </summary>
    public class DiagnosticInformation
    {
        /// <summary>
        /// Creates diagnostic information.
        /// </summary>
        /// <param name="errorCode">error code</param>
        /// <param name="text">readable text</param>
        public DiagnosticInformation(string errorCode, LocalizedText text)
        {
            ErrorCode = errorCode;
            Text = text;
        }

        /// <summary>
        /// Gets the error code.
        /// </summary>
        public string ErrorCode { get; }

        /// <summary>
        /// Gets the readable text.
        /// </summary>
        public LocalizedText Text { get; }

        /// <summary>
        /// Gives the code and the text.
        /// </summary>
        public override string ToString()
        {
            return $"{ErrorCode} {Text}".Trim();
        }
    }
}
