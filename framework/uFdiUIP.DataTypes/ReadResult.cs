namespace uFdiUIP.DataTypes
{
    using System;
    using uFdiUIP.DataTypes.DataValues;

    /// <summary>
    /// Result of reading one variable: its value, status and diagnostics.
    /// </summary>
    public class ReadResult
    {
        /// <summary>
        /// Gets or sets the variable name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the value read.
        /// </summary>
        public DataValue Value { get; set; }

        /// <summary>
        /// Gets or sets the status of the read.
        /// </summary>
        public StatusCode StatusCode { get; set; }

        /// <summary>
        /// Gets or sets the diagnostic information of the read.
        /// </summary>
        public DiagnosticInformation DiagnosticInfo { get; set; }

        /// <summary>
        /// Gets or sets when the value was taken at its source.
        /// </summary>
        public DateTime SourceTimestamp { get; set; }

        /// <summary>
        /// Gets or sets when the result was made.
        /// </summary>
        public DateTime ServerTimestamp { get; set; }
    }
}
