using System.Collections.Generic;
using System.Runtime.Serialization;

namespace uFDI.Infrastructure.Datatypes
{
    /// <summary>
    /// List that goes over the wire between the DTM and the FDI server.
    /// </summary>
    [CollectionDataContract]
    public class uDTMList<T> : List<T>
    {
        /// <summary>Creates an empty list.</summary>
        public uDTMList()
        {
        }

        /// <summary>Creates a list holding <paramref name="items"/>.</summary>
        public uDTMList(IEnumerable<T> items)
            : base(items)
        {
        }
    }
}
