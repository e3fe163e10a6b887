// Stand-in for the FDI server uFdiDtm.Host.exe (part of it): the device package, read from a small
// XML file instead of an FDI device package.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace uFdiDtm.Host
{
    /// <summary>
    /// A device package read from "&lt;PackageId&gt;.xml":
    /// <code>
    /// &lt;Package id="..." manufacturer="..." model="..." version="..." deviceAddress="5"&gt;
    ///   &lt;Identification path="/identification/ident_number" value="1234"/&gt;
    ///   &lt;Menu path="/device_root_menu" label="Device" root="true"&gt;UID layout XML (CDATA)&lt;/Menu&gt;
    ///   &lt;Variable path="/device_root_menu/pv" label="..." help="..." unit="m" unitCode="1010"
    ///             type="Float" slot="1" index="10" offset="0" length="4" value="0" min="0" max="100"&gt;
    ///     &lt;Enum value="0" label="Off"/&gt;
    ///   &lt;/Variable&gt;
    ///   &lt;Action path="/methods/reset" label="Reset" prompt="Reset?" target="/device_root_menu/count" value="0"/&gt;
    ///   &lt;Template name="Factory"&gt;&lt;Value path="..." value="..."/&gt;&lt;/Template&gt;
    ///   &lt;Uip uuid="..." file="file relative to the package file"/&gt;
    /// &lt;/Package&gt;
    /// </code>
    /// Types: Float (4 bytes), Unsigned8/16/32, Integer8/16/32, VisibleString and OctetString
    /// (length bytes); numbers big-endian as PROFIBUS has them. A variable without slot lives only
    /// in the data set.
    /// </summary>
    internal class DevicePackage
    {
        /// <summary>Identifier of the package.</summary>
        public string Id { get; private set; }

        /// <summary>Manufacturer of the device.</summary>
        public string Manufacturer { get; private set; }

        /// <summary>Model of the device.</summary>
        public string Model { get; private set; }

        /// <summary>Version of the package.</summary>
        public string Version { get; private set; }

        /// <summary>Bus address of the device.</summary>
        public string DeviceAddress { get; private set; }

        /// <summary>Path of the variable that identifies the device type; null when none.</summary>
        public string IdentificationPath { get; private set; }

        /// <summary>Value that variable has in a device of this type.</summary>
        public string IdentificationValue { get; private set; }

        /// <summary>Nodes by path, in file order.</summary>
        public Dictionary<string, PackageNode> Nodes { get; } = new Dictionary<string, PackageNode>();

        /// <summary>Templates by name: node path to value text.</summary>
        public Dictionary<string, Dictionary<string, string>> Templates { get; } = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>UIP package files by identifier.</summary>
        public Dictionary<Guid, string> Uips { get; } = new Dictionary<Guid, string>();

        /// <summary>The variables, in file order.</summary>
        public IEnumerable<PackageNode> Variables
        {
            get { return Nodes.Values.Where(node => node.Kind == NodeKind.Variable); }
        }

        /// <summary>Reads the package file.</summary>
        public static DevicePackage Load(string file)
        {
            XElement root = XDocument.Load(file).Root;
            var package = new DevicePackage()
            {
                Id = (string)root.Attribute("id") ?? Path.GetFileNameWithoutExtension(file),
                Manufacturer = (string)root.Attribute("manufacturer"),
                Model = (string)root.Attribute("model"),
                Version = (string)root.Attribute("version"),
                DeviceAddress = (string)root.Attribute("deviceAddress"),
                IdentificationPath = (string)root.Element("Identification")?.Attribute("path"),
                IdentificationValue = (string)root.Element("Identification")?.Attribute("value")
            };
            foreach (XElement element in root.Elements())
            {
                string path = (string)element.Attribute("path");
                switch (element.Name.LocalName)
                {
                    case "Menu":
                        package.Nodes[path] = new PackageNode(NodeKind.Menu, element) { Layout = element.Value.Trim(), IsRoot = (bool?)element.Attribute("root") ?? false };
                        break;
                    case "Variable":
                        package.Nodes[path] = new PackageNode(NodeKind.Variable, element);
                        break;
                    case "Action":
                        package.Nodes[path] = new PackageNode(NodeKind.Action, element);
                        break;
                    case "Template":
                        package.Templates[(string)element.Attribute("name")] = element.Elements("Value").ToDictionary(value => (string)value.Attribute("path"), value => (string)value.Attribute("value"));
                        break;
                    case "Uip":
                        package.Uips[new Guid((string)element.Attribute("uuid"))] = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(file)), (string)element.Attribute("file"));
                        break;
                }
            }
            return package;
        }

        /// <summary>Path of the parent of a node ("/" for a top node).</summary>
        public static string ParentPath(string path)
        {
            int last = path.TrimEnd('/').LastIndexOf('/');
            return last <= 0 ? "/" : path.Substring(0, last);
        }
    }

    /// <summary>Kinds of nodes of a device model.</summary>
    internal enum NodeKind
    {
        /// <summary>A menu with its UID layout.</summary>
        Menu,

        /// <summary>A device parameter.</summary>
        Variable,

        /// <summary>A method.</summary>
        Action
    }

    /// <summary>A node of the device package.</summary>
    internal class PackageNode
    {
        /// <summary>Reads the node's attributes.</summary>
        public PackageNode(NodeKind kind, XElement element)
        {
            Kind = kind;
            Path = (string)element.Attribute("path");
            Label = (string)element.Attribute("label") ?? Path;
            Help = (string)element.Attribute("help") ?? string.Empty;
            Unit = (string)element.Attribute("unit");
            UnitCode = (int?)element.Attribute("unitCode") ?? 0;
            Type = (string)element.Attribute("type") ?? "Float";
            Slot = (int?)element.Attribute("slot");
            Index = (int?)element.Attribute("index") ?? 0;
            Offset = (int?)element.Attribute("offset") ?? 0;
            Length = (int?)element.Attribute("length") ?? DefaultLength(Type);
            Value = (string)element.Attribute("value");
            Minimum = (string)element.Attribute("min");
            Maximum = (string)element.Attribute("max");
            Prompt = (string)element.Attribute("prompt");
            Target = (string)element.Attribute("target");
            Enumeration = element.Elements("Enum").Select(item => new KeyValuePair<ulong, string>((ulong)item.Attribute("value"), (string)item.Attribute("label"))).ToList();
        }

        /// <summary>Kind of node.</summary>
        public NodeKind Kind { get; }

        /// <summary>Path of the node.</summary>
        public string Path { get; }

        /// <summary>Label.</summary>
        public string Label { get; }

        /// <summary>Help text.</summary>
        public string Help { get; }

        /// <summary>Unit text; null when none.</summary>
        public string Unit { get; }

        /// <summary>Unit code.</summary>
        public int UnitCode { get; }

        /// <summary>PROFIBUS data type.</summary>
        public string Type { get; }

        /// <summary>Slot of the record; null when the variable is not in the device.</summary>
        public int? Slot { get; }

        /// <summary>Index of the record.</summary>
        public int Index { get; }

        /// <summary>Offset of the value in the record.</summary>
        public int Offset { get; }

        /// <summary>Length of the value in bytes.</summary>
        public int Length { get; }

        /// <summary>Initial value (variable) or value written (action).</summary>
        public string Value { get; }

        /// <summary>Lowest valid value; null when none.</summary>
        public string Minimum { get; }

        /// <summary>Highest valid value; null when none.</summary>
        public string Maximum { get; }

        /// <summary>Question an action asks.</summary>
        public string Prompt { get; }

        /// <summary>Variable an action writes.</summary>
        public string Target { get; }

        /// <summary>Enumeration entries (value, label).</summary>
        public List<KeyValuePair<ulong, string>> Enumeration { get; }

        /// <summary>UID layout XML of a menu.</summary>
        public string Layout { get; set; }

        /// <summary>True for a root menu.</summary>
        public bool IsRoot { get; set; }

        /// <summary>Converts a value (number, text) to the variable's type.</summary>
        public object Convert(object value)
        {
            switch (Type)
            {
                case "Float": return System.Convert.ToSingle(value, CultureInfo.InvariantCulture);
                case "Unsigned8": return System.Convert.ToByte(value, CultureInfo.InvariantCulture);
                case "Unsigned16": return System.Convert.ToUInt16(value, CultureInfo.InvariantCulture);
                case "Unsigned32": return System.Convert.ToUInt32(value, CultureInfo.InvariantCulture);
                case "Integer8": return System.Convert.ToSByte(value, CultureInfo.InvariantCulture);
                case "Integer16": return System.Convert.ToInt16(value, CultureInfo.InvariantCulture);
                case "Integer32": return System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
                case "OctetString": return value as byte[] ?? Enumerable.Range(0, value.ToString().Length / 2).Select(i => System.Convert.ToByte(value.ToString().Substring(i * 2, 2), 16)).ToArray();
                default: return System.Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>True when a number lies outside the variable's range.</summary>
        public bool IsOutOfRange(object value)
        {
            if (!(value is IConvertible) || value is string)
            {
                return false;
            }
            double number = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            return (Minimum != null && number < double.Parse(Minimum, CultureInfo.InvariantCulture))
                || (Maximum != null && number > double.Parse(Maximum, CultureInfo.InvariantCulture));
        }

        /// <summary>Decodes the value from its record.</summary>
        public object Decode(byte[] record)
        {
            byte[] bytes = new byte[Length];
            Array.Copy(record, Offset, bytes, 0, Math.Min(Length, Math.Max(0, record.Length - Offset)));
            if (Type == "VisibleString")
            {
                return System.Text.Encoding.ASCII.GetString(bytes).TrimEnd('\0', ' ');
            }
            if (Type == "OctetString")
            {
                return bytes;
            }
            byte[] number = bytes.Reverse().ToArray();
            switch (Type)
            {
                case "Float": return BitConverter.ToSingle(number, 0);
                case "Unsigned8": return bytes[0];
                case "Unsigned16": return BitConverter.ToUInt16(number, 0);
                case "Unsigned32": return BitConverter.ToUInt32(number, 0);
                case "Integer8": return unchecked((sbyte)bytes[0]);
                case "Integer16": return BitConverter.ToInt16(number, 0);
                default: return BitConverter.ToInt32(number, 0);
            }
        }

        /// <summary>Puts the value into its place in the record.</summary>
        public byte[] Encode(byte[] record, object value)
        {
            byte[] bytes;
            switch (Type)
            {
                case "VisibleString": bytes = System.Text.Encoding.ASCII.GetBytes(((string)value).PadRight(Length)); break;
                case "OctetString": bytes = (byte[])value; break;
                case "Float": bytes = BitConverter.GetBytes((float)value).Reverse().ToArray(); break;
                case "Unsigned8": bytes = new[] { (byte)value }; break;
                case "Integer8": bytes = new[] { unchecked((byte)(sbyte)value) }; break;
                case "Unsigned16": bytes = BitConverter.GetBytes((ushort)value).Reverse().ToArray(); break;
                case "Integer16": bytes = BitConverter.GetBytes((short)value).Reverse().ToArray(); break;
                case "Unsigned32": bytes = BitConverter.GetBytes((uint)value).Reverse().ToArray(); break;
                default: bytes = BitConverter.GetBytes((int)value).Reverse().ToArray(); break;
            }
            byte[] result = new byte[Math.Max(record.Length, Offset + Length)];
            Array.Copy(record, result, record.Length);
            Array.Copy(bytes, 0, result, Offset, Math.Min(Length, bytes.Length));
            return result;
        }

        /// <summary>Length in bytes of a type.</summary>
        private static int DefaultLength(string type)
        {
            switch (type)
            {
                case "Unsigned8":
                case "Integer8":
                    return 1;
                case "Unsigned16":
                case "Integer16":
                    return 2;
                default:
                    return 4;
            }
        }
    }
}
