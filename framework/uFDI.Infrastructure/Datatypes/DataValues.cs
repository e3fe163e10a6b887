using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using uFDI.Infrastructure.DeviceAccess;

namespace uFDI.Infrastructure.Datatypes
{
    /// <summary>
    /// A value of a node attribute: a number, text, bytes or one of the structured values below.
    /// </summary>
    [DataContract]
    [KnownType(nameof(GetKnownTypes))]
    public class DataValue
    {
        /// <summary>Creates an empty value.</summary>
        public DataValue()
        {
        }

        /// <summary>Creates a value holding <paramref name="value"/>.</summary>
        public DataValue(object value)
        {
            Value = value;
        }

        /// <summary>The value itself.</summary>
        [DataMember]
        public object Value { get; set; }

        /// <summary>The types a value may hold on the wire.</summary>
        private static IEnumerable<Type> GetKnownTypes()
        {
            return KnownTypeProvider.ReturnKnownTypes(null);
        }
    }

    /// <summary>A value of a known type.</summary>
    [DataContract]
    public class DataValue<T> : DataValue
    {
        /// <summary>Creates an empty value.</summary>
        public DataValue()
        {
        }

        /// <summary>Creates a value holding <paramref name="value"/>.</summary>
        public DataValue(T value)
            : base(value)
        {
        }

        /// <summary>The value itself.</summary>
        public new T Value
        {
            get { return base.Value is T value ? value : default(T); }
            set { base.Value = value; }
        }
    }

    /// <summary>A text value.</summary>
    [DataContract]
    public class StringValue : DataValue<string>
    {
        /// <summary>Creates an empty value.</summary>
        public StringValue()
        {
        }

        /// <summary>Creates a value holding <paramref name="value"/>.</summary>
        public StringValue(string value)
            : base(value)
        {
        }
    }

    /// <summary>A list of values.</summary>
    [DataContract]
    public class ArrayValue<T> : DataValue<uDTMList<T>>
    {
        /// <summary>Creates an empty value.</summary>
        public ArrayValue()
        {
        }

        /// <summary>Creates a value holding <paramref name="value"/>.</summary>
        public ArrayValue(uDTMList<T> value)
            : base(value)
        {
        }
    }

    /// <summary>One entry of an enumeration.</summary>
    [DataContract]
    public class EnumValue : DataValue<EnumerationEntry>
    {
        /// <summary>Creates an empty value.</summary>
        public EnumValue()
        {
        }

        /// <summary>Creates a value holding <paramref name="value"/>.</summary>
        public EnumValue(EnumerationEntry value)
            : base(value)
        {
        }
    }

    /// <summary>Text in a language.</summary>
    [DataContract]
    public class LocalizedText
    {
        /// <summary>Creates an empty text.</summary>
        public LocalizedText()
        {
        }

        /// <summary>Creates a text.</summary>
        public LocalizedText(string text)
        {
            Text = text;
        }

        /// <summary>The text.</summary>
        [DataMember]
        public string Text { get; set; }

        /// <summary>The text.</summary>
        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>An entry of an enumeration: its value (index) and label.</summary>
    [DataContract]
    public class EnumerationEntry
    {
        /// <summary>Value of the entry.</summary>
        [DataMember]
        public ulong Index { get; set; }

        /// <summary>Label of the entry.</summary>
        [DataMember]
        public LocalizedText Label { get; set; }
    }

    /// <summary>Engineering unit of a variable.</summary>
    [DataContract]
    public class EUInfo
    {
        /// <summary>Unit code.</summary>
        [DataMember]
        public int UnitId { get; set; }

        /// <summary>Display text of the unit.</summary>
        [DataMember]
        public LocalizedText DisplayName { get; set; }

        /// <summary>Display text of the unit.</summary>
        public override string ToString()
        {
            return DisplayName?.Text;
        }
    }

    /// <summary>Range of valid values of a variable.</summary>
    [DataContract]
    public class Range<T>
    {
        /// <summary>Lowest valid value.</summary>
        [DataMember]
        public DataValue<T> MinValue { get; set; }

        /// <summary>Highest valid value.</summary>
        [DataMember]
        public DataValue<T> MaxValue { get; set; }
    }
}
