namespace uFdiUIP.DataTypes
{
    /// <summary>
    /// Result of writing one variable.
    /// </summary>
    public class WriteResult
    {
        /// <summary>
        /// Creates a write result.
        /// </summary>
        /// <param name="name">variable name</param>
        /// <param name="statusCode">status of the write</param>
        /// <param name="diagnosticInfo">diagnostic information of the write</param>
        public WriteResult(string name, StatusCode statusCode, DiagnosticInformation diagnosticInfo)
        {
            Name = name;
            StatusCode = statusCode;
            DiagnosticInfo = diagnosticInfo;
        }

        /// <summary>
        /// Gets or sets the variable name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the status of the write.
        /// </summary>
        public StatusCode StatusCode { get; set; }

        /// <summary>
        /// Gets or sets the diagnostic information of the write.
        /// </summary>
        public DiagnosticInformation DiagnosticInfo { get; set; }

        /// <summary>
        /// Gets or sets the status reported by the transaction that carried the write.
        /// </summary>
        public int TransactionStatus { get; set; }
    }
}
