/*
 * Holds one parameter: its node path, its status, either a Value or raw binary data, and EDD
 * variable type and class tags. IsEmpty is judged from whichever of the two forms is present.
 * Assigning Value discards any binary data.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fenvaza.DeviceModelServices.Managed
{
    public class Parameter
    {
        private string _NodePath;
        private StatusCode _StatusCode;
        private Value _Value;
        private IEnumerable<Byte> _BinaryData;
        private EDDVariableType _EDDVariableType;
        private EDDClass _EDDClass;

        /// <summary>
        /// Some traced cases: a null Value with bytes {1,2} is not empty, and a null Value with no
        /// bytes is empty. An EmptyValue is empty. Any other Value is not empty, whatever the
        /// binary data holds.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                bool isEmpty = false;
                if (_Value == null)
                {
                    isEmpty = !HasBinaryData;
                }
                else if (_Value.GetValueType() == ValueType.Empty)
                {
                    isEmpty = true;
                }
                return isEmpty;
            }
        }

        /// <summary>
        /// Value stays null here, so HasValue is false and the content is held only in binaryData.
        /// </summary>
        public Parameter(string nodePath, StatusCode statusCode, IEnumerable<byte> binaryData)
        {
            _NodePath = nodePath;
            _StatusCode = statusCode;
            _Value = null;
            _BinaryData = binaryData;
            _EDDVariableType = EDDVariableType.EDD_VT_UNUSED;
            _EDDClass = EDDClass.NONE;
        }

        public Parameter(string nodePath, StatusCode statusCode, Value value)
        {
            _NodePath = nodePath;
            _StatusCode = statusCode;
            _Value = value;
            _BinaryData = new byte[0];
            _EDDVariableType = EDDVariableType.EDD_VT_UNUSED;
            _EDDClass = EDDClass.NONE;
        }

        /// <summary>
        /// Builds a placeholder with Bad status and an EmptyValue, so IsEmpty is true while
        /// HasValue is also true.
        /// </summary>
        public Parameter(string nodePath)
        {
            _NodePath = nodePath;
            _StatusCode = StatusCode.Bad;
            _Value = new EmptyValue();
            _BinaryData = new byte[0];
            _EDDVariableType = EDDVariableType.EDD_VT_EMPTY;
            _EDDClass = EDDClass.NONE;
        }

        internal Parameter(string nodePath, StatusCode statusCode, Value value, IEnumerable<byte>  binaryData, EDDVariableType eddVariableType, EDDClass EDDClass)
        {
            _NodePath = nodePath;
            _StatusCode = statusCode;
            _Value = value;
            _BinaryData = binaryData;
            _EDDVariableType = eddVariableType;
            _EDDClass = EDDClass;
        }

        public string NodePath
        {
            get { return _NodePath; }
        }

        public StatusCode StatusCode
        {
            get { return _StatusCode; }
        }

        public Value Value
        {
            get { return _Value; }
            set
            {
                _Value = value;
                // Clears binary data so a new value and old bytes are never both held.
                _BinaryData = new byte[0];
            }
        }

        public bool HasValue
        {
            get
            {
                return (_Value != null);
            }
        }

        public IEnumerable<byte> BinaryData
        {
            get 
            {
                // Returns an empty array in place of null, so callers can enumerate the result
                // without a null check.
                if (_BinaryData == null)
                    return new byte[0];
                else
                    return _BinaryData;
            }
        }

        public bool HasBinaryData
        {
            get
            {
                // Count() may walk the whole sequence when it is not a collection.
                return (_BinaryData != null) && (_BinaryData.Count() > 0);
            }
        }

        public EDDVariableType EDDVariableType
        {
            get { return _EDDVariableType; }
        }

        public EDDClass EDDClass
        {
            get { return _EDDClass; }
        }
    }
}
