/*
 * Returns the id of a newly created subscription together with its revised update rate, both fixed
 * at construction.
 */
using System;

namespace Fenvaza.DeviceModelServices.Managed
{
    public class CreateSubscriptionResult
    {
        private SubscriptionId _Id;
        private UInt32 _RevisedUpdateRate;


        public CreateSubscriptionResult(SubscriptionId id, UInt32 revisedUpdateRate)
        {
            _Id = id;
            _RevisedUpdateRate = revisedUpdateRate;
        }

        public SubscriptionId Id
        {
            get { return _Id; }
        }

        public UInt32 RevisedUpdateRate
        {
            get { return _RevisedUpdateRate; }
        }
    }
}
