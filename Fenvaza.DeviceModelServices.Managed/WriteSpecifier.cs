/*
 * Names a node path and the Value to write there, with an optional array index range.
 */
using System;

namespace Fenvaza.DeviceModelServices.Managed
{
    public class WriteSpecifier
    {
        private string _NodePath;
        private Value _Value;
        private ArrayIndexRange _Range;

        public WriteSpecifier(string nodeToWrite, Value valueToWrite, ArrayIndexRange range)
        {
            _NodePath = nodeToWrite;
            _Value = valueToWrite;
            _Range = range;
            // This constructor always ends by throwing NotImplementedException, so it never
            // returns a specifier with a range.
            throw new NotImplementedException("Writing to ranges of an array is not yet supported, please use WriteSpecifier(String^, Value^) to write whole array");
        }

        public WriteSpecifier(string nodeToWrite, Value valueToWrite)
        {
            _NodePath = nodeToWrite;
            _Value = valueToWrite;
            // Range is therefore null on every WriteSpecifier that gets built.
            _Range = null;
        }

        public string NodePath
        {
            get { return _NodePath; }
        }

        public Value Value
        {
            get { return _Value; }
        }

        public ArrayIndexRange Range
        {
            get { return _Range; }
        }
    }
}
