/*
 * Provides static helpers that work directly on native memory by fixed byte offsets: a
 * 44-byte-element array of WriteSpecifier records, a character stream buffer with a flags word,
 * and arrays of Value pointers. The WriteSpecifier list keeps its start, finish and capacity-end
 * pointers as three 4-byte words at offsets 0, 4 and 8. Insertion, sizing, growth, allocation,
 * construction and destruction all use that layout, so these helpers must agree on it. The stream
 * helpers read, put back and reset characters through the pointers the gb* accessors return,
 * guided by the flags int at offset 60 and a saved pointer at offset 56. Most remaining methods
 * return or store their argument unchanged, or copy pointer ranges with memmove.
 */
using Fenvaza.DeviceModelServices.Datatypes.External;
using System.Runtime.InteropServices;
using std;

internal partial class NativeInterop
{
    /// <summary>
    /// The payload starts 8 bytes past the holder's address; the same offset is used for the Range,
    /// EnumValuesType and VariableDataType holders below.
    /// </summary>
    internal unsafe static EUInfo* GetEuInfoAddress(EuInfoHolder* holder)
    {
        return (EUInfo*)((ulong)holder + 8uL);
    }

    internal unsafe static Range* GetRangeAddress(RangeHolder* holder)
    {
        return (Range*)((ulong)holder + 8uL);
    }

    internal unsafe static EnumValuesType* GetEnumValuesAddress(EnumValuesHolder* holder)
    {
        return (EnumValuesType*)((ulong)holder + 8uL);
    }

    internal unsafe static VariableDataType* GetVariableDataTypeAddress(VariableDataHolder* holder)
    {
        return (VariableDataType*)((ulong)holder + 8uL);
    }

    /// <summary>
    /// Returns its argument unchanged; the other PassThrough and Forward methods in this class do
    /// the same for their own pointer types.
    /// </summary>
    internal unsafe static Value** PassThroughValuePointerA(Value** _Val)
    {
        return _Val;
    }

