namespace uFdiUIP.Core
{
    using uFdiUIP.Core.Log;

    /// <summary>
    /// A field of a device request or response: its data type, length, place in the data and value,
    /// packed to and unpacked from bytes by the protocol's parameter class.
    /// </summary>
    public abstract class Parameter
    {
        /// <summary>Parameter name.</summary>
        protected string _Name;

        /// <summary>Data type name.</summary>
        protected string _DataType;

        /// <summary>Length in bytes.</summary>
        protected int _Length;

        /// <summary>Value.</summary>
        protected object _Value;

        /// <summary>Value of the process item this parameter is a part of.</summary>
        protected object _ProcessItemValue;

        /// <summary>Mask of the bits the value keeps.</summary>
        protected int _Bitmask;

        /// <summary>Position of the bit the value is held in.</summary>
        protected int _BitPosition;

        /// <summary>Logger.</summary>
        protected ILogger _Log;

        /// <summary>
        /// Creates a parameter.
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="dataType">data type name</param>
        /// <param name="length">length in bytes</param>
        /// <param name="logger">logger</param>
        protected Parameter(string name, string dataType, int length, ILogger logger)
        {
            _Name = name;
            _DataType = dataType;
            _Length = length;
            _Log = logger;
        }

        /// <summary>Gets the parameter name.</summary>
        public string Name
        {
            get { return _Name; }
        }

        /// <summary>Gets the data type name.</summary>
        public string DataType
        {
            get { return _DataType; }
        }

        /// <summary>Gets the length in bytes.</summary>
        public int Length
        {
            get { return _Length; }
        }

        /// <summary>Gets or sets the value.</summary>
        public object Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>Gets or sets the value of the process item this parameter is a part of.</summary>
        public object ProcessItemValue
        {
            get { return _ProcessItemValue; }
            set { _ProcessItemValue = value; }
        }

        /// <summary>Gets or sets the name of the process item this parameter is a part of.</summary>
        public string ProcessItemName { get; set; } = string.Empty;

        /// <summary>Gets or sets the byte offset in the data.</summary>
        public int Position { get; set; }

        /// <summary>Gets or sets the mask of the bits the value keeps.</summary>
        public int Bitmask
        {
            get { return _Bitmask; }
            set { _Bitmask = value; }
        }

        /// <summary>Gets or sets the position of the bit the value is held in.</summary>
        public int BitPosition
        {
            get { return _BitPosition; }
            set { _BitPosition = value; }
        }

        /// <summary>Gets or sets the left shift of the value.</summary>
        public int ShiftLeft { get; set; }

        /// <summary>Gets or sets the right shift of the value.</summary>
        public int ShiftRight { get; set; }

        /// <summary>Packs the value into bytes.</summary>
        public abstract byte[] Pack();

        /// <summary>Unpacks the value from bytes.</summary>
        public abstract void Unpack(byte[] dataBuffer);
    }
}
