/*
 * Reads and writes native vector storage through raw pointers, and converts OPC UA data type enums
 * between their native and managed forms. Each vector is three 32-bit slots at offsets 0, 4 and 8,
 * holding begin, end and capacity end. MonitoredItemSpecifier elements are 40 bytes wide and
 * PackageAttachment elements are 48 bytes wide. Count, capacity and free-slot queries divide slot
 * differences by that width, and the growth helpers pick a capacity one and a half times the old
 * one, capped by a per-type limit. Allocate, construct, destroy and deallocate helpers manage
 * element lifetimes, and InsertPackageAttachment combines the slot, reserve and copy steps to
 * append one element.
 */
using System;
using System.Runtime.InteropServices;
using OPCUADataType = Fenvaza.DeviceModelServices.Managed.OPCUADataType;

internal partial class NativeInterop
{
    /// <summary>
    /// Reinterprets the vector's own address as the address of its begin slot at offset 0, so a
    /// write through the result changes the vector itself rather than a copy.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier** AsSpecifierHandle(SpecifierVector* vector)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier * *)vector;
    }

    /// <summary>
    /// Returns the same address typed as an allocator; no separate allocator state exists here, so
    /// the allocator view and the vector's slots overlap.
    /// </summary>
    internal static unsafe MonitoredItemAllocator* AsAllocatorView(SpecifierVector* vector)
    {
        return (MonitoredItemAllocator*)vector;
    }

    /// <summary>
    /// Clears begin, end and capacity end, so count, capacity and free slots all compute to 0
    /// afterwards. It releases nothing the slots pointed at, so it fits only a vector whose storage
    /// is already gone or was never allocated. It returns the same pointer so the call can be
    /// chained.
    /// </summary>
    internal static unsafe SpecifierVector* ZeroVectorPointers(SpecifierVector* vector)
    {
        *(int*)vector = 0;
        *((int*)((nint)vector + 4)) = 0;
        *((int*)((nint)vector + 8)) = 0;
        return vector;
    }

    /// <summary>
    /// Takes a range of elements and does nothing with it; neither the vector nor the elements
    /// change.
    /// </summary>
    internal static unsafe void SpecifierRangeNoOp(MonitoredItemVector* vector, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* first,
        Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* last)
    {
    }

    /// <summary>
    /// True only when begin &lt;= _Ptr &lt; end, with begin read at offset 0 and end at offset 4,
    /// so a pointer into spare capacity past end counts as outside. Example: begin 1000 and end
    /// 1080 hold two 40-byte elements; 1040 is inside and 1080 is not.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ContainsElementPointer(MonitoredItemVector* vector, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Ptr)
    {
        // Both bounds are compared as unsigned values, so addresses with the high bit set are
        // ordered by magnitude instead of as negative numbers.
        int inside = (!((nuint)(nint)_Ptr >= (uint)(*(int*)((nint)vector + 4))) && !((uint)(*(int*)vector) > (nuint)(nint)_Ptr)) ? 1 : 0;
        return (byte)inside != 0;
    }

    internal static unsafe MonitoredItemAllocator* PairAsAllocatorView(MonitoredItemVectorPair* pair)
    {
        return (MonitoredItemAllocator*)pair;
    }

    /// <summary>
    /// Address of the end slot at offset 4; ElementCount and FreeSpecifierSlots read the same slot.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier** LastSpecifierSlot(SpecifierVector* vector)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier * *)((nint)vector + 4);
    }

    /// <summary>
    /// Address of the begin slot at offset 0, the same address AsSpecifierHandle returns.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier** FirstSpecifierSlot(SpecifierVector* vector)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier * *)vector;
    }

    internal static unsafe VectorCore* AsCoreStorage(SpecifierVector* vector)
    {
        return (VectorCore*)vector;
    }

    /// <summary>
    /// Picks the capacity to grow to when at least _Count elements are needed. Example: begin 1000
    /// and capacity end 1400 give capacity 10, half 5 and grown 15; a request of 12 returns 15, and
    /// a request of 20 returns 20.
    /// </summary>
    internal static unsafe uint CalculateSpecifierGrowth(MonitoredItemVector* vector, uint _Count)
    {
        // Capacity is measured to the capacity-end slot at offset 8, not to end, so it counts
        // allocated room rather than live elements.
        uint capacity = (uint)((*((int*)((nint)vector + 8)) - *(int*)vector) / 40);
        uint half = capacity >> 1;
        uint grown;
        // The limit is compared as limit minus half against capacity, so the sum capacity + half
        // is never formed when it would pass the limit. When it would pass, grown becomes 0 and
        // the request count wins below. Capacity 0 also gives grown 0, so the first growth returns
        // exactly _Count.
        if (107374182u - half < capacity)
        {
            grown = 0u;
        }
        else
        {
            grown = half + capacity;
        }

        uint result;
        // Whichever is larger wins, so growth by one and a half never hands back less room than
        // the caller asked for.
        if (grown >= _Count)
        {
            result = grown;
        }
        else
        {
            result = _Count;
        }

        return result;
    }

    /// <summary>
    /// Ignores the vector and returns the fixed limit that CalculateSpecifierGrowth checks against.
    /// MaxAllocationCount, MaxReboundCount and MaxReboundSize return the same value.
    /// </summary>
    internal static unsafe uint MaxSpecifierCount(MonitoredItemVector* vector)
    {
        return 107374182u;
    }

    /// <summary>
    /// Live elements, computed as (end - begin) / 40 with the slots read as 32-bit ints. Example:
    /// begin 1000 and end 1120 give 3.
    /// </summary>
    internal static unsafe uint ElementCount(MonitoredItemVector* vector)
    {
        return unchecked((uint)(*((int*)((nint)vector + 4)) - *(int*)vector) / 40u);
    }

    /// <summary>
    /// Unused room, computed as (capacity end - end) / 40. Example: end 1120 and capacity end 1400
    /// give 7.
    /// </summary>
    internal static unsafe uint FreeSpecifierSlots(MonitoredItemVector* vector)
    {
        return unchecked((uint)(*((int*)((nint)vector + 8)) - *((int*)((nint)vector + 4))) / 40u);
    }

    internal static unsafe VectorCore* PairAsCoreView(MonitoredItemVectorPair* pair)
    {
        return (VectorCore*)pair;
    }

    /// <summary>
    /// The allocator and tag are not read; the result equals MaxSpecifierCount.
    /// </summary>
    internal static unsafe uint MaxAllocationCount(MonitoredItemAllocator* allocator, NilTag tag)
    {
        return 107374182u;
    }

    /// <summary>
    /// Passes the block, its count and the 40-byte width to FreeAligned. AllocateSpecifiers passes
    /// the same width, so a block should be released with the count it was allocated with.
    /// </summary>
    internal static unsafe void DeallocateSpecifiers(MonitoredItemAllocator* allocator, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Ptr, uint _Count)
    {
        FreeAligned((void*)_Ptr, _Count, 40u);
    }

    /// <summary>
    /// The allocator argument is not read; the count and the 40-byte width go straight to
    /// AllocateAligned.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* AllocateSpecifiers(MonitoredItemAllocator* allocator, uint _Count)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier*)AllocateAligned(_Count, 40u, true);
    }

    /// <summary>
    /// Address of the capacity-end slot at offset 8, which SpecifierCapacity and
    /// CalculateSpecifierGrowth subtract begin from.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier** EndCapacitySlot(SpecifierVector* vector)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier * *)((nint)vector + 8);
    }

    internal static unsafe VectorCore* AsCoreView(SpecifierVector* vector)
    {
        return (VectorCore*)vector;
    }

    internal static unsafe MonitoredItemAllocator* AsAllocatorHandle(SpecifierVector* vector)
    {
        return (MonitoredItemAllocator*)vector;
    }

    /// <summary>
    /// Does nothing; the vector's slots are left as they were.
    /// </summary>
    internal static unsafe void ResetStorageNoOp(SpecifierVector* vector)
    {
    }

    /// <summary>
    /// Destroys each element from _First up to but not including _Last, stepping 40 bytes at a
    /// time. An empty range, where _First equals _Last, skips the loop. _Last must lie a whole
    /// number of elements past _First, or the not-equal test never stops the walk.
    /// </summary>
    internal static unsafe void DestroySpecifierRange(MonitoredItemVector* vector, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _First, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Last)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* ptr = _First;
        if (_First != _Last)
        {
            do
            {
                DestroySpecifier(ptr);
                ptr = (Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier*)((nint)ptr + 40);
            }
            while (ptr != _Last);
        }
    }

    /// <summary>
    /// Same formula as the capacity step in CalculateSpecifierGrowth. Example: begin 1000 and
    /// capacity end 1400 give 10.
    /// </summary>
    internal static unsafe uint SpecifierCapacity(MonitoredItemVector* vector)
    {
        return unchecked((uint)(*((int*)((nint)vector + 8)) - *(int*)vector) / 40u);
    }

    internal static unsafe VectorCore* PairAsCore(MonitoredItemVectorPair* pair)
    {
        return (VectorCore*)pair;
    }

    internal static unsafe MonitoredItemAllocator* PairAsAllocator(MonitoredItemVectorPair* pair)
    {
        return (MonitoredItemAllocator*)pair;
    }

    internal static unsafe uint MaxReboundCount(MonitoredItemRebindAllocator* _Al)
    {
        return 107374182u;
    }

    /// <summary>
    /// Same body as AllocateSpecifiers; the rebound allocator is not read, so blocks from either
    /// helper use the same width.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* AllocateReboundSpecifiers(MonitoredItemRebindAllocator* allocator, uint _Count)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier*)AllocateAligned(_Count, 40u, true);
    }

    /// <summary>
    /// Same body as DeallocateSpecifiers, so a block from either allocate helper can be released
    /// through either deallocate helper.
    /// </summary>
    internal static unsafe void DeallocateReboundSpecifiers(MonitoredItemRebindAllocator* allocator, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Ptr, uint _Count)
    {
        FreeAligned((void*)_Ptr, _Count, 40u);
    }

    internal static unsafe uint MaxReboundSize(MonitoredItemRebindAllocator* allocator)
    {
        return 107374182u;
    }

    /// <summary>
    /// Returns its argument unchanged; ForwardSpecifierPointer, ForwardSpecifierArg,
    /// IdentityArgument, IdentitySource, IdentityElement and IdentityForwarder behave the same way.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* ForwardSpecifierValue(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Val)
    {
        return _Val;
    }

    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* ForwardSpecifierPointer(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Copy-constructs *_Val2 into the slot at _Ptr, treating a null _Ptr as already done.
    /// </summary>
    internal static unsafe void ConstructSpecifierInPlace(MonitoredItemAllocator* allocator, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Val2)
    {
        // value keeps the slot address for the cleanup call in the finally block.
        Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* value = _Ptr;
        bool flag = default;
        flag = false;
        try
        {
            // With a null slot nothing is constructed, and flag is set so the finally block takes
            // no action.
            if (_Ptr == null)
            {
                flag = true;
            }
            else
            {
                CopyConstructSpecifier(_Ptr, _Val2);
                // flag is set only after CopyConstructSpecifier returns, so an exception thrown
                // from it leaves flag false.
                flag = true;
            }
        }
        finally
        {
            // Reached with flag false only when the copy threw. @delete then receives the slot
            // address twice before the exception carries on to the caller.
            if (!flag)
            {
                @delete((void*)value, (void*)_Ptr);
            }
        }
    }

    internal static unsafe void ConstructSpecifierFromValue(MonitoredItemAllocator* allocator, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Val2)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* value = _Ptr;
        bool flag = default;
        flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
            }
            else
            {
                CopyConstructSpecifier(_Ptr, _Val2);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                @delete((void*)value, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Clears all three slots of the pair, the same as ZeroVectorPointers; the tag argument is not
    /// read.
    /// </summary>
    internal static unsafe MonitoredItemVectorPair* InitPairZeroed(MonitoredItemVectorPair* pair, std._Zero_then_variadic_args_t tag)
    {
        *(int*)pair = 0;
        *((int*)((nint)pair + 4)) = 0;
        *((int*)((nint)pair + 8)) = 0;
        return pair;
    }

    /// <summary>
    /// Hands the range and destination to UninitializedCopySpecifiers, with the vector's address
    /// used as the allocator, and returns whatever that call returns.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* UninitializedCopySpecifierRange(MonitoredItemVector* vector, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _First, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Last, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Ptr)
    {
        return UninitializedCopySpecifiers(_First, _Last, _Ptr, (MonitoredItemAllocator*)vector);
    }

    /// <summary>
    /// Same walk as DestroySpecifierRange; the allocator argument is not read.
    /// </summary>
    internal static unsafe void DestroySpecifierRangeAlloc(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _First, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Last, MonitoredItemAllocator* _Al)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* ptr = _First;
        if (_First != _Last)
        {
            do
            {
                DestroySpecifier(ptr);
                ptr = (Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier*)((nint)ptr + 40);
            }
            while (ptr != _Last);
        }
    }

    /// <summary>
    /// Clears begin, end and capacity end of the core, the same as ZeroVectorPointers; storage they
    /// referenced is not released.
    /// </summary>
    internal static unsafe VectorCore* ResetCore(VectorCore* core)
    {
        *(int*)core = 0;
        *((int*)((nint)core + 4)) = 0;
        *((int*)((nint)core + 8)) = 0;
        return core;
    }

    internal static unsafe MonitoredItemAllocator* AllocatorIdentity(MonitoredItemAllocator* allocator)
    {
        return allocator;
    }

    internal static unsafe MonitoredItemRebindAllocator* ReboundAllocatorIdentity(MonitoredItemRebindAllocator* allocator)
    {
        return allocator;
    }

    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* ForwardSpecifierArg(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same null check, copy and cleanup-on-throw as ConstructSpecifierInPlace, taking a rebound
    /// allocator that is not read.
    /// </summary>
    internal static unsafe void ConstructReboundSpecifier(MonitoredItemRebindAllocator* _Al, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Val2)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* value = _Ptr;
        bool flag = default;
        flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
            }
            else
            {
                CopyConstructSpecifier(_Ptr, _Val2);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                @delete((void*)value, (void*)_Ptr);
            }
        }
    }

    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* IdentityArgument(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same steps as ConstructSpecifierInPlace; the allocator is not read.
    /// </summary>
    internal static unsafe void ConstructReboundSpecifierCopy(MonitoredItemRebindAllocator* _Al, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Val2)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* value = _Ptr;
        bool flag = default;
        flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
            }
            else
            {
                CopyConstructSpecifier(_Ptr, _Val2);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                @delete((void*)value, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Same walk as DestroySpecifierRange, but it advances _First itself instead of a local copy;
    /// the allocator and tag are not read.
    /// </summary>
    internal static unsafe void DestroySpecifierRangeTagged(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _First, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Last, MonitoredItemAllocator* _Al, AllocTag tag)
    {
        if (_First != _Last)
        {
            do
            {
                DestroySpecifier(_First);
                _First = (Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier*)((nint)_First + 40);
            }
            while (_First != _Last);
        }
    }

    internal static unsafe void ConstructReboundSpecifierFromRef(MonitoredItemRebindAllocator* _Al, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Val2)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* value = _Ptr;
        bool flag = default;
        flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
            }
            else
            {
                CopyConstructSpecifier(_Ptr, _Val2);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                @delete((void*)value, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Same steps as ConstructSpecifierInPlace; the rebound allocator is not read.
    /// </summary>
    internal static unsafe void ConstructReboundSpecifierValue(MonitoredItemRebindAllocator* _Al, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Val2)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* value = _Ptr;
        bool flag = default;
        flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
            }
            else
            {
                CopyConstructSpecifier(_Ptr, _Val2);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                @delete((void*)value, (void*)_Ptr);
            }
        }
    }

    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* IdentitySource(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Stores _Src as a 32-bit int in the first four bytes of _Dest, the same width every slot here
    /// is read with, and returns _Dest.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier** AssignSpecifierPointer(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier** _Dest, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Src)
    {
        *(int*)_Dest = (int)(nint)_Src;
        return _Dest;
    }

    /// <summary>
    /// Destroys one element in place without freeing its memory; the allocator is not read.
    /// </summary>
    internal static unsafe void DestroySpecifierElement(MonitoredItemAllocator* allocator, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Ptr)
    {
        DestroySpecifier(_Ptr);
    }

    /// <summary>
    /// Same as DestroySpecifierElement, taking a rebound allocator that is not read.
    /// </summary>
    internal static unsafe void DestroyReboundElement(MonitoredItemRebindAllocator* _Al, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Ptr)
    {
        DestroySpecifier(_Ptr);
    }

    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* IdentityElement(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same steps as ConstructSpecifierInPlace, copying from _Val2 into a non-null slot.
    /// </summary>
    internal static unsafe void ConstructAllocatedSpecifier(MonitoredItemAllocator* allocator, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Val2)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* value = _Ptr;
        bool flag = default;
        flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
            }
            else
            {
                CopyConstructSpecifier(_Ptr, _Val2);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                @delete((void*)value, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Same as DestroyReboundElement: destroys the element only, memory stays allocated.
    /// </summary>
    internal static unsafe void DestroyReboundSpecifier(MonitoredItemRebindAllocator* allocator, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Ptr)
    {
        DestroySpecifier(_Ptr);
    }

    /// <summary>
    /// Always destroys the element, then frees its 40 bytes only when bit 0 of flags is set.
    /// Example: flags 1 destroys and frees, while flags 0 destroys and leaves the memory in place.
    /// The pointer is returned in both cases, and after a free it no longer refers to live memory.
    /// </summary>
    internal static unsafe void* ScalarDeletingSpecifier(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* specifier, uint flags)
    {
        DestroySpecifier(specifier);
        if ((flags & 1u) != 0)
        {
            @delete((void*)specifier, 40u);
        }

        return (void*)specifier;
    }

    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* IdentityForwarder(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same steps as ConstructSpecifierInPlace; the allocator is not read.
    /// </summary>
    internal static unsafe void ConstructReboundFromArg(MonitoredItemRebindAllocator* _Al, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Val2)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* value = _Ptr;
        bool flag = default;
        flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
            }
            else
            {
                CopyConstructSpecifier(_Ptr, _Val2);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                @delete((void*)value, (void*)_Ptr);
            }
        }
    }

    internal static unsafe void ConstructReboundSpecifierAlt(MonitoredItemRebindAllocator* _Al, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Val2)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* value = _Ptr;
        bool flag = default;
        flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
            }
            else
            {
                CopyConstructSpecifier(_Ptr, _Val2);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                @delete((void*)value, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Maps each native member to the managed member of the same name. ToNativeDataType maps them
    /// back with the same member list, so a round trip returns the starting value.
    /// </summary>
    internal static OPCUADataType ToManagedOpcUaDataType(Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type opcUaDataType)
    {
        switch (opcUaDataType)
        {
            // Any value not listed, such as an integer cast to the native enum, throws
            // ArgumentException instead of returning a default.
            default:
                throw new ArgumentException("Invalid OPCUADataType");
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.Undefined:
                return OPCUADataType.Undefined;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.Boolean:
                return OPCUADataType.Boolean;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.SByte:
                return OPCUADataType.SByte;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.Byte:
                return OPCUADataType.Byte;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.Int16:
                return OPCUADataType.Int16;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.UInt16:
                return OPCUADataType.UInt16;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.Int32:
                return OPCUADataType.Int32;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.UInt32:
                return OPCUADataType.UInt32;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.Int64:
                return OPCUADataType.Int64;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.UInt64:
                return OPCUADataType.UInt64;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.Float:
                return OPCUADataType.Float;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.Double:
                return OPCUADataType.Double;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.String:
                return OPCUADataType.String;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.DateTime:
                return OPCUADataType.DateTime;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.Guid:
                return OPCUADataType.Guid;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.ByteString:
                return OPCUADataType.ByteString;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.XmlElement:
                return OPCUADataType.XmlElement;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.NodeId:
                return OPCUADataType.NodeId;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.ExpandedNodeId:
                return OPCUADataType.ExpandedNodeId;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.StatusCode:
                return OPCUADataType.StatusCode;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.QualifiedName:
                return OPCUADataType.QualifiedName;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.LocalizedText:
                return OPCUADataType.LocalizedText;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.ExtensionObject:
                return OPCUADataType.ExtensionObject;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.DataValue:
                return OPCUADataType.DataValue;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.Variant:
                return OPCUADataType.Variant;
            case Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.DiagnosticInfo:
                return OPCUADataType.DiagnosticInfo;
        }
    }

    /// <summary>
    /// This is the reverse of ToManagedOpcUaDataType. Both switches must list the same members, or a
    /// value converted one way will throw when converted back.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type ToNativeDataType(OPCUADataType opcUaDataType)
    {
        switch (opcUaDataType)
        {
            // Values outside the listed members, such as an integer cast to OPCUADataType, throw
            // with the same message as ToManagedOpcUaDataType.
            default:
                throw new ArgumentException("Invalid OPCUADataType");
            case OPCUADataType.Undefined:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.Undefined;
            case OPCUADataType.Boolean:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.Boolean;
            case OPCUADataType.SByte:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.SByte;
            case OPCUADataType.Byte:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.Byte;
            case OPCUADataType.Int16:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.Int16;
            case OPCUADataType.UInt16:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.UInt16;
            case OPCUADataType.Int32:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.Int32;
            case OPCUADataType.UInt32:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.UInt32;
            case OPCUADataType.Int64:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.Int64;
            case OPCUADataType.UInt64:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.UInt64;
            case OPCUADataType.Float:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.Float;
            case OPCUADataType.Double:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.Double;
            case OPCUADataType.String:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.String;
            case OPCUADataType.DateTime:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.DateTime;
            case OPCUADataType.Guid:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.Guid;
            case OPCUADataType.ByteString:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.ByteString;
            case OPCUADataType.XmlElement:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.XmlElement;
            case OPCUADataType.NodeId:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.NodeId;
            case OPCUADataType.ExpandedNodeId:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.ExpandedNodeId;
            case OPCUADataType.StatusCode:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.StatusCode;
            case OPCUADataType.QualifiedName:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.QualifiedName;
            case OPCUADataType.LocalizedText:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.LocalizedText;
            case OPCUADataType.ExtensionObject:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.ExtensionObject;
            case OPCUADataType.DataValue:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.DataValue;
            case OPCUADataType.Variant:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.Variant;
            case OPCUADataType.DiagnosticInfo:
                return Fenvaza.DeviceModelServices.Datatypes.External.OPCUADataType.Type.DiagnosticInfo;
        }
    }

    /// <summary>
    /// Appends a copy of *_Val after the last element, reserving one more slot first when the range
    /// is full. Range slots are begin at offset 0, end at offset 4 and capacity end at offset 8,
    /// with 48-byte elements.
    /// </summary>
    internal static unsafe void InsertPackageAttachment(PackageRange* range, Fenvaza.DeviceModelServices.PackageAttachment* _Val)
    {
        // The end slot is read once here for both the containment test and the full check below.
        uint last = (uint)(*((int*)((nint)range + 4)));
        // Tests begin <= _Val < end, the same test as ContainsPackagePointer, to see whether the
        // source is an element of this same range.
        int inside = (!((nuint)(nint)_Val >= last) && !((uint)(*(int*)range) > (nuint)(nint)_Val)) ? 1 : 0;
        Fenvaza.DeviceModelServices.PackageAttachment* value;
        if ((byte)inside != 0)
        {
            // Stores the source as an element index instead of an address. Example: begin 2000 and
            // _Val 2096 give index 2.
            uint index = (uint)(int)(((nint)_Val - *(int*)range) / 48);
            // End equal to capacity end means no free slot, so ReservePackageSlots is asked for
            // one more before anything is written.
            if ((int)last == *((int*)((nint)range + 8)))
            {
                ReservePackageSlots(range, 1u);
            }

            // End is read again after the reserve call, so the copy goes to whatever address the
            // end slot holds now.
            value = (Fenvaza.DeviceModelServices.PackageAttachment*)*((int*)((nint)range + 4));
            // A null end slot skips the copy, and end still advances by 48 below.
            if (value != null)
            {
                // The source is rebuilt as index * 48 plus the begin slot read after the reserve
                // call, so the copy reads from begin's current value rather than the address
                // captured before it. Example: index 2 with begin 5000 reads from 5096.
                CopyConstructPackageAttachment(value, (Fenvaza.DeviceModelServices.PackageAttachment*)(index * 48u + (uint)(*(int*)range)));
            }

            *((int*)((nint)range + 4)) = *((int*)((nint)range + 4)) + 48;
        }
        else
        {
            // Same full check as the other branch; here _Val lies outside the range, so its
            // address is used unchanged after the reserve call.
            if ((int)last == *((int*)((nint)range + 8)))
            {
                ReservePackageSlots(range, 1u);
            }

            value = (Fenvaza.DeviceModelServices.PackageAttachment*)*((int*)((nint)range + 4));
            if (value != null)
            {
                CopyConstructPackageAttachment(value, _Val);
            }

            *((int*)((nint)range + 4)) = *((int*)((nint)range + 4)) + 48;
        }
    }

    /// <summary>
    /// Address of the capacity-end slot at offset 8 of a package vector.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.PackageAttachment** CapacityEndPackageSlot(PackageVectorBase* vector)
    {
        return (Fenvaza.DeviceModelServices.PackageAttachment**)((nint)vector + 8);
    }

    /// <summary>
    /// Address of the end slot at offset 4; EndPackageSlotView returns the same address.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.PackageAttachment** EndPackageSlot(PackageVectorBase* vector)
    {
        return (Fenvaza.DeviceModelServices.PackageAttachment**)((nint)vector + 4);
    }

    /// <summary>
    /// Address of the begin slot at offset 0; BeginPackageSlotView returns the same address.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.PackageAttachment** BeginPackageSlot(PackageVectorBase* vector)
    {
        return (Fenvaza.DeviceModelServices.PackageAttachment**)vector;
    }

    /// <summary>
    /// Returns the vector's own address typed as an allocator; no copy is made.
    /// </summary>
    internal static unsafe PackageAllocator* AsPackageCore(PackageVectorBase* vector)
    {
        return (PackageAllocator*)vector;
    }

    /// <summary>
    /// Takes a range and does nothing; neither the range nor its elements change.
    /// </summary>
    internal static unsafe void NoOpPackageRange(PackageRange* range, Fenvaza.DeviceModelServices.PackageAttachment* first, Fenvaza.DeviceModelServices.PackageAttachment* last)
    {
    }

    /// <summary>
    /// Same test as ContainsElementPointer: true only when begin &lt;= _Ptr &lt; end, so spare
    /// capacity past end counts as outside.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ContainsPackagePointer(PackageRange* range, Fenvaza.DeviceModelServices.PackageAttachment* _Ptr)
    {
        int inside = (!((nuint)(nint)_Ptr >= (uint)(*((int*)((nint)range + 4)))) && !((uint)(*(int*)range) > (nuint)(nint)_Ptr)) ? 1 : 0;
        return (byte)inside != 0;
    }

    /// <summary>
    /// Returns the same address typed as an allocator.
    /// </summary>
    internal static unsafe PackageAllocator* AsPackageBase(PackageVectorIterBase* iterBase)
    {
        return (PackageAllocator*)iterBase;
    }

    /// <summary>
    /// Passes the block, its count and the 48-byte element width to FreeAligned.
    /// </summary>
    internal static unsafe void DeallocatePackageAttachments(PackageAllocator* allocator, Fenvaza.DeviceModelServices.PackageAttachment* _Ptr, uint _Count)
    {
        FreeAligned((void*)_Ptr, _Count, 48u);
    }

    internal static unsafe Fenvaza.DeviceModelServices.PackageAttachment** EndPackageSlotView(PackageVectorBase* vector)
    {
        return (Fenvaza.DeviceModelServices.PackageAttachment**)((nint)vector + 4);
    }

    internal static unsafe Fenvaza.DeviceModelServices.PackageAttachment** BeginPackageSlotView(PackageVectorBase* vector)
    {
        return (Fenvaza.DeviceModelServices.PackageAttachment**)vector;
    }

    /// <summary>
    /// Returns the same address typed as the second allocator type; AsPackageAllocator does the
    /// same for an iterator base.
    /// </summary>
    internal static unsafe PackageAllocator2* AsPackageAllocatorView(PackageVectorBase* vector)
    {
        return (PackageAllocator2*)vector;
    }

    /// <summary>
    /// Does nothing; the slots are left as they were.
    /// </summary>
    internal static unsafe void ResetPackageNoOp(PackageVectorBase* vector)
    {
    }

    /// <summary>
    /// Same rule as CalculateSpecifierGrowth, using 48-byte elements and the MaxPackageCount limit.
    /// Example: begin 2000 and capacity end 2336 give capacity 7, half 3 and grown 10; a request of
    /// 12 returns 12.
    /// </summary>
    internal static unsafe uint CalculatePackageGrowth(PackageRange* range, uint _Count)
    {
        uint capacity = (uint)((*((int*)((nint)range + 8)) - *(int*)range) / 48);
        uint half = capacity >> 1;
        uint grown;
        // Subtracting from the limit avoids forming a sum past it; on overflow grown is 0, so the
        // requested count is returned.
        if (89478485u - half < capacity)
        {
            grown = 0u;
        }
        else
        {
            grown = half + capacity;
        }

        uint result;
        if (grown >= _Count)
        {
            result = grown;
        }
        else
        {
            result = _Count;
        }

        return result;
    }

    /// <summary>
    /// Destroys each element from _First up to but not including _Last in 48-byte steps, doing
    /// nothing when the two are equal. _Last must be a whole number of elements past _First, or the
    /// walk never meets it.
    /// </summary>
    internal static unsafe void DestroyPackageRange(PackageRange* range, Fenvaza.DeviceModelServices.PackageAttachment* _First, Fenvaza.DeviceModelServices.PackageAttachment* _Last)
    {
        Fenvaza.DeviceModelServices.PackageAttachment* ptr = _First;
        if (_First != _Last)
        {
            do
            {
                DestroyPackageAttachment(ptr);
                ptr = (Fenvaza.DeviceModelServices.PackageAttachment*)((nint)ptr + 48);
            }
            while (ptr != _Last);
        }
    }

    /// <summary>
    /// Fixed limit checked by CalculatePackageGrowth; MaxPackageAllocation returns the same value.
    /// </summary>
    internal static unsafe uint MaxPackageCount(PackageRange* range)
    {
        return 89478485u;
    }

    /// <summary>
    /// Live elements, computed as (end - begin) / 48. Example: begin 2000 and end 2144 give 3.
    /// </summary>
    internal static unsafe uint PackageCount(PackageRange* range)
    {
        return unchecked((uint)(*((int*)((nint)range + 4)) - *(int*)range) / 48u);
    }

    /// <summary>
    /// Unused room, computed as (capacity end - end) / 48. Example: end 2144 and capacity end 2336
    /// give 4.
    /// </summary>
    internal static unsafe uint FreePackageSlots(PackageRange* range)
    {
        return unchecked((uint)(*((int*)((nint)range + 8)) - *((int*)((nint)range + 4))) / 48u);
    }

    internal static unsafe PackageAllocator2* AsPackageAllocator(PackageVectorIterBase* iterBase)
    {
        return (PackageAllocator2*)iterBase;
    }

    /// <summary>
    /// The allocator and tag are not read; the result equals MaxPackageCount.
    /// </summary>
    internal static unsafe uint MaxPackageAllocation(PackageAllocator* allocator, NilTag tag)
    {
        return 89478485u;
    }
}