    internal unsafe static Value** PassThroughValuePointerB(Value** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Copies the Value pointer held in *_Val into the slot _Ptr, and does nothing when _Ptr is
    /// null. The allocator is not read. The Checked, Guarded and AssignValueSlot variants have the
    /// same body.
    /// </summary>
    internal unsafe static void StoreValuePointer(AllocatorBase* allocator, Value** _Ptr, Value** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    internal unsafe static void StoreValuePointerChecked(AllocatorBase* allocator, Value** _Ptr, Value** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    internal unsafe static Value** ForwardValuePointer(Value** _Val)
    {
        return _Val;
    }

    internal unsafe static Value** ForwardValueArgPointer(Value** _Arg)
    {
        return _Arg;
    }

    internal unsafe static void StoreValuePointerGuarded(AllocatorBase* allocator, Value** _Ptr, Value** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    /// <summary>
    /// Zeroes three consecutive 4-byte words, so all three pointers of the triple start out null.
    /// The tag argument is not read.
    /// </summary>
    internal unsafe static TripleWordBuffer* ZeroInitializeTriple(TripleWordBuffer* buffer, _Zero_then_variadic_args_t tag)
    {
        *(int*)buffer = 0;
        *(int*)((byte*)buffer + 4) = 0;
        *(int*)((byte*)buffer + 8) = 0;
        return buffer;
    }

    /// <summary>
    /// Copies the Value pointers in [_First, _Last) to _Ptr and returns the address just past the
    /// last copied element. For example, with four 4-byte pointers, count is 16 and the result is
    /// _Ptr + 16 bytes.
    /// </summary>
    internal unsafe static Value** CopyRangeToPointer(ValueRangeBuffer* buffer, Value** _First, Value** _Last, Value** _Ptr)
    {
        // The byte count is taken from the pointer difference, so _Last must not precede _First.
        // memmove stays correct even when the source and destination ranges overlap.
        uint count = (uint)((byte*)_Last - (byte*)_First);
        memmove((void*)_Ptr, (void*)_First, count);
        return (Value**)((byte*)_Ptr + count);
    }

    /// <summary>
    /// Has an empty body: neither the pointers in the range nor the storage they sit in are
    /// touched.
    /// </summary>
    internal unsafe static void ReleaseValueRange(Value** _First, Value** _Last, AllocatorBase* _Al)
    {
    }

    /// <summary>
    /// Applies dmp and then gbk to the sub-object that starts 80 bytes into the state.
    /// </summary>
    internal unsafe static void ResetTrailingState(StreamBufferState* state)
    {
        StreamBufferState* ptr = (StreamBufferState*)((byte*)state + 80);
        dmp(ptr);
        gbk((StreamBufferBase*)ptr);
    }

    /// <summary>
    /// Each of the ten DestroyValueVariant methods reinterprets its typed value as a Value at the
    /// same address and passes it to gda. This assumes the Value part sits at offset 0 of each
    /// typed value.
    /// </summary>
    internal unsafe static void DestroyValueVariantOne(ByteValue* value)
    {
        gda((Value*)value);
    }

    internal unsafe static void DestroyValueVariantTwo(IntValue* value)
    {
        gda((Value*)value);
    }

    internal unsafe static void DestroyValueVariantThree(UIntValue* value)
    {
        gda((Value*)value);
    }

    internal unsafe static void DestroyValueVariantFour(LongValue* value)
    {
        gda((Value*)value);
    }

    internal unsafe static void DestroyValueVariantFive(ULongValue* value)
    {
        gda((Value*)value);
    }

    internal unsafe static void DestroyValueVariantSix(FloatValue* value)
    {
        gda((Value*)value);
    }

    internal unsafe static void DestroyValueVariantSeven(DoubleValue* value)
    {
        gda((Value*)value);
    }

    internal unsafe static void DestroyValueVariantEight(BoolValue* value)
    {
        gda((Value*)value);
    }

    internal unsafe static void DestroyValueVariantNine(DateTimeValue* value)
    {
        gda((Value*)value);
    }

    internal unsafe static void DestroyValueVariantTen(TimeSpanValue* value)
    {
        gda((Value*)value);
    }

    /// <summary>
    /// Same three-word zeroing as ZeroInitializeTriple, applied to a container.
    /// </summary>
    internal unsafe static ContainerBuffer* ZeroInitializeContainer(ContainerBuffer* container)
    {
        *(int*)container = 0;
        *(int*)((byte*)container + 4) = 0;
        *(int*)((byte*)container + 8) = 0;
        return container;
    }

    internal unsafe static AllocatorBase* PassThroughAllocator(AllocatorBase* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Returns the character at the current read position without consuming it, or ushort.MaxValue
    /// when none is available.
    /// </summary>
    internal unsafe static ushort ReadNextCharacter(StreamBuffer* buffer)
    {
        // A null pointer from gbo means there is no get area yet, so the method reports end of
        // input at once.
        if (gbo((StreamBufferCore*)buffer) == null)
        {
            return ushort.MaxValue;
        }
        // Fast path: the current position is below the pointer gbw returns, so the character can
        // be read directly.
        if ((ulong)gbo((StreamBufferCore*)buffer) < (ulong)gbw((StreamBufferCore*)buffer))
        {
            return *gbo((StreamBufferCore*)buffer);
        }
        // The refill path runs only when bit 4 of the flags at offset 60 is clear and gbn is
        // non-null. In addition, either gbn or the pointer saved at offset 56 must lie beyond the
        // current position.
        if ((*(int*)((byte*)buffer + 60) & 4) == 0 && gbn((StreamBufferCore*)buffer) != null && ((ulong)gbn((StreamBufferCore*)buffer) > (ulong)gbo((StreamBufferCore*)buffer) || (uint)*(int*)((byte*)buffer + 56) > (ulong)gbo((StreamBufferCore*)buffer)))
        {
            // Raises the saved pointer at offset 56 to gbn when it lags behind, so the saved
            // pointer only ever moves forward here.
            if ((uint)*(int*)((byte*)buffer + 56) < (ulong)gbn((StreamBufferCore*)buffer))
            {
                *(int*)((byte*)buffer + 56) = (int)gbn((StreamBufferCore*)buffer);
            }
            // Rebuilds the get area from gby to the saved pointer while keeping the current
            // position. The character at that position is then readable.
            gbv((StreamBufferCore*)buffer, gby((StreamBufferCore*)buffer), gbo((StreamBufferCore*)buffer), (char*)*(int*)((byte*)buffer + 56));
            return *gbo((StreamBufferCore*)buffer);
        }
        return ushort.MaxValue;
    }

    /// <summary>
    /// Steps the read position back one character. It returns meta, or 0 when meta is
    /// ushort.MaxValue, on success, and ushort.MaxValue when it cannot step back.
    /// </summary>
    internal unsafe static ushort PutBackCharacter(StreamBuffer* buffer, ushort meta)
    {
        // Fails when there is no current position or the position is already at the pointer gby
        // returns, since there is no earlier character to return to.
        if (gbo((StreamBufferCore*)buffer) != null && (ulong)gbo((StreamBufferCore*)buffer) > (ulong)gby((StreamBufferCore*)buffer))
        {
            // Passes when meta is ushort.MaxValue, when meta equals the character just before the
            // position, or when bit 2 of the flags is clear. With bit 2 set, putting back 'A'
            // where 'B' was read fails.
            if (meta == ushort.MaxValue || meta == *(gbo((StreamBufferCore*)buffer) - 1) || (*(int*)((byte*)buffer + 60) & 2) == 0)
            {
                // The position moves back before the write below, so the new character overwrites
                // the slot just stepped into.
                gbm((StreamBufferCore*)buffer, -1);
                if (meta != ushort.MaxValue)
                {
                    *gbo((StreamBufferCore*)buffer) = (char)meta;
                }
                return (meta != ushort.MaxValue) ? meta : (ushort)0;
            }
        }
        return ushort.MaxValue;
    }

    internal unsafe static AllocatorRef2* PassThroughAllocatorRef(AllocatorRef2* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Reads the status byte at offset 4 of the sentry and treats any non-zero value as true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsSentryOk(StreamIo.sentry* guard)
    {
        return *((byte*)guard + 4) != 0;
    }

    /// <summary>
    /// Drops the buffer's storage and returns it to an empty state with all pointers null.
    /// </summary>
    internal unsafe static void ResetStreamBuffer(StreamBuffer* buffer)
    {
        // Storage is freed here only when bit 1 of the flags word is set.
        if ((*(int*)((byte*)buffer + 60) & 1) != 0)
        {
            // The end of the block is taken from gbu when gbn is non-null, and from gbw otherwise.
            char* ptr = ((gbn((StreamBufferCore*)buffer) != null) ? gbu((StreamBufferCore*)buffer) : gbw((StreamBufferCore*)buffer));
            // char* subtraction gives a count of 2-byte characters rather than bytes, which is
            // what FreeAligned receives together with an element size of 2.
            uint count = (uint)(ptr - gby((StreamBufferCore*)buffer));
            FreeAligned((void*)gby((StreamBufferCore*)buffer), count, 2u);
        }
        // The pointers are cleared only after the free, because the free above still reads the
        // pointer gby returns.
        gbv((StreamBufferCore*)buffer, null, null, null);
        gbt((StreamBufferCore*)buffer, null, null);
        *(int*)((byte*)buffer + 56) = 0;
        *(int*)((byte*)buffer + 60) = *(int*)((byte*)buffer + 60) & -2;
    }

    /// <summary>
    /// Adds the two 64-bit values at offsets 0 and 8 of the pair.
    /// </summary>
    internal unsafe static long SumOffsets(OffsetPair* pair)
    {
        return *(long*)((byte*)pair + 8) + *(long*)pair;
    }

    /// <summary>
    /// Translates mode bits into a different flag set; the buffer argument is not read. For
    /// example, mode 0 gives 4|2 = 6, mode 3 gives 0, and mode 8 gives 6|8 = 14.
    /// </summary>
    internal unsafe static int ConvertOpenMode(StreamBuffer* buffer, int mode)
    {
        int result = 0;
        // Bits 1 and 2 are inverted: a clear input bit sets an output bit. Bits 8 and 4 are passed
        // on as 8 and 0x10.
        if ((mode & 1) == 0)
        {
            result = 4;
        }
        if ((mode & 2) == 0)
        {
            result |= 2;
        }
        if ((mode & 8) != 0)
        {
            result |= 8;
        }
        if ((mode & 4) != 0)
        {
            result |= 0x10;
        }
        return result;
    }

    /// <summary>
    /// Returns true when cfk reports 0 for the two states.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool AreEqualPositions(ContainerState* _Left, ContainerState* _Right)
    {
        return cfk(_Left, _Right) == 0;
    }

    internal unsafe static Value** PassThroughValueHandle(Value** _Arg)
    {
        return _Arg;
    }

    internal unsafe static void AssignValueSlotOne(AllocatorRef2* _Al, Value** _Ptr, Value** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    internal unsafe static Value** PassThroughValueReference(Value** _Arg)
    {
        return _Arg;
    }

    internal unsafe static void AssignValueSlotTwo(AllocatorRef2* _Al, Value** _Ptr, Value** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    internal unsafe static void AssignValueSlotThree(AllocatorRef2* _Al, Value** _Ptr, Value** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    /// <summary>
    /// Same memmove copy as CopyRangeToPointer. It returns _Dest advanced by the copied byte count,
    /// and the allocator is not read. CopyValueRangeForward, CopyValueRangeWithTag and
    /// CopyValueRangeUnchecked share this body.
    /// </summary>
    internal unsafe static Value** CopyValueRange(Value** _First, Value** _Last, Value** _Dest, AllocatorBase* _Al)
    {
        uint count = (uint)((byte*)_Last - (byte*)_First);
        memmove((void*)_Dest, (void*)_First, count);
        return (Value**)((byte*)_Dest + count);
    }

    /// <summary>
    /// Has an empty body, like ReleaseValueRange.
    /// </summary>
    internal unsafe static void ReleaseValueRangeWithAllocator(Value** _First, Value** _Last, AllocatorBase* _Al, AllocTagAlt tag)
    {
    }

    /// <summary>
    /// Delegates the comparison of [_First1, _Last1) against the range starting at _First2 to doc,
    /// passing a default-constructed predicate.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsRangeEqual(ConstIterator _First1, ConstIterator _Last1, ConstIterator _First2)
    {
        return doc(_First1, _Last1, _First2, default(ComparePredicate));
    }

    internal unsafe static void AssignValueSlotFour(AllocatorRef2* allocator, Value** _Ptr, Value** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    internal unsafe static void AssignValueSlotFive(AllocatorRef2* allocator, Value** _Ptr, Value** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    internal unsafe static void AssignValueSlotSix(AllocatorRef2* allocator, Value** _Ptr, Value** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    internal unsafe static Value** PassThroughValueSource(Value** _Src)
    {
        return _Src;
    }

    internal unsafe static Value** CopyValueRangeForward(Value** _First, Value** _Last, Value** _Dest, AllocatorBase* _Al)
    {
        uint count = (uint)((byte*)_Last - (byte*)_First);
        memmove((void*)_Dest, (void*)_First, count);
        return (Value**)((byte*)_Dest + count);
    }

    /// <summary>
    /// Writes _Src into the slot _Dest points to and returns _Dest itself, so calls can be chained.
    /// </summary>
    internal unsafe static Value*** StoreValuePointerAndReturn(Value*** _Dest, Value** _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    internal static void ReleaseTagOnly(AllocTagAlt tag)
    {
    }

    internal unsafe static _Really_trivial_ptr_iterator_tag* PassThroughIteratorTag(_Really_trivial_ptr_iterator_tag* tag, Value*** first, Value*** last)
    {
        return tag;
    }

    internal unsafe static Value** CopyValueRangeWithTag(Value** _First, Value** _Last, Value** _Dest, AllocatorBase* allocator, _Really_trivial_ptr_iterator_tag iteratorTag, AllocTagAlt tag)
    {
        uint count = (uint)((byte*)_Last - (byte*)_First);
        memmove((void*)_Dest, (void*)_First, count);
        return (Value**)((byte*)_Dest + count);
    }

    internal unsafe static Value** CopyValueRangeUnchecked(Value** _First, Value** _Last, Value** _Dest)
    {
        uint count = (uint)((byte*)_Last - (byte*)_First);
        memmove((void*)_Dest, (void*)_First, count);
        return (Value**)((byte*)_Dest + count);
    }

    /// <summary>
    /// Walks [_First1, _Last1) and the same number of bytes from _First2. It returns false at the
    /// first differing byte and true when every byte matches; an empty range gives true. _Pred is
    /// not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsLexicographicallyLess(byte* _First1, byte* _Last1, byte* _First2, ComparePredicate* _Pred)
    {
        byte* left = _First1;
        byte* right = _First2;
        while (left != _Last1)
        {
            if (*left != *right)
            {
                return false;
            }
            left++;
            right++;
        }
        return true;
    }

    /// <summary>
    /// Same byte-by-byte walk as IsLexicographicallyLess; neither predicate nor tag is read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsLexicographicallyLessUnchecked(byte* _First1, byte* _Last1, byte* _First2, ComparePredicate* predicate, AllocTagAlt tag)
    {
        byte* left = _First1;
        byte* right = _First2;
        while (left != _Last1)
        {
            if (*left != *right)
            {
                return false;
            }
            left++;
            right++;
        }
        return true;
    }

    /// <summary>
    /// Builds the managed description from three native reads. The variable type from fum and the
    /// OPC UA type from fuk are each converted to their managed enums, and the size comes from gdb.
    /// They are passed to the constructor in the order type, size, data type.
    /// </summary>
    internal unsafe static Fenvaza.DeviceModelServices.Managed.VariableDataType CreateManagedVariableDataType(VariableDataType* variableDataType)
    {
        Fenvaza.DeviceModelServices.Managed.EDDVariableType variableType = ToManagedDataType(fum(variableDataType));
        Fenvaza.DeviceModelServices.Managed.OPCUADataType dataType = ToManagedOpcUaDataType(fuk(variableDataType));
        int size = gdb(variableDataType);
        return new Fenvaza.DeviceModelServices.Managed.VariableDataType(variableType, size, dataType);
    }

    /// <summary>
    /// Appends a copy of *_Val to the list, growing it through doy when full, and advances the
    /// finish pointer by one 44-byte element.
    /// </summary>
    internal unsafe static void InsertWriteSpecifier(WriteSpecifierList* list, WriteSpecifier* _Val)
    {
        WriteSpecifier* last = *(WriteSpecifier**)((byte*)list + 4);
        // Checks whether _Val points into the used part [start, finish) of this list's own
        // storage.
        if (_Val < last && *(WriteSpecifier**)list <= _Val)
        {
            // The value lives inside the list, so its index is kept across a reallocation.
            int index = (int)(((byte*)_Val - (byte*)*(WriteSpecifier**)list) / 44);
            // finish equal to capacity end means no free slot remains, so doy is asked for room
            // for one more element.
            if (last == *(WriteSpecifier**)((byte*)list + 8))
            {
                doy(list, 1u);
            }
            // Both target and source are read again after doy, because the list's pointers may
            // have changed. The source is found again by its index.
            WriteSpecifier* target = *(WriteSpecifier**)((byte*)list + 4);
            WriteSpecifier* source = (WriteSpecifier*)((byte*)*(WriteSpecifier**)list + index * 44);
            bool constructed = false;
            try
            {
                if (target != null)
                {
                    gdd(target, source);
                }
                constructed = true;
            }
            finally
            {
                // When gdd throws, delete is called on the target slot before the exception leaves
                // the method, and the finish pointer is not advanced.
                if (!constructed)
                {
                    delete(target, target);
                }
            }
            *(int*)((byte*)list + 4) += 44;
            return;
        }
        // _Val lies outside the list, so the pointer stays usable and it is copied directly after
        // any growth.
        if (last == *(WriteSpecifier**)((byte*)list + 8))
        {
            doy(list, 1u);
        }
        WriteSpecifier* slot = *(WriteSpecifier**)((byte*)list + 4);
        bool copied = false;
        try
        {
            if (slot != null)
            {
                gdd(slot, _Val);
            }
            copied = true;
        }
        finally
        {
            if (!copied)
            {
                delete(slot, slot);
            }
        }
        *(int*)((byte*)list + 4) += 44;
    }

    /// <summary>
    /// Empties the list by nulling start, finish and capacity end. The sizing helpers below then
    /// compute 0 used elements and 0 capacity.
    /// </summary>
    internal unsafe static WriteSpecifierList* ZeroInitializeWriteSpecifierList(WriteSpecifierList* list)
    {
        *(int*)list = 0;
        *(int*)((byte*)list + 4) = 0;
        *(int*)((byte*)list + 8) = 0;
        return list;
    }

    /// <summary>
    /// Offsets 8, 4 and 0 hold the capacity-end, finish and start pointers. The Alt getters below
    /// return the same addresses.
    /// </summary>
    internal unsafe static WriteSpecifier** GetCapacityEndPointer(WriteSpecifierVectorBase* vector)
    {
        return (WriteSpecifier**)((ulong)vector + 8uL);
    }

    internal unsafe static WriteSpecifier** GetFinishPointer(WriteSpecifierVectorBase* vector)
    {
        return (WriteSpecifier**)((ulong)vector + 4uL);
    }

    internal unsafe static WriteSpecifier** GetStartPointer(WriteSpecifierVectorBase* vector)
    {
        return (WriteSpecifier**)vector;
    }

    /// <summary>
    /// The vector's own address is reused as its allocator view; the other Cast methods likewise
    /// only reinterpret the address.
    /// </summary>
    internal unsafe static WriteSpecifierAllocator* CastToAllocatorView(WriteSpecifierVectorBase* vector)
    {
        return (WriteSpecifierAllocator*)vector;
    }

    internal unsafe static WriteSpecifierVectorBase* ZeroInitializeWriteSpecifierVector(WriteSpecifierVectorBase* vector)
    {
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        return vector;
    }

    /// <summary>
    /// Has an empty body; nothing is destroyed or freed.
    /// </summary>
    internal unsafe static void ReleaseWriteSpecifierPair(WriteSpecifierList* list, WriteSpecifier* first, WriteSpecifier* last)
    {
    }

    /// <summary>
    /// Returns true only for a pointer inside [start, finish), the same test InsertWriteSpecifier
    /// uses to spot self-insertion.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsWithinSpecifierBounds(WriteSpecifierList* list, WriteSpecifier* _Ptr)
    {
        return _Ptr < *(WriteSpecifier**)((byte*)list + 4) && *(WriteSpecifier**)list <= _Ptr;
    }

    internal unsafe static WriteSpecifierAllocator* CastHolderToAllocatorView(WriteSpecifierHolder* holder)
    {
        return (WriteSpecifierAllocator*)holder;
    }

    internal unsafe static WriteSpecifier** GetFinishPointerAlt(WriteSpecifierVectorBase* vector)
    {
        return (WriteSpecifier**)((ulong)vector + 4uL);
    }

    internal unsafe static WriteSpecifier** GetStartPointerAlt(WriteSpecifierVectorBase* vector)
    {
        return (WriteSpecifier**)vector;
    }

    internal unsafe static WriteSpecifierIteratorBase* CastVectorToIteratorBase(WriteSpecifierVectorBase* vector)
    {
        return (WriteSpecifierIteratorBase*)vector;
    }

    /// <summary>
    /// Grows capacity by half its current size, but returns at least _Count. For example, capacity
    /// 10 gives 15; asking for 11 yields 15, and asking for 20 yields 20.
    /// </summary>
    internal unsafe static uint ComputeGrowthCapacity(WriteSpecifierList* list, uint _Count)
    {
        uint capacity = (uint)((*(int*)((byte*)list + 8) - *(int*)list) / 44);
        // The halving rounds down, so capacity 1 has half 0 and would grow to 1 before the minimum
        // against _Count is applied.
        uint half = capacity >> 1;
        uint newCapacity;
        // Checks whether capacity plus half would exceed the same element limit GetMaxElementCount
        // returns. In that case 0 is chosen and the result falls back to _Count.
        if (97612893u - half < capacity)
        {
            newCapacity = 0u;
        }
        else
        {
            newCapacity = half + capacity;
        }
        return (newCapacity >= _Count) ? newCapacity : _Count;
    }

    /// <summary>
    /// Returns the fixed element limit that ComputeGrowthCapacity and the allocator size getters
    /// also use.
    /// </summary>
    internal unsafe static uint GetMaxElementCount(WriteSpecifierList* list)
    {
        return 97612893u;
    }

    /// <summary>
    /// Counts used elements as (finish - start) / 44. For example, 132 bytes gives 3.
    /// </summary>
    internal unsafe static uint GetUsedCount(WriteSpecifierList* list)
    {
        return (uint)((*(int*)((byte*)list + 4) - *(int*)list) / 44);
    }

    internal unsafe static uint GetRemainingCapacity(WriteSpecifierList* list)
    {
        // Counts free slots as (capacity end - finish) / 44.
        return (uint)((*(int*)((byte*)list + 8) - *(int*)((byte*)list + 4)) / 44);
    }

    internal unsafe static WriteSpecifierIteratorBase* CastHolderToIteratorBase(WriteSpecifierHolder* holder)
    {
        return (WriteSpecifierIteratorBase*)holder;
    }

    internal unsafe static uint GetMaxSizeUnbounded(WriteSpecifierAllocator* allocator, NilTag tag)
    {
        return 97612893u;
    }

    /// <summary>
    /// Frees a block of _Count 44-byte elements. _Count must match the count the block was
    /// allocated with.
    /// </summary>
    internal unsafe static void DeallocateSpecifiers(WriteSpecifierAllocator* allocator, WriteSpecifier* _Ptr, uint _Count)
    {
        FreeAligned(_Ptr, _Count, 44u);
    }

    /// <summary>
    /// Requests _Count elements of 44 bytes each from AllocateAligned, passing true as its third
    /// argument. AllocateSpecifierBlock does the same through a handle.
    /// </summary>
    internal unsafe static WriteSpecifier* AllocateSpecifiers(WriteSpecifierAllocator* allocator, uint _Count)
    {
        return (WriteSpecifier*)AllocateAligned(_Count, 44u, true);
    }

    internal unsafe static WriteSpecifier** GetCapacityEndPointerAlt(WriteSpecifierVectorBase* vector)
    {
        return (WriteSpecifier**)((ulong)vector + 8uL);
    }

    internal unsafe static WriteSpecifierIteratorBase* CastVectorToIteratorView(WriteSpecifierVectorBase* vector)
    {
        return (WriteSpecifierIteratorBase*)vector;
    }

    internal unsafe static WriteSpecifierAllocator* CastVectorToAllocatorView(WriteSpecifierVectorBase* vector)
    {
        return (WriteSpecifierAllocator*)vector;
    }

    internal unsafe static void ReleaseVectorBase(WriteSpecifierVectorBase* vector)
    {
    }

    /// <summary>
    /// Runs gdc on each element in [_First, _Last), stepping 44 bytes at a time, without freeing
    /// the storage. The range must span a whole number of elements or the loop never meets _Last.
    /// </summary>
    internal unsafe static void DestroySpecifierRange(WriteSpecifierList* list, WriteSpecifier* _First, WriteSpecifier* _Last)
    {
        WriteSpecifier* ptr = _Last;
        for (WriteSpecifier* current = _First; current != ptr; current = (WriteSpecifier*)((ulong)current + 44uL))
        {
            gdc(current);
        }
    }

    /// <summary>
    /// Counts total slots as (capacity end - start) / 44, the same value ComputeGrowthCapacity
    /// starts from.
    /// </summary>
    internal unsafe static uint GetTotalCapacity(WriteSpecifierList* list)
    {
        return (uint)((*(int*)((byte*)list + 8) - *(int*)list) / 44);
    }

    internal unsafe static WriteSpecifierIteratorBase* CastHolderToIteratorView(WriteSpecifierHolder* holder)
    {
        return (WriteSpecifierIteratorBase*)holder;
    }

    internal unsafe static WriteSpecifierAllocator* CastHolderToAllocatorViewAlt(WriteSpecifierHolder* holder)
    {
        return (WriteSpecifierAllocator*)holder;
    }

    internal unsafe static uint GetMaxAllocatorSize(WriteSpecifierAllocatorHandle* _Al)
    {
        return 97612893u;
    }

    internal unsafe static WriteSpecifier* AllocateSpecifierBlock(WriteSpecifierAllocatorHandle* allocator, uint _Count)
    {
        return (WriteSpecifier*)AllocateAligned(_Count, 44u, true);
    }

    internal unsafe static void DeallocateSpecifierBlock(WriteSpecifierAllocatorHandle* allocator, WriteSpecifier* _Ptr, uint _Count)
    {
        FreeAligned(_Ptr, _Count, 44u);
    }

    internal unsafe static uint GetMaxAllocatorSizeAlt(WriteSpecifierAllocatorHandle* allocator)
    {
        return 97612893u;
    }

    internal unsafe static WriteSpecifier* PassThroughSpecifier(WriteSpecifier* _Val)
    {
        return _Val;
    }

    internal unsafe static WriteSpecifier* PassThroughSpecifierPointer(WriteSpecifier* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Copy-constructs *_Val into the slot _Ptr through gdd; a null _Ptr makes the call a no-op.
    /// The Checked and WithAllocator variants share this body.
    /// </summary>
    internal unsafe static void ConstructSpecifierAt(WriteSpecifierAllocator* allocator, WriteSpecifier* _Ptr, WriteSpecifier* _Val)
    {
        WriteSpecifier* ptr = _Ptr;
        bool constructed = false;
        try
        {
            // The flag is set before the early return, so the finally block does not treat a null
            // slot as a failed copy.
            if (_Ptr == null)
            {
                constructed = true;
                return;
            }
            gdd(_Ptr, _Val);
            constructed = true;
        }
        finally
        {
            // Reached with the flag still false only when gdd threw. delete is then called on the
            // slot before the exception propagates.
            if (!constructed)
            {
                delete(ptr, _Ptr);
            }
        }
    }

    internal unsafe static void ConstructSpecifierAtChecked(WriteSpecifierAllocator* allocator, WriteSpecifier* _Ptr, WriteSpecifier* _Val)
    {
        WriteSpecifier* ptr = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr == null)
            {
                constructed = true;
                return;
            }
            gdd(_Ptr, _Val);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(ptr, _Ptr);
            }
        }
    }

    internal unsafe static WriteSpecifierHolder* ZeroInitializeHolder(WriteSpecifierHolder* holder, _Zero_then_variadic_args_t tag)
    {
        *(int*)holder = 0;
        *(int*)((byte*)holder + 4) = 0;
        *(int*)((byte*)holder + 8) = 0;
        return holder;
    }

    /// <summary>
    /// Hands the range move to dqh, passing the list's own address reinterpreted as its allocator
    /// view.
    /// </summary>
    internal unsafe static WriteSpecifier* MoveSpecifierRange(WriteSpecifierList* list, WriteSpecifier* _First, WriteSpecifier* _Last, WriteSpecifier* _Ptr)
    {
        return dqh(_First, _Last, _Ptr, (WriteSpecifierAllocator*)list);
    }

    /// <summary>
    /// Same 44-byte gdc walk as DestroySpecifierRange; the allocator is not read.
    /// </summary>
    internal unsafe static void DestroySpecifierRangeAlt(WriteSpecifier* _First, WriteSpecifier* _Last, WriteSpecifierAllocator* _Al)
    {
        WriteSpecifier* ptr = _Last;
        for (WriteSpecifier* current = _First; current != ptr; current = (WriteSpecifier*)((ulong)current + 44uL))
        {
            gdc(current);
        }
    }

    internal unsafe static WriteSpecifierIteratorBase* ZeroInitializeIteratorBase(WriteSpecifierIteratorBase* iterator)
    {
        *(int*)iterator = 0;
        *(int*)((byte*)iterator + 4) = 0;
        *(int*)((byte*)iterator + 8) = 0;
        return iterator;
    }

    internal unsafe static WriteSpecifierAllocator* PassThroughAllocatorView(WriteSpecifierAllocator* allocator)
    {
        return allocator;
    }

    internal unsafe static WriteSpecifierAllocatorHandle* PassThroughAllocatorHandle(WriteSpecifierAllocatorHandle* allocator)
    {
        return allocator;
    }

    internal unsafe static WriteSpecifier* PassThroughSpecifierArg(WriteSpecifier* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void ConstructSpecifierWithAllocator(WriteSpecifierAllocatorHandle* _Al, WriteSpecifier* _Ptr, WriteSpecifier* _Val)
    {
        WriteSpecifier* ptr = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr == null)
            {
                constructed = true;
                return;
            }
            gdd(_Ptr, _Val);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(ptr, _Ptr);
            }
        }
    }

    internal unsafe static WriteSpecifier* PassThroughSpecifierRef(WriteSpecifier* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void ConstructSpecifierWithAllocatorChecked(WriteSpecifierAllocatorHandle* _Al, WriteSpecifier* _Ptr, WriteSpecifier* _Val)
    {
        WriteSpecifier* ptr = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr == null)
            {
                constructed = true;
                return;
            }
            gdd(_Ptr, _Val);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// Same 44-byte gdc walk again; neither the allocator nor the tag is read.
    /// </summary>
    internal unsafe static void DestroySpecifierRangeUnchecked(WriteSpecifier* _First, WriteSpecifier* _Last, WriteSpecifierAllocator* _Al, AllocTag tag)
    {
        WriteSpecifier* ptr = _Last;
        for (WriteSpecifier* current = _First; current != ptr; current = (WriteSpecifier*)((ulong)current + 44uL))
        {
            gdc(current);
        }
    }
}
