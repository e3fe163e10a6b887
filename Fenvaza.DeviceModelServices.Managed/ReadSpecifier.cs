/*
 * Names a node path and an attribute to read, with an optional array index range.
 */
using System;

namespace Fenvaza.DeviceModelServices.Managed
{
    public class ReadSpecifier
    {
        private string _NodePath;
        private AttributeType _Attribute;
        private ArrayIndexRange _Range;

        public ReadSpecifier(string nodePath, AttributeType attribute, ArrayIndexRange range)
        {
            _NodePath = nodePath;
            _Attribute = attribute;
            _Range = range;
            // This constructor always ends by throwing NotImplementedException, so it never
            // returns a specifier with a range.
            throw new NotImplementedException("Reading parts of arrays not yet implemented. Please use ReadSpecifier(wstring&, AttributeType::Type&) to read whole array");
        }

        public ReadSpecifier(string nodePath, AttributeType attribute)
        {
            _NodePath = nodePath;
            _Attribute = attribute;
            // Range is null on every ReadSpecifier that gets built, because only this constructor
            // returns normally.
            _Range = null;
        }

        public string NodePath
        {
            get { return _NodePath; }
        }

        public AttributeType Attribute
        {
            get { return _Attribute; }
        }

        public ArrayIndexRange Range
        {
            get { return _Range; }
        }

    }
}
