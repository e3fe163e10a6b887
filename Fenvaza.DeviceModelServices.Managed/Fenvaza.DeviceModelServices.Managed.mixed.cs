/*
 * Bridges native device-model data to managed code by reading and writing raw memory at fixed byte
 * offsets. Two growable buffers are handled. One holds 8-byte elements, each pairing a
 * TransactionResponse pointer with a reference-count pointer, and the other holds 4-byte Value
 * pointers. Both keep start, used end and capacity end as 32-bit words at offsets 0, 4 and 8, and
 * every count, spare-room and growth helper works from differences of those words. Element slots
 * are filled by construct helpers that free the slot if construction throws, moved by copying both
 * words and zeroing the source, and reassigned by releasing the old count before storing the new
 * pair. Other helpers walk 4-byte slots by adding 4 to a stored address, convert native status
 * codes, dialog answers and values into managed types, and return the payload at offset 8 of each
 * native value kind.
 */
using std;
using Fenvaza.DeviceModelServices.Datatypes.External.Communication;

internal unsafe partial class NativeInterop
{
    /// <summary>
    /// Builds a default AllocTag locally and passes it to ddp along with the first write item, the
    /// item count and the allocator. Callers supply only the range and the allocator.
    /// </summary>
    internal static void DisposeWriteResponseItems(CommServerWriteResponseItem* _First, uint _Count, WriteItemAllocator* _Al)
    {
        AllocTag _Stack_al = default;
        ddp(_First, _Count, _Al, _Stack_al);
    }

    /// <summary>
    /// Read-item counterpart of DisposeWriteResponseItems. It passes the same kind of default
    /// AllocTag to ddq.
    /// </summary>
    internal static void DisposeReadResponseItems(CommServerReadResponseItem* _First, uint _Count, ReadItemAllocator* _Al)
    {
        AllocTag _Stack_al = default;
        ddq(_First, _Count, _Al, _Stack_al);
    }

