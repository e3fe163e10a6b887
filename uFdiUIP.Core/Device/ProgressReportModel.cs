namespace uFdiUIP.Core.Delegates
{
    /// <summary>
    /// Progress of a batch of device transactions.
    /// </summary>
    public class ProgressReportModel
    {
        /// <summary>Gets or sets the share of the transactions done, 0 to 100.</summary>
        public int PercentageComplete { get; set; }
    }
}
