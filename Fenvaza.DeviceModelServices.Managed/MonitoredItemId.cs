/*
 * Wraps the unsigned numeric id of a monitored item, set once at construction.
 */
using System;

namespace Fenvaza.DeviceModelServices.Managed
{
    public class MonitoredItemId
    {
        private UInt32 _Id;

        public MonitoredItemId(UInt32 id)
        {
            _Id = id;
        }

        public UInt32 Id
        {
            get { return _Id; }
        }
    }
}
