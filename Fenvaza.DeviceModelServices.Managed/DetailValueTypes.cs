/*
 * Immutable detail records for device parameters: an engineering unit, a value range, an
 * enumeration entry and a variable data type. Each class is sealed. Its Equals compares field by
 * field after an exact type check, and its ToString formats the fields.
 */
using System;

namespace Fenvaza.DeviceModelServices.Managed
{
    public sealed class EUInfo
    {
        private UInt32 _UnitId;
        private String _UnitText;

        public EUInfo(UInt32 unitId, String unitText)
        {
            this._UnitId = unitId;
            this._UnitText = unitText;
        }

        /// <summary>
        /// The unit id stays 0, so EUInfo("m") equals EUInfo(0, "m").
        /// </summary>
        public EUInfo(String unitText)
        {
            this._UnitText = unitText;
        }

        /// <summary>
        /// The unit text stays null, and two EUInfo(7) objects are equal because string == treats
        /// two nulls as equal and compares other strings by content.
        /// </summary>
        public EUInfo(UInt32 unitId)
        {
            this._UnitId = unitId;
        }
        public UInt32 Id { get { return this._UnitId; } }
        public String Text { get { return this._UnitText; } }

        public sealed override String ToString()
        {
            return String.Format("EUInfo({0}, {1})", _UnitId, _UnitText);
        }

        public sealed override Boolean Equals(Object other)
        {
            if (other == null || GetType() != other.GetType()) { return false; }
            EUInfo o = (EUInfo)other;
            return this._UnitId == o._UnitId && this._UnitText == o._UnitText;
        }
    }

    public sealed class Range
    {
        /// <summary>
        /// Bounds are kept as given, and nothing checks that min is below max.
        /// </summary>
        private Value _min;
        private Value _max;

        public Range(Value min, Value max)
        {
            _min = min;
            _max = max;
        }

        public Value Min { get { return this._min; } }
        public Value Max { get { return this._max; } }

        // Should not be used for anything else than debugging!
        public sealed override String ToString()
        {
            // Value and GenericValue define no ToString, so each bound prints as its type name
            // rather than its number.
            return String.Format("Range: min [{0}], max [{1}]", _min, _max);
        }

        public sealed override Boolean Equals(Object other)
        {
            if (other == null || GetType() != other.GetType()) { return false; }
            Range o = (Range)other;
            // Delegates to the bounds' Equals, so for GenericValue bounds two ranges match when
            // their wrapped values match. For example, IntValue(0) to IntValue(10) equals another
            // IntValue(0) to IntValue(10) built separately.
            return this._min.Equals(o._min) && this._max.Equals(o._max);
        }
    }

    public sealed class EnumValuesType
    {
        private Int64 _value;
        private String _displayName;
        private String _description;

        /// <summary>
        /// Fields are stored as given; none is checked or defaulted.
        /// </summary>
        public EnumValuesType(Int64 value, String displayName, String description)
        {
            _value = value;
            _displayName = displayName;
            _description = description;
        }

        public Int64 Value { get { return _value; } }
        public String DisplayName { get { return _displayName; } }
        public String Description { get { return _description; } }

        public sealed override String ToString()
        {
            return String.Format("EnumValuesType({0}, {1}, {2})", _value, _displayName, _description);
        }

        public sealed override Boolean Equals(Object other)
        {
            if (other == null || GetType() != other.GetType()) { return false; }
            EnumValuesType o = (EnumValuesType)other;
            // All three fields must match, so the same value with another display name is a
            // different entry.
            return this._value == o._value
                && this._displayName == o._displayName
                && this._description == o._description;
        }
    }

    public sealed class VariableDataType
    {
        private EDDVariableType _EDDVariableType;
        private Int32 _EDDVariableSize;
        private OPCUADataType _OPCUADataType;

        public VariableDataType(EDDVariableType eddVariableType, Int32 eddVariableSize, OPCUADataType opcUADataType)
        {
            _EDDVariableType = eddVariableType;
            _EDDVariableSize = eddVariableSize;
            _OPCUADataType = opcUADataType;
        }

        public EDDVariableType EDDVariableType { get { return _EDDVariableType; } }
        public Int32 EDDVariableSize { get { return _EDDVariableSize; } }
        public OPCUADataType OPCUADataType { get { return _OPCUADataType; } }

        public sealed override string ToString()
        {
            return String.Format("VariableDataType({0} ({1}) => {2})", _EDDVariableType, _EDDVariableSize, _OPCUADataType);
        }

        public sealed override Boolean Equals(Object other)
        {
            if (other == null || GetType() != other.GetType()) { return false; }
            VariableDataType o = (VariableDataType)other;
            // The size takes part in equality, so the same EDD type with a different size does not
            // match.
            return this._EDDVariableType == o._EDDVariableType
                && this._EDDVariableSize == o._EDDVariableSize
                && this._OPCUADataType == o._OPCUADataType;
        }
    }
}
