/*
 * One read request entry: a node path, the expected ValueType and an unsigned EDD value size.
 */
using System;

namespace Fenvaza.DeviceModelServices.Managed.Communication
{
    public struct CommServerReadRequestItem
    {
        public System.String NodePath;
        public ValueType ValueType;
        public UInt32 EddValueSize;
    }
}
