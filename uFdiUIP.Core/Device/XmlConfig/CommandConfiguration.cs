namespace uFdiUIP.Core.XmlConfig
{
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Serialization;

    /// <summary>
    /// The commands of a user interface plug-in, read from the commands element of its configuration file.
    /// </summary>
    [XmlRoot("configuration")]
    public class CommandConfiguration
    {
        /// <summary>Gets the commands.</summary>
        [XmlArray("commands")]
        [XmlArrayItem("command")]
        public List<Command> Commands { get; set; } = new List<Command>();

        /// <summary>
        /// Reads the commands of a configuration file.
        /// </summary>
        /// <param name="path">configuration file path</param>
        /// <returns>the commands of the file</returns>
        public static CommandConfiguration Load(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                return (CommandConfiguration)new XmlSerializer(typeof(CommandConfiguration)).Deserialize(stream);
            }
        }
    }

    /// <summary>
    /// A device command: its PROFIBUS record (slot, index), the operation it serves and its transactions.
    /// </summary>
    public class Command
    {
        /// <summary>Gets or sets the command name.</summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>Gets or sets the command type.</summary>
        [XmlAttribute("type")]
        public string Type { get; set; }

        /// <summary>Gets or sets the operation served (Read, Write).</summary>
        [XmlAttribute("operation")]
        public string Operation { get; set; }

        /// <summary>Gets or sets the slot of the record.</summary>
        [XmlAttribute("slot")]
        public byte Slot { get; set; }

        /// <summary>Gets or sets the index of the record.</summary>
        [XmlAttribute("index")]
        public byte Index { get; set; }

        /// <summary>Gets the transactions of the command.</summary>
        [XmlElement("transaction")]
        public List<Transaction> Transaction { get; set; } = new List<Transaction>();

        /// <summary>Gets or sets the status of the command.</summary>
        [XmlElement("commandStatus")]
        public CommandStatus CommandStatus { get; set; }
    }

    /// <summary>
    /// Status of a command: the errors it can give.
    /// </summary>
    public class CommandStatus
    {
        /// <summary>Gets the errors.</summary>
        [XmlElement("error")]
        public List<Error> Errors { get; set; } = new List<Error>();
    }

    /// <summary>
    /// An error a command can give.
    /// </summary>
    public class Error
    {
    }

    /// <summary>
    /// One exchange with the device: the request sent and the reply received.
    /// </summary>
    public class Transaction
    {
        /// <summary>Gets or sets the transaction name.</summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>Gets or sets the request.</summary>
        [XmlElement("request")]
        public Request Request { get; set; }

        /// <summary>Gets or sets the reply.</summary>
        [XmlElement("reply")]
        public Reply Reply { get; set; }
    }

    /// <summary>
    /// The request of a transaction.
    /// </summary>
    public class Request
    {
        /// <summary>Gets the request parameters.</summary>
        [XmlElement("param")]
        public List<RequestParam> RequestParams { get; set; } = new List<RequestParam>();
    }

    /// <summary>
    /// The reply of a transaction.
    /// </summary>
    public class Reply
    {
        /// <summary>Gets the reply parameters.</summary>
        [XmlElement("param")]
        public List<Param> Params { get; set; } = new List<Param>();
    }

    /// <summary>
    /// A parameter of a reply: where it sits in the record and how it is coded.
    /// </summary>
    public class Param
    {
        /// <summary>Gets or sets the parameter name.</summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>Gets or sets the value.</summary>
        [XmlAttribute("value")]
        public string Value { get; set; }

        /// <summary>Gets or sets the data type.</summary>
        [XmlAttribute("dataType")]
        public string DataType { get; set; }

        /// <summary>Gets or sets the length in bytes.</summary>
        [XmlAttribute("length")]
        public int Length { get; set; }

        /// <summary>Gets or sets the byte position in the record.</summary>
        [XmlAttribute("position")]
        public int Position { get; set; }

        /// <summary>Gets or sets the bit mask.</summary>
        [XmlAttribute("bitmask")]
        public int Bitmask { get; set; }

        /// <summary>Gets or sets the left shift.</summary>
        [XmlAttribute("shiftLeft")]
        public int ShiftLeft { get; set; }

        /// <summary>Gets or sets the right shift.</summary>
        [XmlAttribute("shiftRight")]
        public int ShiftRight { get; set; }
    }

    /// <summary>
    /// A parameter of a request.
    /// </summary>
    public class RequestParam : Param
    {
    }
}
