/*
 * One write request entry: a node path, the Value to write and an unsigned EDD value size.
 */
using System;

namespace Fenvaza.DeviceModelServices.Managed.Communication
{
    public struct CommServerWriteRequestItem
    {
        public System.String NodePath;
        public Value ItemValue;
        public UInt32 EddValueSize;
    }
}
