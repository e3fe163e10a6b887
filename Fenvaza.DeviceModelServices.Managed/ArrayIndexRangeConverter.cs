/*
 * Declares a class whose private constructor stops any instance being created from outside it.
 */
namespace Fenvaza.DeviceModelServices.Managed
{
    internal class ArrayIndexRangeConverter
    {
        private ArrayIndexRangeConverter()
        {
        }
    }
}
