/*
 * Wraps typed parameter values. Value carries a ValueType tag, GenericValue<V> adds the payload
 * and value equality, and each subclass fixes V and the tag behind a one-argument constructor. The
 * constructors of Value and GenericValue are protected, so values are created through the
 * subclasses.
 */
using System;
using System.Collections.Generic;

namespace Fenvaza.DeviceModelServices.Managed
{
    public class Value
    {
        private ValueType _Type;

        public ValueType GetValueType() { return this._Type;  }

        protected Value(ValueType type)
        {
            this._Type = type;
        }
    }

    public class GenericValue<V> : Value
    {
        private V _Value;

        public V GetValue() { return this._Value; }

        public override Int32 GetHashCode()
        {
            // Matches Equals by using the payload's own hash, and 0 for a null payload, so every
            // EmptyValue hashes to 0.
            return this._Value == null ? 0 : this._Value.GetHashCode();
        }

        public override Boolean Equals(Object obj)
        {
            // The as cast accepts any GenericValue<V>, so the ValueType tag is not compared: an
            // ImageValue and a BinaryValue holding the same array instance are equal.
            GenericValue<V> val = obj as GenericValue<V>;

            if ((object)val == null)
            {
                return false;
            }

            // Object.Equals treats two nulls as equal and otherwise uses the payload's Equals.
            // Byte arrays and List<Value> payloads compare by reference, so two separate arrays
            // with the same bytes are not equal.
            return Object.Equals(this._Value, val._Value);
        }

        /// <summary>
        /// These operators apply only when both operands are statically typed as a
        /// GenericValue&lt;V&gt; or one of its subclasses; through a Value reference, == compares
        /// references.
        /// </summary>
        public static Boolean operator ==(GenericValue<V> a, GenericValue<V> b)
        {
            // See if both are null or the same object
            if (Object.ReferenceEquals(a, b)) { return true; }

            if ((object)a != null && (object)b != null) { return a.Equals(b); }

            return false;
        }

        /// <summary>
        /// The negation of ==, written out in one expression.
        /// </summary>
        public static Boolean operator !=(GenericValue<V> a, GenericValue<V> b) { return !(Object.ReferenceEquals(a, b) || (object)a != null && (object)b != null && a.Equals(b)); }

        protected GenericValue(V val, ValueType type) : base(type)
        {
            this._Value = val;
        }
    }

    public class EmptyValue : GenericValue<Object>
    {
        /// <summary>
        /// The null payload makes every EmptyValue equal to every other EmptyValue.
        /// </summary>
        public EmptyValue() : base(null, ValueType.Empty) {}
    }

    public class ByteValue : GenericValue<Byte>
    {
        public ByteValue(Byte val) : base(val, ValueType.Byte) {}
    }

    public class IntValue : GenericValue<Int32>
    {
        public IntValue(Int32 val) : base(val, ValueType.Int) {}
    }

    public class UIntValue : GenericValue<UInt32>
    {
        public UIntValue(UInt32 val) : base(val, ValueType.UInt) {}
    }

    public class LongValue : GenericValue<Int64>
    {
        public LongValue(Int64 val) : base(val, ValueType.Long) {}
    }

    public class ULongValue : GenericValue<UInt64>
    {
        public ULongValue(UInt64 val) : base(val, ValueType.ULong) {}
    }

    public class FloatValue : GenericValue<float>
    {
        public FloatValue(float val) : base(val, ValueType.Float) {}
    }

    public class DoubleValue : GenericValue<double>
    {
        public DoubleValue(double val) : base(val, ValueType.Double) {}
    }

    public class BooleanValue : GenericValue<Boolean>
    {
        public BooleanValue(Boolean val) : base(val, ValueType.Boolean) {}
    }

    public class StringValue : GenericValue<String>
    {
        public StringValue(String val) : base(val, ValueType.String) {}
    }

    public class ImageValue : GenericValue<byte[]>
    {
        public ImageValue(byte[] val) : base(val, ValueType.Image) {}
    }

    public class BinaryValue : GenericValue<byte[]>
    {
        public BinaryValue(byte[] val) : base(val, ValueType.Binary) {}
    }

    public class DateTimeValue : GenericValue<DateTime>
    {
        public DateTimeValue(DateTime val) : base(val, ValueType.DateTime) {}
    }

    public class TimeSpanValue : GenericValue<TimeSpan>
    {
        public TimeSpanValue(TimeSpan val) : base(val, ValueType.TimeSpan) {}
    }

    public class EUInfoValue : GenericValue<EUInfo>
    {
        public EUInfoValue(EUInfo val) : base(val, ValueType.EUInfo) {}
    }

    public class ArrayValue : GenericValue<IEnumerable<Value>>
    {
        /// <summary>
        /// The sequence is stored by reference, not copied, so later changes to it show through
        /// GetValue.
        /// </summary>
        public ArrayValue(IEnumerable<Value> val) : base(val, ValueType.Array) {}
    }

    public class RangeValue : GenericValue<Range>
    {
        public RangeValue(Range val) : base(val, ValueType.Range) {}
    }

    public class EnumValuesTypeValue : GenericValue<EnumValuesType>
    {
        public EnumValuesTypeValue(EnumValuesType val) : base(val, ValueType.EnumValues) {}
    }

    public class VariableDataTypeValue : GenericValue<VariableDataType>
    {
        public VariableDataTypeValue(VariableDataType val) : base(val, ValueType.VariableDataType) {}
    }
}