    /// <summary>
    /// Clears the three 32-bit words at offsets 0, 4 and 8 and returns the same pointer, so the
    /// call can be used inside an expression. The tag argument is never read.
    /// </summary>
    internal static ContainerHeaderA* ZeroInitContainerHeaderA(ContainerHeaderA* a, _Zero_then_variadic_args_t _0)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        *(int*)((byte*)a + 8) = 0;
        return a;
    }

    /// <summary>
    /// Does the same three-word clear as header A and also leaves its tag argument unread.
    /// </summary>
    internal static ContainerHeaderB* ZeroInitContainerHeaderB(ContainerHeaderB* a, _Zero_then_variadic_args_t _0)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        *(int*)((byte*)a + 8) = 0;
        return a;
    }

    /// <summary>
    /// The body is empty, so calling it on any range of write items, including one where first
    /// equals last, changes nothing.
    /// </summary>
    internal static void DestroyWriteResponseRange(CommServerWriteResponseItem* _First, CommServerWriteResponseItem* _Last, WriteItemAllocator* _Al)
    {
    }

    /// <summary>
    /// Empty like its write-item counterpart. Neither end of the read range nor the allocator is
    /// read.
    /// </summary>
    internal static void DestroyReadResponseRange(CommServerReadResponseItem* _First, CommServerReadResponseItem* _Last, ReadItemAllocator* _Al)
    {
    }

    /// <summary>
    /// Empty body. Neither the vector nor the two slot pointers are read or changed.
    /// </summary>
    internal static void ResetElementPointers(ElementVector* a, ElementSlot* _Left, ElementSlot* _Right)
    {
    }

    /// <summary>
    /// Unlike headers A and B, this takes no tag argument, but it clears the same three words at
    /// offsets 0, 4 and 8.
    /// </summary>
    internal static ContainerHeaderC* ZeroInitContainerHeaderC(ContainerHeaderC* a)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        *(int*)((byte*)a + 8) = 0;
        return a;
    }

    /// <summary>
    /// Returns its argument unchanged without reading any allocator state.
    /// </summary>
    internal static WriteItemAllocator* PassThroughWriteAllocator(WriteItemAllocator* a)
    {
        return a;
    }

    /// <summary>
    /// Clears the same three words as header C and returns the pointer for chaining.
    /// </summary>
    internal static ContainerHeaderD* ZeroInitContainerHeaderD(ContainerHeaderD* a)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        *(int*)((byte*)a + 8) = 0;
        return a;
    }

    /// <summary>
    /// Returns the read allocator unchanged, as the write-side version does.
    /// </summary>
    internal static ReadItemAllocator* PassThroughReadAllocator(ReadItemAllocator* a)
    {
        return a;
    }

    /// <summary>
    /// Picks the next element capacity when the vector must hold count elements. It grows by half
    /// unless that would pass the maximum, and it never returns less than the request. With an old
    /// capacity of 0 the half is 0 and the grown value is 0, so the requested count itself is
    /// returned.
    /// </summary>
    internal static uint ComputeGrowthCapacity(ElementVector* a, uint _Count)
    {
        uint _Newcapacity;
        // Old capacity is the distance from the buffer start (offset 0) to the capacity end
        // (offset 8), counted in 8-byte elements. For example, a 64-byte gap gives 8.
        uint _Oldcapacity = (uint)(*(int*)((byte*)a + 8) - *(int*)a >> 3);
        // Half the old capacity, rounded down by the shift. A capacity of 7 grows by 3 to 10, and
        // a capacity of 1 grows by 0 and stays 1.
        uint _Masked = _Oldcapacity >> 1;
        // Growth is by half again, so 8 becomes 12. If adding half would pass 536870911, the
        // result is 0 instead of overflowing, and the next line then falls back to the requested
        // count.
        _Newcapacity = 536870911u - _Masked >= _Oldcapacity ? _Masked + _Oldcapacity : 0u;
        uint _Capped;
        // The result is never below the requested count. With a capacity of 8 and a request for
        // 20, it returns 20 rather than 12.
        if (_Newcapacity < _Count) _Capped = _Count; else _Capped = _Newcapacity;
        return _Capped;
    }

    /// <summary>
    /// The vector argument is never read, so every vector reports the same maximum.
    /// </summary>
    internal static uint MaxElementCapacity(ElementVector* a)
    {
        // This is the largest count of 8-byte elements that a 32-bit byte size can hold (2^32 / 8
        // - 1). The growth formula above caps against it.
        return 536870911u;
    }

    /// <summary>
    /// Gives the number of elements in use. With start 0x1000 and used end 0x1018 the 24-byte gap
    /// gives 3. A vector whose three words are all 0 gives 0.
    /// </summary>
    internal static uint SizeOfFirstSegment(ElementVector* a)
    {
        // The element count is the distance from the start (offset 0) to the used end (offset 4),
        // divided by the 8-byte element size.
        return (uint)(*(int*)((byte*)a + 4) - *(int*)a >> 3);
    }

    /// <summary>
    /// Used count from SizeOfFirstSegment plus this spare room always adds up to the capacity that
    /// ElementCountOf returns.
    /// </summary>
    internal static uint SizeOfSecondSegment(ElementVector* a)
    {
        // The spare capacity is the distance from the used end (offset 4) to the capacity end
        // (offset 8), in 8-byte elements.
        return (uint)(*(int*)((byte*)a + 8) - *(int*)((byte*)a + 4) >> 3);
    }

    /// <summary>
    /// Returns the same address with no offset applied.
    /// </summary>
    internal static WriteAllocatorRef* AsWriteAllocatorBase(WriteAllocatorRef* a)
    {
        return a;
    }

    /// <summary>
    /// Returns the same address, as the write-side version does.
    /// </summary>
    internal static ReadAllocatorRef* AsReadAllocatorBase(ReadAllocatorRef* a)
    {
        return a;
    }

    /// <summary>
    /// The NilTag argument only selects this overload. The result is the same maximum that
    /// MaxElementCapacity returns.
    /// </summary>
    internal static uint MaxCapacityNil(ElementAllocator* a, NilTag _0)
    {
        return 536870911u;
    }

    /// <summary>
    /// The allocator argument is never read, so any ElementAllocator yields a block from the same
    /// call. The request is for count slots of 8 bytes with the true flag passed on to
    /// AllocateAligned.
    /// </summary>
    internal static ElementSlot* AllocateElementBlock(ElementAllocator* a, uint _Count)
    {
        // Each element is 8 bytes: a response pointer followed by a reference-count pointer. The
        // count is in elements, not bytes.
        return (ElementSlot*)AllocateAligned(_Count, 8u, true);
    }

    /// <summary>
    /// Returns the address of the word at offset 8 of the node rather than its value, so callers
    /// can overwrite that stored pointer in place.
    /// </summary>
    internal static ElementSlot** GetNodeTailSlot(ElementNode* a)
    {
        return (ElementSlot**)((byte*)a + 8);
    }

    /// <summary>
    /// Returns the address of the word at offset 4, between the head and tail words.
    /// </summary>
    internal static ElementSlot** GetNodeMidSlot(ElementNode* a)
    {
        return (ElementSlot**)((byte*)a + 4);
    }

    internal static ElementSlot** GetNodeHeadSlot(ElementNode* a)
    {
        // The head word sits at offset 0, so its address is the node's own address.
        return (ElementSlot**)a;
    }

    /// <summary>
    /// Reinterprets the node as an allocator without moving the pointer.
    /// </summary>
    internal static ElementAllocator* AsElementAllocator(ElementNode* a)
    {
        return (ElementAllocator*)a;
    }

    /// <summary>
    /// Example: with start 0x100 and capacity end 0x140, the 64-byte gap gives 8, even if only 2
    /// elements are in use.
    /// </summary>
    internal static uint ElementCountOf(ElementVector* a)
    {
        // This measures to offset 8, the capacity end, so it gives capacity rather than the used
        // count.
        return (uint)(*(int*)((byte*)a + 8) - *(int*)a >> 3);
    }

    /// <summary>
    /// Reinterprets the reference as an allocator at the same address.
    /// </summary>
    internal static ElementAllocator* AsElementAllocatorFromRef(ElementAllocatorRef* a)
    {
        return (ElementAllocator*)a;
    }

    /// <summary>
    /// The handle is never read. The result equals the other element maximums.
    /// </summary>
    internal static uint MaxCapacityForHandle(ElementAllocatorHandle* _Al)
    {
        return 536870911u;
    }

    /// <summary>
    /// Reinterprets the node as a node reference at the same address.
    /// </summary>
    internal static ElementNodeRef* AsElementNodeRef(ElementNode* a)
    {
        return (ElementNodeRef*)a;
    }

    /// <summary>
    /// Makes the same request as AllocateElementBlock, 8-byte slots counted in elements, and
    /// ignores the handle.
    /// </summary>
    internal static ElementSlot* AllocateElementBlockFromHandle(ElementAllocatorHandle* a, uint _Count)
    {
        return (ElementSlot*)AllocateAligned(_Count, 8u, true);
    }

    /// <summary>
    /// Reinterprets the allocator reference as a node reference at the same address.
    /// </summary>
    internal static ElementNodeRef* AsElementNodeRefFromAllocator(ElementAllocatorRef* a)
    {
        return (ElementNodeRef*)a;
    }

    /// <summary>
    /// Returns the same constant as MaxCapacityForHandle and leaves the handle unread.
    /// </summary>
    internal static uint MaxCapacityForHandleAlt(ElementAllocatorHandle* a)
    {
        return 536870911u;
    }

    /// <summary>
    /// Returns the pointer-to-pointer unchanged. Neither level is dereferenced.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse** PassThroughResponseRef(Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Builds an element in raw slot storage from the response that other points to. Both slot
    /// words are zeroed first, so den receives an empty pair, and den then fills the slot. The
    /// allocator argument is never read.
    /// </summary>
    internal static void ConstructResponseElement(ElementAllocator* a, ElementSlot* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse** _other)
    {
        // Keeps the original slot address for the finally block, which frees storage by that
        // address.
        ElementSlot* _Voidptr = _Ptr;
        bool _Unwinding_0 = false;
        try
        {
            // On a null slot nothing is built. The flag is still set, so the finally block does
            // not try to free anything.
            if ((_Ptr == null)) _Unwinding_0 = true;
            else
            {
                // Reads the response pointer before the slot words are cleared.
                Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse* _Val = *_other;
                *(int*)_Ptr = 0;
                *(int*)((byte*)_Ptr + 4) = 0;
                den(_Ptr, _Val);
            }
            // Reached only when the try body completes without throwing. That tells the finally
            // block to keep the slot.
            _Unwinding_0 = true;
        }
        finally
        {
            // This runs only when den throws before the flag is set. The raw slot is then released
            // so that a half-built element is not left behind.
            if ((!_Unwinding_0)) delete((void *)_Voidptr, (void *)_Ptr);
        }
    }

    /// <summary>
    /// Empty body. All four arguments, including the tag, are ignored.
    /// </summary>
    internal static void DestroyWriteItemRange(CommServerWriteResponseItem* _0, CommServerWriteResponseItem* _1, WriteItemAllocator* _2, AllocTagAlt _3)
    {
    }

    /// <summary>
    /// Also empty. Calling it on any read range has no effect.
    /// </summary>
    internal static void DestroyReadItemRange(CommServerReadResponseItem* _0, CommServerReadResponseItem* _1, ReadItemAllocator* _2, AllocTagAlt _3)
    {
    }

    /// <summary>
    /// Forwards the source range and target slot to ddz, passing the vector's own address as the
    /// allocator argument.
    /// </summary>
    internal static ElementSlot* EmplaceElementAt(ElementVector* a, ElementSlot* _First, ElementSlot* _Last, ElementSlot* _Ptr)
    {
        return ddz(_First, _Last, _Ptr, (ElementAllocator*)a);
    }

    /// <summary>
    /// Returns the write item pointer unchanged.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.Communication.CommServerWriteResponseItem* PassThroughWriteItem(Fenvaza.DeviceModelServices.Datatypes.External.Communication.CommServerWriteResponseItem* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Returns the read item pointer unchanged.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.Communication.CommServerReadResponseItem* PassThroughReadItem(Fenvaza.DeviceModelServices.Datatypes.External.Communication.CommServerReadResponseItem* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Follows the same zero-then-den sequence as ConstructResponseElement. The handle argument is
    /// never read, so only the slot and the response matter.
    /// </summary>
    internal static void ConstructResponseElementFromHandle(ElementAllocatorHandle* _Al, ElementSlot* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse** _other)
    {
        ElementSlot* _Voidptr = _Ptr;
        bool _Unwinding_0 = false;
        try
        {
            if ((_Ptr == null)) _Unwinding_0 = true;
            else
            {
                // The response pointer is read from other once, before the slot is cleared.
                Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse* _Second = *_other;
                *(int*)_Ptr = 0;
                *(int*)((byte*)_Ptr + 4) = 0;
                den(_Ptr, _Second);
            }
            _Unwinding_0 = true;
        }
        finally
        {
            // Frees the raw slot only when den threw before the flag was set.
            if ((!_Unwinding_0)) delete((void *)_Voidptr, (void *)_Ptr);
        }
    }

    /// <summary>
    /// Initializes a write item in place through gao. The allocator argument is never read. A null
    /// slot skips gao, and nothing is freed.
    /// </summary>
    internal static void ConstructWriteItem(WriteItemAllocator* a, Fenvaza.DeviceModelServices.Datatypes.External.Communication.CommServerWriteResponseItem* _Ptr)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.CommServerWriteResponseItem* _Voidptr = _Ptr;
        bool _Unwinding_0 = false;
        try
        {
            if ((_Ptr == null)) _Unwinding_0 = true;
            else
            {
                // The item is built in place. The finally block frees the storage only if gao
                // throws.
                gao(_Ptr);
            }
            // Setting the flag after gao returns keeps the finally block from freeing a fully
            // built item.
            _Unwinding_0 = true;
        }
        finally
        {
            if ((!_Unwinding_0)) delete((void *)_Voidptr, (void *)_Ptr);
        }
    }

    /// <summary>
    /// Read-item counterpart of ConstructWriteItem. It also ignores its allocator argument.
    /// </summary>
    internal static void ConstructReadItem(ReadItemAllocator* a, Fenvaza.DeviceModelServices.Datatypes.External.Communication.CommServerReadResponseItem* _Ptr)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.CommServerReadResponseItem* _Voidptr = _Ptr;
        bool _Unwinding_0 = false;
        try
        {
            if ((_Ptr == null)) _Unwinding_0 = true;
            else
            {
                // This follows the same pattern as the write-item path. The finally block frees
                // the storage only if gan throws.
                gan(_Ptr);
            }
            _Unwinding_0 = true;
        }
        finally
        {
            if ((!_Unwinding_0)) delete((void *)_Voidptr, (void *)_Ptr);
        }
    }

    /// <summary>
    /// Same sequence as ConstructResponseElementFromHandle. The handle parameter is never read.
    /// </summary>
    internal static void ConstructResponseElementAlt(ElementAllocatorHandle* a, ElementSlot* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse** _other)
    {
        ElementSlot* _Voidptr = _Ptr;
        bool _Unwinding_0 = false;
        try
        {
            if ((_Ptr == null)) _Unwinding_0 = true;
            else
            {
                Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse* _Second = *_other;
                *(int*)_Ptr = 0;
                *(int*)((byte*)_Ptr + 4) = 0;
                den(_Ptr, _Second);
            }
            _Unwinding_0 = true;
        }
        finally
        {
            if ((!_Unwinding_0)) delete((void *)_Voidptr, (void *)_Ptr);
        }
    }

    /// <summary>
    /// Same as ConstructWriteItem. Only the type of its unused allocator parameter differs.
    /// </summary>
    internal static void ConstructWriteItemAlt(WriteAllocatorRef* _Al, Fenvaza.DeviceModelServices.Datatypes.External.Communication.CommServerWriteResponseItem* _Ptr)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.CommServerWriteResponseItem* _Voidptr = _Ptr;
        bool _Unwinding_0 = false;
        try
        {
            if ((_Ptr == null)) _Unwinding_0 = true;
            else
            {
                gao(_Ptr);
            }
            _Unwinding_0 = true;
        }
        finally
        {
            if ((!_Unwinding_0)) delete((void *)_Voidptr, (void *)_Ptr);
        }
    }

    /// <summary>
    /// Same as ConstructReadItem. Only the type of its unused allocator parameter differs.
    /// </summary>
    internal static void ConstructReadItemAlt(ReadAllocatorRef* _Al, Fenvaza.DeviceModelServices.Datatypes.External.Communication.CommServerReadResponseItem* _Ptr)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.CommServerReadResponseItem* _Voidptr = _Ptr;
        bool _Unwinding_0 = false;
        try
        {
            if ((_Ptr == null)) _Unwinding_0 = true;
            else
            {
                gan(_Ptr);
            }
            _Unwinding_0 = true;
        }
        finally
        {
            if ((!_Unwinding_0)) delete((void *)_Voidptr, (void *)_Ptr);
        }
    }

    /// <summary>
    /// Returns the slot pointer unchanged.
    /// </summary>
    internal static ElementSlot* PassThroughElement(ElementSlot* _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Writes src into dest and returns dest, so the caller can keep using the destination.
    /// </summary>
    internal static ElementSlot** StoreElementPointer(ElementSlot** _Dest, ElementSlot* _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    /// <summary>
    /// Unlike the construct helpers, this has no null check and no cleanup. The slot a must already
    /// be valid storage, and nothing is freed if den throws.
    /// </summary>
    internal static ElementSlot* InitElementFromResponse(ElementSlot* a, Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse* _Px)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        den(a, _Px);
        return a;
    }

    /// <summary>
    /// Another write-item constructor with the same null check and free-on-throw handling around
    /// gao. Its allocator parameter is unused.
    /// </summary>
    internal static void ConstructWriteItemB(WriteAllocatorRef* a, Fenvaza.DeviceModelServices.Datatypes.External.Communication.CommServerWriteResponseItem* _Ptr)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.CommServerWriteResponseItem* _Voidptr = _Ptr;
        bool _Unwinding_0 = false;
        try
        {
            if ((_Ptr == null)) _Unwinding_0 = true;
            else
            {
                gao(_Ptr);
            }
            _Unwinding_0 = true;
        }
        finally
        {
            if ((!_Unwinding_0)) delete((void *)_Voidptr, (void *)_Ptr);
        }
    }

    /// <summary>
    /// Read-item version of ConstructWriteItemB, with gan and the same unwinding flag.
    /// </summary>
    internal static void ConstructReadItemB(ReadAllocatorRef* a, Fenvaza.DeviceModelServices.Datatypes.External.Communication.CommServerReadResponseItem* _Ptr)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.Communication.CommServerReadResponseItem* _Voidptr = _Ptr;
        bool _Unwinding_0 = false;
        try
        {
            if ((_Ptr == null)) _Unwinding_0 = true;
            else
            {
                gan(_Ptr);
            }
            _Unwinding_0 = true;
        }
        finally
        {
            if ((!_Unwinding_0)) delete((void *)_Voidptr, (void *)_Ptr);
        }
    }

    /// <summary>
    /// Clears the response pointer and the count pointer. AssignResponseHandle then sees a zero
    /// count word and releases nothing.
    /// </summary>
    internal static ResponseHandle* ZeroInitResponseHandle(ResponseHandle* a)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        return a;
    }

    /// <summary>
    /// Returns the slot pointer unchanged.
    /// </summary>
    internal static ElementSlot* PassThroughElementArg(ElementSlot* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Moves a pair by copying both words to the target and zeroing the source. The count pointer
    /// travels with the response pointer, and no call adjusts the count. If the target is null, the
    /// source is not even read.
    /// </summary>
    internal static void MoveConstructElement(ElementAllocator* a, ElementSlot* _Ptr, ElementSlot* _Args_0)
    {
        // A null target means there is no slot to fill, so the source is left untouched.
        if ((_Ptr != null))
        {
            *(int*)_Ptr = *(int*)_Args_0;
            *(int*)((byte*)_Ptr + 4) = *(int*)((byte*)_Args_0 + 4);
            *(int*)_Args_0 = 0;
            *(int*)((byte*)_Args_0 + 4) = 0;
        }
    }

    /// <summary>
    /// The caller's rx is stored as given, with no call made for it, so the slot takes over that
    /// reference. Only the old count word is passed to bmn. The count word is written before the
    /// pointer word.
    /// </summary>
    internal static void AssignResponseAndRefCount(ElementSlot* a, Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse* _Px, std._Ref_count_base* _Rx)
    {
        // The old reference count is released before it is overwritten, so its use count is
        // dropped exactly once. A zero count pointer means the handle was empty and is skipped.
        uint _Old_uses = *(uint*)((byte*)a + 4);
        if ((_Old_uses != 0u)) bmn(_Old_uses);
        *(std._Ref_count_base**)((byte*)a + 4) = _Rx;
        *(Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse**)a = _Px;
    }

    /// <summary>
    /// Returns the slot pointer unchanged.
    /// </summary>
    internal static ElementSlot* PassThroughElementB(ElementSlot* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same move as MoveConstructElement: copy both words, then zero the source. The handle is
    /// never read.
    /// </summary>
    internal static void MoveConstructElementFromHandle(ElementAllocatorHandle* _Al, ElementSlot* _Ptr, ElementSlot* _Args_0)
    {
        if ((_Ptr != null))
        {
            *(int*)_Ptr = *(int*)_Args_0;
            *(int*)((byte*)_Ptr + 4) = *(int*)((byte*)_Args_0 + 4);
            *(int*)_Args_0 = 0;
            *(int*)((byte*)_Args_0 + 4) = 0;
        }
    }

    internal static void AssignResponseHandle(ResponseHandle* a, Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse* _Other_ptr, std._Ref_count_base* _Other_rep)
    {
        // This follows the same release-then-replace order as for element slots. An empty handle
        // (zero count pointer) releases nothing.
        uint _Old_uses = *(uint*)((byte*)a + 4);
        if ((_Old_uses != 0u)) bmn(_Old_uses);
        *(std._Ref_count_base**)((byte*)a + 4) = _Other_rep;
        *(Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionResponse**)a = _Other_ptr;
    }

    /// <summary>
    /// Third copy of the same move. The handle argument is likewise unused.
    /// </summary>
    internal static void MoveConstructElementAlt(ElementAllocatorHandle* a, ElementSlot* _Ptr, ElementSlot* _Args_0)
    {
        if ((_Ptr != null))
        {
            *(int*)_Ptr = *(int*)_Args_0;
            *(int*)((byte*)_Ptr + 4) = *(int*)((byte*)_Args_0 + 4);
            *(int*)_Args_0 = 0;
            *(int*)((byte*)_Args_0 + 4) = 0;
        }
    }

    /// <summary>
    /// Copies both words from right into a and then zeroes right. The words previously in a are
    /// overwritten without a bmn call. In this code only AssignResponseAndRefCount and
    /// AssignResponseHandle call bmn.
    /// </summary>
    internal static ElementSlot* MoveAssignElement(ElementSlot* a, ElementSlot* _Right)
    {
        *(int*)a = *(int*)_Right;
        *(int*)((byte*)a + 4) = *(int*)((byte*)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((byte*)_Right + 4) = 0;
        return a;
    }

    /// <summary>
    /// Handle version of MoveAssignElement. It copies the two words and leaves the source as an
    /// empty handle.
    /// </summary>
    internal static ResponseHandle* MoveAssignResponseHandle(ResponseHandle* a, ResponseHandle* _Right)
    {
        *(int*)a = *(int*)_Right;
        *(int*)((byte*)a + 4) = *(int*)((byte*)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((byte*)_Right + 4) = 0;
        return a;
    }

    /// <summary>
    /// The managed result wraps only the converted status. No other part of the native result is
    /// read here.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Managed.UnsubscribeResult ToManagedUnsubscribeResult(Fenvaza.DeviceModelServices.Datatypes.External.UnsubscribeResult* unsubscribeResult)
    {
        // The native status code is read as an int through gbd and mapped to a managed status
        // code.
        return new Fenvaza.DeviceModelServices.Managed.UnsubscribeResult(ToManagedStatusCode((Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type)(*(int*)gbd(unsubscribeResult))));
    }

    /// <summary>
    /// Compares iterators by their stored 32-bit address only. The owning sequence is not
    /// consulted.
    /// </summary>
    internal static bool IsNotEqualIterator(IteratorPointer* _Left, IteratorPointer* _Right)
    {
        return *(int*)_Left != *(int*)_Right;
    }

    /// <summary>
    /// Returns the address the iterator holds, typed as an UnsubscribeResult pointer. Nothing at
    /// that address is read here.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.UnsubscribeResult* GetIteratorTarget(IteratorPointer* a)
    {
        return *(Fenvaza.DeviceModelServices.Datatypes.External.UnsubscribeResult**)a;
    }

    /// <summary>
    /// A zeroed iterator holds address 0.
    /// </summary>
    internal static IteratorPointer* ZeroInitIterator(IteratorPointer* a)
    {
        *(int*)a = 0;
        return a;
    }

    /// <summary>
    /// Example: with begin 0x500 and end 0x50C, the 12-byte gap gives 3 entries.
    /// </summary>
    internal static uint CountSequenceWords(SequenceView* a)
    {
        // The source slots are 4 bytes each, so this is the count of 4-byte entries between begin
        // and end.
        return (uint)(*(int*)((byte*)a + 4) - *(int*)a >> 2);
    }

    /// <summary>
    /// Copies the end word at offset 4 into b and returns b.
    /// </summary>
    internal static IteratorPointer* GetSequenceEndIterator(SequenceView* a, IteratorPointer* b)
    {
        *(int*)b = *(int*)((byte*)a + 4);
        return b;
    }

    /// <summary>
    /// Copies the begin word at offset 0 into b.
    /// </summary>
    internal static IteratorPointer* GetSequenceBeginIterator(SequenceView* a, IteratorPointer* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    /// <summary>
    /// Counterpart of IsNotEqualIterator. It compares the stored addresses only.
    /// </summary>
    internal static bool IsEqualIterator(IteratorPointer* a, IteratorPointer* _Right)
    {
        return *(int*)a == *(int*)_Right;
    }

    /// <summary>
    /// Steps by one 4-byte slot. Starting from the begin iterator, exactly CountSequenceWords
    /// advances make it equal to the end iterator.
    /// </summary>
    internal static IteratorPointer* AdvanceIterator(IteratorPointer* a)
    {
        *(int*)a = *(int*)a + 4;
        return a;
    }

    /// <summary>
    /// Stores only parg. The vector argument is never read.
    /// </summary>
    internal static IteratorPointer* InitIteratorFromPointer(IteratorPointer* a, Fenvaza.DeviceModelServices.Datatypes.External.UnsubscribeResult* _Parg, std._Container_base0* _Pvector)
    {
        *(Fenvaza.DeviceModelServices.Datatypes.External.UnsubscribeResult**)a = _Parg;
        return a;
    }

    /// <summary>
    /// Returns the address of the word at offset 4, typed as a slot for an UnsubscribeResult
    /// pointer.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.UnsubscribeResult** GetContainerTailSlot(ContainerMarker* a)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.UnsubscribeResult**)((byte*)a + 4);
    }

    /// <summary>
    /// The head word is at offset 0, so the container's own address is returned.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.UnsubscribeResult** GetContainerHeadSlot(ContainerMarker* a)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.UnsubscribeResult**)a;
    }

    /// <summary>
    /// Reinterprets the marker as a container base at the same address.
    /// </summary>
    internal static ContainerBase2* AsContainerBase(ContainerMarker* a)
    {
        return (ContainerBase2*)a;
    }

    /// <summary>
    /// Reinterprets the view reference as a container base at the same address.
    /// </summary>
    internal static ContainerBase2* AsContainerBaseFromView(ContainerViewRef* a)
    {
        return (ContainerBase2*)a;
    }

    /// <summary>
    /// Empty body. Neither iterator is read or written.
    /// </summary>
    internal static void NoOpCopyIterator(IteratorPointer* a, IteratorPointer* _Args_0)
    {
    }

    /// <summary>
    /// Maps each native answer to the managed value of the same name, reading the pointed-to value
    /// once. For example, retry becomes Retry.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Managed.ErrorDialogResult ToManagedErrorDialogResult(Fenvaza.DeviceModelServices.Datatypes.External.ErrorDialogResult.Type* unmanagedDownloadType)
    {
        Fenvaza.DeviceModelServices.Managed.ErrorDialogResult return_value;
        // Only five dialog answers are mapped. Any other native value throws rather than being
        // given a guessed managed answer.
        switch (*unmanagedDownloadType)
        {
            case Fenvaza.DeviceModelServices.Datatypes.External.ErrorDialogResult.Type.abort:
            {
                return_value = Fenvaza.DeviceModelServices.Managed.ErrorDialogResult.Abort;
                break;
            }
            case Fenvaza.DeviceModelServices.Datatypes.External.ErrorDialogResult.Type.retry:
            {
                return_value = Fenvaza.DeviceModelServices.Managed.ErrorDialogResult.Retry;
                break;
            }
            case Fenvaza.DeviceModelServices.Datatypes.External.ErrorDialogResult.Type.ignore:
            {
                return_value = Fenvaza.DeviceModelServices.Managed.ErrorDialogResult.Ignore;
                break;
            }
            case Fenvaza.DeviceModelServices.Datatypes.External.ErrorDialogResult.Type.yes:
            {
                return_value = Fenvaza.DeviceModelServices.Managed.ErrorDialogResult.Yes;
                break;
            }
            case Fenvaza.DeviceModelServices.Datatypes.External.ErrorDialogResult.Type.no:
            {
                return_value = Fenvaza.DeviceModelServices.Managed.ErrorDialogResult.No;
                break;
            }
            // The name passed to the exception is the string ErrorDialogResult, not the method's
            // parameter name.
            default: throw new System.ArgumentOutOfRangeException("ErrorDialogResult");
        }
        return return_value;
    }

    internal static Fenvaza.DeviceModelServices.Managed.UploadResult ToManagedUploadResult(Fenvaza.DeviceModelServices.Datatypes.External.UploadResult* uploadResult)
    {
        // This reads the status code the same way as for unsubscribe results, but through gbe.
        return new Fenvaza.DeviceModelServices.Managed.UploadResult(ToManagedStatusCode((Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type)(*(int*)gbe(uploadResult))));
    }

    /// <summary>
    /// Compares the two 16-bit code units, not any culture-aware form of the characters.
    /// </summary>
    internal static bool IsEqualChar(char* _Left, char* _Right)
    {
        return *(ushort*)_Left == *(ushort*)_Right;
    }

    /// <summary>
    /// Returns the stored 16-bit value as a char without any range check.
    /// </summary>
    internal static char ToCharFromMeta(ushort* _Meta)
    {
        return (char)*_Meta;
    }

    /// <summary>
    /// Returns the char's 16-bit code unit unchanged.
    /// </summary>
    internal static ushort ToUShortFromChar(char* _Ch)
    {
        return *(ushort*)_Ch;
    }

    /// <summary>
    /// A plain 16-bit comparison, used alongside IsEqualChar for raw values.
    /// </summary>
    internal static bool IsEqualUShort(ushort* _Left, ushort* _Right)
    {
        return *_Left == *_Right;
    }

    internal static ushort ToCharOrZeroSentinel(ushort* _Meta)
    {
        // 65535 is the end-of-stream marker for 16-bit characters. It is mapped to 0, so callers
        // never see the marker as a character.
        ushort _Ret = *_Meta == ushort.MaxValue ? (ushort)0 : *_Meta;
        return _Ret;
    }

    /// <summary>
    /// Returns the same 65535 that ToCharOrZeroSentinel maps to 0, so callers can test for it
    /// before converting.
    /// </summary>
    internal static ushort GetSentinelUShort()
    {
        return ushort.MaxValue;
    }

    internal static void ReleaseInvalidValue(Fenvaza.DeviceModelServices.Datatypes.External.InvalidValue* a)
    {
        // Every value kind is released through the shared Value base, so a cast to Value is all
        // each variant needs.
        gda((Fenvaza.DeviceModelServices.Datatypes.External.Value*)a);
    }

    /// <summary>
    /// Releases through the Value base, like ReleaseInvalidValue.
    /// </summary>
    internal static void ReleaseValueDerivedA(Fenvaza.DeviceModelServices.Datatypes.External.ValueDerivedA* a)
    {
        gda((Fenvaza.DeviceModelServices.Datatypes.External.Value*)a);
    }

    /// <summary>
    /// Same release path through gda as the other value kinds.
    /// </summary>
    internal static void ReleaseEmptyValue(Fenvaza.DeviceModelServices.Datatypes.External.EmptyValue* a)
    {
        gda((Fenvaza.DeviceModelServices.Datatypes.External.Value*)a);
    }

    /// <summary>
    /// Same cast-and-release as ReleaseValueDerivedA.
    /// </summary>
    internal static void ReleaseValueDerivedB(Fenvaza.DeviceModelServices.Datatypes.External.ValueDerivedB* a)
    {
        gda((Fenvaza.DeviceModelServices.Datatypes.External.Value*)a);
    }

    internal static Fenvaza.DeviceModelServices.Managed.Value ToManagedValue(Fenvaza.DeviceModelServices.Datatypes.External.Value* value)
    {
        // The second argument is true in both value conversions, so they behave the same whether
        // given a value or a pointer to one.
        return dgi(value, true);
    }

    /// <summary>
    /// Dereferences value once and passes the inner pointer to dgi with the same true flag. value
    /// itself must point to readable memory.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Managed.Value ToManagedValueFromPointer(Fenvaza.DeviceModelServices.Datatypes.External.Value** value)
    {
        return dgi(*value, true);
    }

    /// <summary>
    /// Compares the stored addresses of two value iterators.
    /// </summary>
    internal static bool IsNotEqualValueIterator(ValueIterator* a, ValueIterator* _Right)
    {
        return *(int*)a != *(int*)_Right;
    }

    /// <summary>
    /// Returns the address the iterator holds, typed as a Value slot pointer. The slot's contents
    /// are not read.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.Value** GetValueIteratorTarget(ValueIterator* a)
    {
        return *(Fenvaza.DeviceModelServices.Datatypes.External.Value***)a;
    }

    /// <summary>
    /// Sets the iterator to address 0.
    /// </summary>
    internal static ValueIterator* ZeroInitValueIterator(ValueIterator* a)
    {
        *(int*)a = 0;
        return a;
    }

    /// <summary>
    /// Copies the used-end word at offset 4 into b.
    /// </summary>
    internal static ValueIterator* GetValueEndIterator(ValueRangeBuffer* a, ValueIterator* b)
    {
        *(int*)b = *(int*)((byte*)a + 4);
        return b;
    }

    /// <summary>
    /// Copies the start word at offset 0 into b.
    /// </summary>
    internal static ValueIterator* GetValueBeginIterator(ValueRangeBuffer* a, ValueIterator* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    /// <summary>
    /// Delegates to ReleaseValueBuffer, so it shares the zero-start check and the clearing of all
    /// three words.
    /// </summary>
    internal static void ReleaseValueVector(ValueRangeBuffer* a)
    {
        ReleaseValueBuffer(a);
    }

    /// <summary>
    /// Clears start, used end and capacity end, giving a buffer that every count helper reports as
    /// size 0.
    /// </summary>
    internal static ValueRangeBuffer* ZeroInitValueVector(ValueRangeBuffer* a)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        *(int*)((byte*)a + 8) = 0;
        return a;
    }

    /// <summary>
    /// Equality counterpart of IsNotEqualValueIterator.
    /// </summary>
    internal static bool IsEqualValueIterator(ValueIterator* a, ValueIterator* _Right)
    {
        return *(int*)a == *(int*)_Right;
    }

    /// <summary>
    /// Steps by one 4-byte Value pointer slot. ValueCountFromBegin advances take begin to end.
    /// </summary>
    internal static ValueIterator* AdvanceValueIterator(ValueIterator* a)
    {
        *(int*)a = *(int*)a + 4;
        return a;
    }

    /// <summary>
    /// Stores only parg. The vector pointer is never read.
    /// </summary>
    internal static ValueIterator* InitValueIteratorFromPointer(ValueIterator* a, Fenvaza.DeviceModelServices.Datatypes.External.Value** _Parg, std._Container_base0* _Pvector)
    {
        *(Fenvaza.DeviceModelServices.Datatypes.External.Value***)a = _Parg;
        return a;
    }

    /// <summary>
    /// Returns the address of the word at offset 8.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.Value*** GetValueTailSlot(ValueNodeStorage* a)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.Value***)((byte*)a + 8);
    }

    /// <summary>
    /// Returns the address of the word at offset 4.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.Value*** GetValueMidSlot(ValueNodeStorage* a)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.Value***)((byte*)a + 4);
    }

    /// <summary>
    /// Identical to GetValueMidSlot. It returns the address at offset 4.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.Value*** GetValueMidSlotAlt(ValueNodeStorage* a)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.Value***)((byte*)a + 4);
    }

    /// <summary>
    /// Offset 0, so the storage's own address is returned.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.Value*** GetValueHeadSlot(ValueNodeStorage* a)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.Value***)a;
    }

    /// <summary>
    /// Identical to GetValueHeadSlot.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.Value*** GetValueHeadSlotAlt(ValueNodeStorage* a)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.Value***)a;
    }

    /// <summary>
    /// Reinterprets the storage as a container buffer at the same address.
    /// </summary>
    internal static ContainerBuffer* AsValueBase(ValueNodeStorage* a)
    {
        return (ContainerBuffer*)a;
    }

    /// <summary>
    /// Reinterprets the storage as an allocator base at the same address.
    /// </summary>
    internal static AllocatorBase* AsValueWords(ValueNodeStorage* a)
    {
        return (AllocatorBase*)a;
    }

    /// <summary>
    /// Clears the three words at offsets 0, 4 and 8.
    /// </summary>
    internal static ValueNodeStorage* ZeroInitValueNodeStorage(ValueNodeStorage* a)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        *(int*)((byte*)a + 8) = 0;
        return a;
    }

    /// <summary>
    /// Empty body. No pointers are read or exchanged.
    /// </summary>
    internal static void NoOpSwapValues(ValueRangeBuffer* a, Fenvaza.DeviceModelServices.Datatypes.External.Value** _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.Value** _Oldfirst)
    {
    }

    /// <summary>
    /// Example: with start 0x3000 and capacity end 0x3028, the 40-byte gap frees a block of 10
    /// slots of 4 bytes, and then all three words are cleared.
    /// </summary>
    internal static void ReleaseValueBuffer(ValueRangeBuffer* a)
    {
        uint _First = *(uint*)a;
        // An unallocated buffer, where the start is 0, is left as is, so releasing it twice is
        // harmless.
        if ((_First != 0u))
        {
            // The freed size covers the full capacity (start up to offset 8), in 4-byte pointer
            // slots, to match how the block was allocated.
            FreeAligned((void*)_First, (uint)((int)(*(uint*)((byte*)a + 8) - _First) >> 2), 4u);
            *(int*)a = 0;
            *(int*)((byte*)a + 4) = 0;
            *(int*)((byte*)a + 8) = 0;
        }
    }

    internal static bool IsInValueRange(ValueRangeBuffer* a, Fenvaza.DeviceModelServices.Datatypes.External.Value** _Ptr)
    {
        // The range is half-open: it includes the start and excludes the used end. A pointer equal
        // to the end is outside it.
        return _Ptr < *(Fenvaza.DeviceModelServices.Datatypes.External.Value***)((byte*)a + 4) && *(Fenvaza.DeviceModelServices.Datatypes.External.Value***)a <= _Ptr;
    }

    /// <summary>
    /// Returns the 32-bit word at offset 16 of the container state as stored, without checking it
    /// against the other words.
    /// </summary>
    internal static uint GetRawValueSize(ContainerState* a)
    {
        return *(uint*)((byte*)a + 16);
    }

    /// <summary>
    /// Reinterprets the buffer at the same address.
    /// </summary>
    internal static ContainerBuffer* AsValueBaseFromStorage(TripleWordBuffer* a)
    {
        return (ContainerBuffer*)a;
    }

    /// <summary>
    /// Reinterprets the buffer as an allocator base at the same address.
    /// </summary>
    internal static AllocatorBase* AsValueWordsFromStorage(TripleWordBuffer* a)
    {
        return (AllocatorBase*)a;
    }

    /// <summary>
    /// Empty body. Both iterators are ignored.
    /// </summary>
    internal static void NoOpDestroyValueIterator(ValueIterator* a, ValueIterator* _Args_0)
    {
    }

    /// <summary>
    /// Passes count as a number of 4-byte slots to FreeAligned, the same slot size that
    /// AllocateValueArray uses. The allocator argument is never read.
    /// </summary>
    internal static void ReleaseValueArray(AllocatorBase* a, Fenvaza.DeviceModelServices.Datatypes.External.Value** _Ptr, uint _Count)
    {
        FreeAligned((void*)_Ptr, _Count, 4u);
    }

    /// <summary>
    /// Same cast as AsValueBase.
    /// </summary>
    internal static ContainerBuffer* AsValueBaseAlt(ValueNodeStorage* a)
    {
        return (ContainerBuffer*)a;
    }

    /// <summary>
    /// Empty body. The storage is not read or released.
    /// </summary>
    internal static void NoOpDestroyValueStorage(ValueNodeStorage* a)
    {
    }

    /// <summary>
    /// Trace for a capacity of 1 and a request for 2: the half is 0, so the grown capacity stays 1,
    /// and the request of 2 is returned.
    /// </summary>
    internal static uint GrowValueCapacity(ValueRangeBuffer* a, uint _Count)
    {
        uint _Newcapacity;
        // Old capacity is counted in 4-byte pointer slots, from the start up to the capacity end.
        uint _Oldcapacity = (uint)(*(int*)((byte*)a + 8) - *(int*)a >> 2);
        // Shifting rounds down, so odd capacities grow by less than half. For example, 5 becomes
        // 7.
        uint _Masked = _Oldcapacity >> 1;
        // Growth is again by half. A capacity of 10 becomes 15. Past 1073741823, which is the most
        // 4-byte slots a 32-bit byte size allows, the result is 0 and falls back to the requested
        // count.
        _Newcapacity = 1073741823u - _Masked >= _Oldcapacity ? _Masked + _Oldcapacity : 0u;
        uint _Capped;
        // The requested count always wins when it is larger than the grown capacity.
        if (_Newcapacity < _Count) _Capped = _Count; else _Capped = _Newcapacity;
        return _Capped;
    }

    /// <summary>
    /// Empty body. The range is neither read nor changed.
    /// </summary>
    internal static void NoOpEraseValueRange(ValueRangeBuffer* a, Fenvaza.DeviceModelServices.Datatypes.External.Value** _First, Fenvaza.DeviceModelServices.Datatypes.External.Value** _Last)
    {
    }

    /// <summary>
    /// The buffer is never read, so every value buffer reports the same maximum.
    /// </summary>
    internal static uint MaxValueCapacity(ValueRangeBuffer* a)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Gives the used count, the distance from start to used end in 4-byte slots. A buffer with all
    /// words 0 gives 0.
    /// </summary>
    internal static uint ValueCountFromBegin(ValueRangeBuffer* a)
    {
        return (uint)(*(int*)((byte*)a + 4) - *(int*)a >> 2);
    }

    /// <summary>
    /// Used count from ValueCountFromBegin plus this spare room equals the capacity that
    /// ValueCountOf returns.
    /// </summary>
    internal static uint ValueCountFromMid(ValueRangeBuffer* a)
    {
        // The spare room between the used end and the capacity end, in 4-byte slots.
        return (uint)(*(int*)((byte*)a + 8) - *(int*)((byte*)a + 4) >> 2);
    }

    internal static ContainerBuffer* AsValueBaseFromStorageAlt(TripleWordBuffer* a)
    {
        return (ContainerBuffer*)a;
    }

    /// <summary>
    /// The NilTag only selects this overload. The result matches MaxValueCapacity.
    /// </summary>
    internal static uint MaxValueWordsCapacityNil(AllocatorBase* a, NilTag _0)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Requests count slots of 4 bytes from AllocateAligned. The allocator argument is never read.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.Value** AllocateValueArray(AllocatorBase* a, uint _Count)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.Value**)AllocateAligned(_Count, 4u, true);
    }

    /// <summary>
    /// Same address as GetValueTailSlot, offset 8.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.Value*** GetValueTailSlotAlt(ValueNodeStorage* a)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.Value***)((byte*)a + 8);
    }

    internal static AllocatorBase* AsValueWordsAlt(ValueNodeStorage* a)
    {
        return (AllocatorBase*)a;
    }

    /// <summary>
    /// Example: start 0x200 and capacity end 0x220 give 8 slots, regardless of how many are in use.
    /// </summary>
    internal static uint ValueCountOf(ValueRangeBuffer* a)
    {
        // This measures to offset 8, so it gives capacity in slots, not the number in use.
        return (uint)(*(int*)((byte*)a + 8) - *(int*)a >> 2);
    }

    /// <summary>
    /// Same free as ReleaseValueArray. Only the type of the unused allocator parameter differs.
    /// </summary>
    internal static void ReleaseValueArrayFromAllocator(AllocatorRef2* a, Fenvaza.DeviceModelServices.Datatypes.External.Value** _Ptr, uint _Count)
    {
        FreeAligned((void*)_Ptr, _Count, 4u);
    }

    internal static AllocatorBase* AsValueWordsFromStorageAlt(TripleWordBuffer* a)
    {
        return (AllocatorBase*)a;
    }

    /// <summary>
    /// Returns the same constant as the other value maximums and leaves the allocator unread.
    /// </summary>
    internal static uint MaxValueCapacityFromAllocator(AllocatorRef2* _Al)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Makes the same 4-byte slot request as AllocateValueArray.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.Value** AllocateValueArrayFromAllocator(AllocatorRef2* a, uint _Count)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.Value**)AllocateAligned(_Count, 4u, true);
    }

    /// <summary>
    /// Identical to MaxValueCapacityFromAllocator.
    /// </summary>
    internal static uint MaxValueCapacityFromAllocatorAlt(AllocatorRef2* a)
    {
        return 1073741823u;
    }

    internal static byte* GetByteValueAddress(Fenvaza.DeviceModelServices.Datatypes.External.ByteValue* a)
    {
        // All scalar value kinds keep their payload at offset 8, after an 8-byte Value header.
        return (byte*)((byte*)a + 8);
    }

    /// <summary>
    /// The int payload also sits at offset 8.
    /// </summary>
    internal static int* GetIntValueAddress(Fenvaza.DeviceModelServices.Datatypes.External.IntValue* a)
    {
        return (int*)((byte*)a + 8);
    }

    internal static uint* GetUIntValueAddress(Fenvaza.DeviceModelServices.Datatypes.External.UIntValue* a)
    {
        return (uint*)((byte*)a + 8);
    }

    /// <summary>
    /// The 8-byte payload at offset 8 stays 8-byte aligned whenever the value object itself is.
    /// </summary>
    internal static long* GetLongValueAddress(Fenvaza.DeviceModelServices.Datatypes.External.LongValue* a)
    {
        return (long*)((byte*)a + 8);
    }

    internal static ulong* GetULongValueAddress(Fenvaza.DeviceModelServices.Datatypes.External.ULongValue* a)
    {
        return (ulong*)((byte*)a + 8);
    }

    internal static float* GetFloatValueAddress(Fenvaza.DeviceModelServices.Datatypes.External.FloatValue* a)
    {
        return (float*)((byte*)a + 8);
    }

    /// <summary>
    /// The double payload at offset 8 follows the same layout as the long payload.
    /// </summary>
    internal static double* GetDoubleValueAddress(Fenvaza.DeviceModelServices.Datatypes.External.DoubleValue* a)
    {
        return (double*)((byte*)a + 8);
    }

    /// <summary>
    /// Returns the address of the bool at offset 8. Writes through it change the value in place.
    /// </summary>
    internal static bool* GetBoolValueAddress(Fenvaza.DeviceModelServices.Datatypes.External.BoolValue* a)
    {
        return (bool*)((byte*)a + 8);
    }

    /// <summary>
    /// Returns the address of the embedded container state rather than a copy, so writes through it
    /// change the RawValue.
    /// </summary>
    internal static ContainerState* GetRawValueBufferAddress(Fenvaza.DeviceModelServices.Datatypes.External.RawValue* a)
    {
        return (ContainerState*)((byte*)a + 8);
    }

    /// <summary>
    /// Returns a new heap copy of the raw value, typed as the Value base, or null when the 32-byte
    /// allocation returns null.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.Value* AllocateRawValueCopy(Fenvaza.DeviceModelServices.Datatypes.External.RawValue* a)
    {
        // The 32 bytes here must match the size of RawValue, because the cleanup path below frees
        // the same 32 bytes.
        Fenvaza.DeviceModelServices.Datatypes.External.RawValue* _Ptr = (Fenvaza.DeviceModelServices.Datatypes.External.RawValue*)@new(32u);
        bool _Unwinding_0 = false;
        Fenvaza.DeviceModelServices.Datatypes.External.RawValue* return_value;
        try
        {
            // djw copies the source's buffer state from offset 8 into the new object. If
            // allocation returned null, the result is null and nothing is copied.
            if ((_Ptr != null)) return_value = djw(_Ptr, (ContainerState*)((byte*)a + 8));
            else return_value = null;
            _Unwinding_0 = true;
        }
        finally
        {
            // The 32-byte block is freed only when djw throws, so a failed copy does not leak the
            // allocation.
            if ((!_Unwinding_0)) delete((void *)_Ptr, 32u);
        }
        return (Fenvaza.DeviceModelServices.Datatypes.External.Value*)return_value;
    }

    /// <summary>
    /// Returns the address of the string's byte vector at offset 8, not a copy of its contents.
    /// </summary>
    internal static ByteVector* GetStringPayloadAddress(Fenvaza.DeviceModelServices.Datatypes.External.StringValue* a)
    {
        return (ByteVector*)((byte*)a + 8);
    }

    /// <summary>
    /// Same layout as the other string kind, with the byte vector at offset 8.
    /// </summary>
    internal static ByteVector* GetStringPayloadAddressAlt(Fenvaza.DeviceModelServices.Datatypes.External.StringValueAlt* a)
    {
        return (ByteVector*)((byte*)a + 8);
    }

    /// <summary>
    /// Returns the address of the date-time payload at offset 8.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.DateTimeType* GetDateTimeValueAddress(Fenvaza.DeviceModelServices.Datatypes.External.DateTimeValue* a)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.DateTimeType*)((byte*)a + 8);
    }

    /// <summary>
    /// Returns the address of the time-span payload at offset 8, like the date-time accessor.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.TimeSpanType* GetTimeSpanValueAddress(Fenvaza.DeviceModelServices.Datatypes.External.TimeSpanValue* a)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.TimeSpanType*)((byte*)a + 8);
    }
}
