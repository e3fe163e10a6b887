/*
 * Holds a start and an end array index as unsigned integers, set in the constructor.
 */
namespace Fenvaza.DeviceModelServices.Managed
{
    public class ArrayIndexRange
    {
        /// <summary>
        /// These fields are public and writable, unlike the get-only properties that return them.
        /// </summary>
        public uint _StartIndex;
        public uint _EndIndex;

        public ArrayIndexRange(uint startIndex, uint endIndex)
        {
            _StartIndex = startIndex;
            _EndIndex = endIndex;

        }

        public uint StartIndex
        {
            get { return _StartIndex; }
        }

        public uint EndIndex
        {
            get { return _EndIndex; }
        }
    }
}
