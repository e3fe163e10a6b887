using System;
using System.Collections.Generic;
using System.Reflection;
using uFDI.Infrastructure.Datatypes;

namespace uFDI.Infrastructure.DeviceAccess
{
    /// <summary>
    /// The concrete value types that travel in place of <see cref="DataValue"/> and its
    /// <see cref="DataValue.Value"/>.
    /// </summary>
    public static class KnownTypeProvider
    {
        /// <summary>
        /// Returns the known value types (for ServiceKnownType and KnownType).
        /// </summary>
        public static IEnumerable<Type> ReturnKnownTypes(ICustomAttributeProvider provider)
        {
            return new[]
            {
                typeof(DataValue), typeof(StringValue), typeof(EnumValue), typeof(ArrayValue<DataValue>),
                typeof(uDTMList<DataValue>), typeof(EnumerationEntry), typeof(LocalizedText), typeof(EUInfo),
                typeof(Range<double>), typeof(Range<long>), typeof(Range<ulong>),
                typeof(DataValue<double>), typeof(DataValue<long>), typeof(DataValue<ulong>)
            };
        }
    }
}
