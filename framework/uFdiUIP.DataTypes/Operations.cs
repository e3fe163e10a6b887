namespace uFdiUIP.DataTypes
{
    using System.ComponentModel;

    /// <summary>
    /// Kind of data access; the description is the text a command's operation attribute holds in the configuration.
    /// </summary>
    public enum Operations
    {
        /// <summary>Read from the device.</summary>
        [Description("Read")]
        Read,

        /// <summary>Write to the device.</summary>
        [Description("Write")]
        Write
    }

    /// <summary>
    /// Priority of a data-access request.
    /// </summary>
    public enum Priorities
    {
        /// <summary>Low priority.</summary>
        Low,

        /// <summary>Normal priority.</summary>
        Normal,

        /// <summary>High priority.</summary>
        High
    }

    /// <summary>
    /// Context a data-access request runs in.
    /// </summary>
    public class OperationContext
    {
        /// <summary>
        /// Gets or sets the priority of the request.
        /// </summary>
        public Priorities Priority { get; set; }
    }
}
