/*
 * Converts values between the managed Fenvaza.DeviceModelServices.Managed types and their native
 * counterparts, and works on native vector, iterator and string memory through fixed byte offsets.
 * Native vectors are read as three consecutive 32-bit pointers: first at offset 0, last at 4 and
 * end of capacity at 8. Counts are byte distances divided by the element size, which is 52 for
 * DownloadItem, 100 for EddFile and 28 for the record vector. Iterators hold a single 32-bit
 * pointer that is compared, dereferenced and advanced by that element size. Elements are built
 * with constructDownloadItemCopy or copyConstructDownloadItem, destroyed with DestroyDownloadItem,
 * and stored in memory from AllocateAligned and FreeAligned. The enum converters map named members
 * one by one, and for any other value they either throw or cast by number.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class NativeInterop
{
	/// <summary>
	/// Maps the three named keys explicitly. Any other value falls to the default branch and is
	/// cast by its numeric value, so a key that exists in only one enum crosses over as a number
	/// instead of throwing.
	/// </summary>
	internal static Fenvaza.DeviceModelServices.DeviceModelServicesConfiguration.ExtraInformationKey ConvertExtraInformationKey(Fenvaza.DeviceModelServices.Managed.DeviceModelServicesConfiguration.ExtraInformationKey managedExtraInformationKey)
	{
		Fenvaza.DeviceModelServices.DeviceModelServicesConfiguration.ExtraInformationKey result;
		switch (managedExtraInformationKey)
		{
		case Fenvaza.DeviceModelServices.Managed.DeviceModelServicesConfiguration.ExtraInformationKey.Profibus_Ident_Number:
			result = Fenvaza.DeviceModelServices.DeviceModelServicesConfiguration.ExtraInformationKey.Profibus_Ident_Number;
			break;
		case Fenvaza.DeviceModelServices.Managed.DeviceModelServicesConfiguration.ExtraInformationKey.Profinet_VendorID:
			result = Fenvaza.DeviceModelServices.DeviceModelServicesConfiguration.ExtraInformationKey.Profinet_VendorID;
			break;
		case Fenvaza.DeviceModelServices.Managed.DeviceModelServicesConfiguration.ExtraInformationKey.Profinet_DeviceID:
			result = Fenvaza.DeviceModelServices.DeviceModelServicesConfiguration.ExtraInformationKey.Profinet_DeviceID;
			break;
		default:
			// There is no validation here, so an out-of-range managed value becomes an equally
			// out-of-range native value.
			result = (Fenvaza.DeviceModelServices.DeviceModelServicesConfiguration.ExtraInformationKey)managedExtraInformationKey;
			break;
		}
		return result;
	}

	/// <summary>
	/// Element count comes from the first pointer (offset 0) and the last pointer (offset 4). For
	/// first 0x2000 and last 0x2054, the 84-byte gap gives 84 / 28 = 3 records. An empty vector has
	/// first equal to last and yields 0.
	/// </summary>
	internal static unsafe uint GetRecordCount(std.RecordVector28* vector)
	{
		return (uint)((*(int*)((nint)vector + 4) - *(int*)vector) / 28);
	}

	/// <summary>
	/// The span stores its begin pointer at offset 0 and its end pointer at offset 4. This returns
	/// the address of the end slot, not the end pointer itself, so callers can read or overwrite
	/// it.
	/// </summary>
	internal static unsafe Fenvaza.DeviceModelServices.Isa100BlockInstance** GetEndBlockInstancePointer(std.BlockInstanceSpan* span)
	{
		return (Fenvaza.DeviceModelServices.Isa100BlockInstance**)((nint)span + 4);
	}

	/// <summary>
	/// Returns the address of the begin slot, which is the span's own address because begin sits at
	/// offset 0.
	/// </summary>
	internal static unsafe Fenvaza.DeviceModelServices.Isa100BlockInstance** GetBeginBlockInstancePointer(std.BlockInstanceSpan* span)
	{
		return (Fenvaza.DeviceModelServices.Isa100BlockInstance**)span;
	}

	/// <summary>
	/// Measures a zero-terminated UTF-16 string and forwards to the length-taking AssignWideString
	/// overload. An empty string short-circuits to length 0. Otherwise the scan starts one char
	/// past the first and stops at the terminator, so for "ab" the pointer ends 4 bytes past the
	/// start and 4 / 2 = 2 chars are assigned, with the terminator excluded.
	/// </summary>
	internal static unsafe std.ContainerState* AssignWideString(std.ContainerState* state, char* _Ptr)
	{
		char* ptr;
		uint length;
		// _Ptr is read here before any null test, so a null argument is not accepted.
		if (*(ushort*)_Ptr == 0)
		{
			length = 0U;
		}
		else
		{
			ptr = _Ptr;
			do
			{
				ptr++;
			}
			while (*(short*)ptr != 0);
			// Halving the byte distance gives chars. The int casts keep only the low 32 bits of
			// both addresses, in line with the 32-bit pointer layout used throughout this file.
			length = (uint)(((int)ptr - (int)_Ptr) / 2);
		}
		return AssignWideString(state, _Ptr, length);
	}

	/// <summary>
	/// Pointer reinterpretation only: the span's address is used as a container base with no offset
	/// and no fields read.
	/// </summary>
	internal static unsafe std.ContainerBase* CastToContainerBase(std.BlockInstanceSpan* span)
	{
		return (std.ContainerBase*)span;
	}

	/// <summary>
	/// Reports whether _Ptr points inside the characters the string state currently holds, that is,
	/// in [data, data + length). The capacity word at offset 20 chooses the storage: 8 or more
	/// means the characters live in a separate buffer whose pointer sits at offset 0, and below 8
	/// they sit inline at the state's own address. The length at offset 16 counts chars, hence the
	/// * 2. Example: data at 0x1000 with length 3 accepts 0x1000 through 0x1005 and rejects 0x1006.
	/// A null _Ptr returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsPointerInWideStringBuffer(std.ContainerState* state, char* _Ptr)
	{
		if (_Ptr != null)
		{
			char* ptr;
			char* ptr2;
			uint check = (uint)(*(int*)((nint)state + 20));
			if (8U <= check)
			{
				ptr2 = *(char**)state;
			}
			else
			{
				ptr2 = (char*)state;
			}
			// This is the lower-bound check. The data pointer is recomputed below with the same
			// capacity test rather than reused.
			if ((nuint)(nint)_Ptr >= (nuint)(nint)ptr2)
			{
				if (8U <= check)
				{
					ptr = *(char**)state;
				}
				else
				{
					ptr = (char*)state;
				}
				if ((nuint)(*(int*)((nint)state + 16) * 2 + (nint)ptr) > (nuint)(nint)_Ptr)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Reinterprets the handle's address as a container base without reading any field.
	/// </summary>
	internal static unsafe std.ContainerBase* CastToContainerHandle(std.ContainerHandle* handle)
	{
		return (std.ContainerBase*)handle;
	}

	/// <summary>
	/// Identity accessor that returns its argument unchanged, as does ReturnAllocatorRef below.
	/// </summary>
	internal static unsafe std.AllocatorRef* GetAllocatorRef(std.AllocatorRef* allocator)
	{
		return allocator;
	}

	internal static unsafe std.AllocatorRefView* ReturnAllocatorRef(std.AllocatorRefView* allocator)
	{
		return allocator;
	}

	[SpecialName]
	internal static unsafe std.ContainerProxyA* AssignFromProxyA(std.ContainerProxyA* target, std.ContainerProxyA* source)
	{
		return target;
	}

	[SpecialName]
	internal static unsafe std.ContainerProxyB* AssignFromProxyB(std.ContainerProxyB* target, std.ContainerProxyB* source)
	{
		return target;
	}

	[SpecialName]
	internal static unsafe std.ContainerProxyC* AssignFromProxyC(std.ContainerProxyC* target, std.ContainerProxyC* source)
	{
		return target;
	}

	[SpecialName]
	internal static unsafe std.ContainerProxyD* AssignFromProxyD(std.ContainerProxyD* target, std.ContainerProxyD* source)
	{
		return target;
	}

	/// <summary>
	/// This two-pointer overload has an empty body, so calls to it have no effect.
	/// </summary>
	internal static unsafe void delete(void* pointer, void* place)
	{
	}

	/// <summary>
	/// Builds the managed DownloadItem from the native item's type, parameter label and value. The
	/// type goes through ToManagedDownloadItemType, so an unknown native type throws
	/// ArgumentException before any managed object is created.
	/// </summary>
	internal static unsafe Fenvaza.DeviceModelServices.Managed.DownloadItem ConvertDownloadItem(Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* downloadItem)
	{
		return new Fenvaza.DeviceModelServices.Managed.DownloadItem(ToManagedDownloadItemType(getDownloadItemType(downloadItem)), getManagedString(getDownloadItemParameterLabel(downloadItem)), getManagedString(getDownloadItemValue(downloadItem)));
	}

	/// <summary>
	/// Iterators compare by the 32-bit element address they hold at offset 0. Two iterators over
	/// different vectors are equal only if those addresses coincide.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DownloadItemIteratorNotEquals(std.DownloadItemIterator* iterator, std.DownloadItemIterator* _Right)
	{
		return *(int*)iterator != *(int*)_Right;
	}

	/// <summary>
	/// Dereferences the iterator, since its stored pointer is the current element.
	/// </summary>
	internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* GetIteratorTarget(std.DownloadItemIterator* iterator)
	{
		return *(Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem**)iterator;
	}

	/// <summary>
	/// Sets the stored address to zero, giving an iterator that points at no element.
	/// </summary>
	internal static unsafe std.DownloadItemIterator* ResetIterator(std.DownloadItemIterator* iterator)
	{
		*(int*)iterator = 0;
		return iterator;
	}

	/// <summary>
	/// Appends a copy of *_Val at last, growing storage first when last has reached end of
	/// capacity. Growing may move the elements, so when _Val points into this same vector its index
	/// is saved first and the source is rebuilt from the new first pointer afterwards. Copying from
	/// the old address could otherwise read memory that was released. The new element is
	/// copy-constructed in place, and then last moves forward by one 52-byte element.
	/// </summary>
	internal static unsafe void PushBackDownloadItem(std.DownloadItemVector* vector, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Val)
	{
		int last = *(int*)((nint)vector + 4);
		bool isInside;
		// "Inside" means first <= _Val < last, the same test as IsInVectorRange. last is read once
		// into a local before any growth.
		if ((nuint)(nint)_Val < (nuint)(uint)last && !((uint)(*(int*)vector) > (nuint)(nint)_Val))
		{
			isInside = true;
		}
		else
		{
			isInside = false;
		}
		if (isInside)
		{
			Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* first = *(Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem**)vector;
			// Example: first 0x3000 and _Val 0x3068 give a 104-byte offset and index 2. The index
			// stays valid after reallocation, while the raw address may not.
			nint index = ((nint)_Val - (nint)first) / 52;
			// A full vector, where last equals end at offset 8, must grow before the new slot at
			// last can be written.
			if (last == *(int*)((nint)vector + 8))
			{
				growDownloadItemVector(vector, 1U);
			}
			// Re-read after the possible growth, because the current last pointer may differ from
			// the saved local.
			Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* slot = *(Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem**)((nint)vector + 4);
			// The source is rebuilt from the possibly new first pointer plus the saved index.
			Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* source = (Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem*)(index * 52 + *(int*)vector);
			Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* placement = slot;
			bool constructed = false;
			// constructed is set only after the copy returns, so a copy that throws sends the
			// finally block to the placement delete overload.
			try
			{
				if (slot != null)
				{
					constructDownloadItemCopy(slot, source);
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					delete(placement, slot);
				}
			}
			*(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) + 52;
		}
		else
		{
			// _Val lies outside the vector, so it stays valid across growth and is copied
			// directly.
			if (last == *(int*)((nint)vector + 8))
			{
				growDownloadItemVector(vector, 1U);
			}
			Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* slot = *(Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem**)((nint)vector + 4);
			Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* placement = slot;
			bool constructed = false;
			try
			{
				if (slot != null)
				{
					constructDownloadItemCopy(slot, _Val);
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					delete(placement, slot);
				}
			}
			*(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) + 52;
		}
	}

	/// <summary>
	/// Size is (last - first) / 52; for example, a 156-byte gap holds 3 items.
	/// </summary>
	internal static unsafe uint GetDownloadItemCount(std.DownloadItemVector* vector)
	{
		return (uint)((*(int*)((nint)vector + 4) - *(int*)vector) / 52);
	}

	/// <summary>
	/// Builds an end iterator from the last pointer at offset 4. A loop stops when its advanced
	/// iterator equals this one.
	/// </summary>
	internal static unsafe std.DownloadItemIterator* GetVectorLastIterator(std.DownloadItemVector* vector, std.DownloadItemIterator* iterator)
	{
		*(int*)iterator = *(int*)((nint)vector + 4);
		return iterator;
	}

	/// <summary>
	/// Builds a begin iterator from the first pointer at offset 0. For an empty vector, begin
	/// equals end, so loops guarded by DownloadItemIteratorNotEquals run zero times.
	/// </summary>
	internal static unsafe std.DownloadItemIterator* GetVectorFirstIterator(std.DownloadItemVector* vector, std.DownloadItemIterator* iterator)
	{
		*(int*)iterator = *(int*)vector;
		return iterator;
	}

	/// <summary>
	/// Zeroes first, last and end, leaving an empty vector with no storage. Nothing that the slots
	/// previously pointed to is destroyed or freed by this method.
	/// </summary>
	internal static unsafe std.DownloadItemVector* ResetDownloadItemVector(std.DownloadItemVector* vector)
	{
		*(int*)vector = 0;
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
		return vector;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DownloadItemIteratorEquals(std.DownloadItemIterator* iterator, std.DownloadItemIterator* _Right)
	{
		return *(int*)iterator == *(int*)_Right;
	}

	/// <summary>
	/// Steps one element forward by adding the 52-byte DownloadItem size to the stored address.
	/// There is no bounds check, so stepping past end goes undetected.
	/// </summary>
	internal static unsafe std.DownloadItemIterator* AdvanceIterator(std.DownloadItemIterator* iterator)
	{
		*(int*)iterator = *(int*)iterator + 52;
		return iterator;
	}

	/// <summary>
	/// Stores _Parg as the iterator's position; the owning-vector argument is not read.
	/// </summary>
	internal static unsafe std.DownloadItemIterator* InitIteratorAt(std.DownloadItemIterator* iterator, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Parg, std._Container_base0* _Pvector)
	{
		*(Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem**)iterator = _Parg;
		return iterator;
	}

	/// <summary>
	/// Returns the address of the end-of-capacity slot at offset 8. The neighbouring accessors
	/// return the last slot at offset 4 and the first slot at offset 0, so callers can update the
	/// pointers in place.
	/// </summary>
	internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem** GetVectorEndSlot(std.DownloadItemVectorProxy* proxy)
	{
		return (Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem**)((nint)proxy + 8);
	}

	internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem** GetVectorLastSlot(std.DownloadItemVectorProxy* proxy)
	{
		return (Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem**)((nint)proxy + 4);
	}

	internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem** GetLastSlotAccess(std.DownloadItemVectorProxy* proxy)
	{
		return (Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem**)((nint)proxy + 4);
	}

	internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem** GetFirstSlot(std.DownloadItemVectorProxy* proxy)
	{
		return (Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem**)proxy;
	}

	internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem** GetFirstSlotAccess(std.DownloadItemVectorProxy* proxy)
	{
		return (Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem**)proxy;
	}

	/// <summary>
	/// Reinterprets the proxy's address as the core view. The allocator views below use the same
	/// address as the pointer triple.
	/// </summary>
	internal static unsafe std.DownloadItemVectorCore* CastToVectorCore(std.DownloadItemVectorProxy* proxy)
	{
		return (std.DownloadItemVectorCore*)proxy;
	}

	internal static unsafe std.DownloadItemAllocator* CastToDownloadItemAllocator(std.DownloadItemVectorProxy* proxy)
	{
		return (std.DownloadItemAllocator*)proxy;
	}

	/// <summary>
	/// Clears the three pointer slots to an empty state without freeing anything.
	/// </summary>
	internal static unsafe std.DownloadItemVectorProxy* ClearVectorState(std.DownloadItemVectorProxy* proxy)
	{
		*(int*)proxy = 0;
		*(int*)((nint)proxy + 4) = 0;
		*(int*)((nint)proxy + 8) = 0;
		return proxy;
	}

	internal static unsafe void EmptyRangeHook(std.DownloadItemVector* vector, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* first, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* last)
	{
	}

	/// <summary>
	/// True only for first &lt;= _Ptr &lt; last. The last element counts as inside, but the last
	/// pointer itself and unused capacity do not. With first 0x3000 and last 0x309C (three items),
	/// 0x3068 is inside and 0x309C is not.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsInVectorRange(std.DownloadItemVector* vector, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Ptr)
	{
		int inside;
		if (!((nuint)(nint)_Ptr >= (uint)(*(int*)((nint)vector + 4))) && !((uint)(*(int*)vector) > (nuint)(nint)_Ptr))
		{
			inside = 1;
		}
		else
		{
			inside = 0;
		}
		return (byte)inside != 0;
	}

	internal static unsafe std.DownloadItemVectorCore* CastToVectorCoreFromHolder(std.DownloadItemVectorHolder* holder)
	{
		return (std.DownloadItemVectorCore*)holder;
	}

	internal static unsafe std.DownloadItemAllocator* CastToDownloadItemAllocatorFromHolder(std.DownloadItemVectorHolder* holder)
	{
		return (std.DownloadItemAllocator*)holder;
	}

	internal static unsafe void NoOpIteratorAssign(std.DownloadItemIterator* iterator, std.DownloadItemIterator* other)
	{
	}

	internal static unsafe std.DownloadItemVectorCore* CastToVectorCoreView(std.DownloadItemVectorProxy* proxy)
	{
		return (std.DownloadItemVectorCore*)proxy;
	}

	/// <summary>
	/// Proposes a new capacity: the current capacity plus half of it, but never below the requested
	/// _Count. Example: capacity 10 gives 10 + 5 = 15, so a request for 20 returns 20 and a request
	/// for 12 returns 15. If adding the half would pass the 82595524 cap, the geometric value
	/// becomes 0 and the result falls back to _Count.
	/// </summary>
	internal static unsafe uint CalculateGrowCapacity(std.DownloadItemVector* vector, uint _Count)
	{
		uint val;
		uint val2;
		// Despite its name, size holds the capacity in items, measured from first to end at offset
		// 8.
		uint size = (uint)((*(int*)((nint)vector + 8) - *(int*)vector) / 52);
		uint max = size / 2U;
		// The check is written as cap - half < size so that size + half is never computed when it
		// would exceed the cap.
		if (82595524U - max < size)
		{
			val2 = 0U;
		}
		else
		{
			val2 = max + size;
		}
		val = val2;
		uint val3;
		if (val >= _Count)
		{
			val3 = val;
		}
		else
		{
			val3 = _Count;
		}
		val = val3;
		return val;
	}

	/// <summary>
	/// A fixed maximum element count, the same constant used by the allocator limits below and by
	/// CalculateGrowCapacity. The vector argument is not read.
	/// </summary>
	internal static unsafe uint GetMaxDownloadItemCount(std.DownloadItemVector* vector)
	{
		return 82595524U;
	}

	/// <summary>
	/// Unused capacity in items, computed as (end - last) / 52. Zero means the next push must grow.
	/// </summary>
	internal static unsafe uint GetFreeDownloadItemCount(std.DownloadItemVector* vector)
	{
		return (uint)((*(int*)((nint)vector + 8) - *(int*)((nint)vector + 4)) / 52);
	}

	internal static unsafe std.DownloadItemVectorCore* CastToVectorCoreHolder(std.DownloadItemVectorHolder* holder)
	{
		return (std.DownloadItemVectorCore*)holder;
	}

	/// <summary>
	/// Returns the same fixed cap as GetMaxDownloadItemCount; the allocator and tag are not read.
	/// </summary>
	internal static unsafe uint GetMaxAllocationSize(std.DownloadItemAllocator* allocator, std.NilTag tag)
	{
		return 82595524U;
	}

	/// <summary>
	/// Hands the block to FreeAligned with the count and the 52-byte element size. Only storage is
	/// released; no element destructor runs here.
	/// </summary>
	internal static unsafe void DeallocateDownloadItems(std.DownloadItemAllocator* allocator, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Ptr, uint _Count)
	{
		FreeAligned(_Ptr, _Count, 52U);
	}

	/// <summary>
	/// Requests _Count elements of 52 bytes from AllocateAligned. The memory holds no constructed
	/// items until one of the construct helpers copies into it.
	/// </summary>
	internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* AllocateDownloadItems(std.DownloadItemAllocator* allocator, uint _Count)
	{
		return (Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem*)AllocateAligned(_Count, 52U, true);
	}

	internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem** GetEndSlotAccess(std.DownloadItemVectorProxy* proxy)
	{
		return (Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem**)((nint)proxy + 8);
	}

	internal static unsafe std.DownloadItemAllocator* CastToAllocatorView(std.DownloadItemVectorProxy* proxy)
	{
		return (std.DownloadItemAllocator*)proxy;
	}

	internal static unsafe void NoOpVectorCleanup(std.DownloadItemVectorProxy* proxy)
	{
	}

	/// <summary>
	/// Destroys each item in [_First, _Last) in order, stepping 52 bytes at a time, and does
	/// nothing for an empty range. The two pointers must be a whole number of 52-byte steps apart,
	/// or the loop never reaches _Last.
	/// </summary>
	internal static unsafe void DestroyDownloadItemRange(std.DownloadItemVector* vector, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _First, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Last)
	{
		Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* item = _First;
		if (_First != _Last)
		{
			do
			{
				DestroyDownloadItem(item);
				item = (Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem*)((nint)item + 52);
			}
			while (item != _Last);
		}
	}

	/// <summary>
	/// Capacity in items, computed as (end - first) / 52.
	/// </summary>
	internal static unsafe uint GetDownloadItemCapacity(std.DownloadItemVector* vector)
	{
		return (uint)((*(int*)((nint)vector + 8) - *(int*)vector) / 52);
	}

	internal static unsafe std.DownloadItemAllocator* CastToAllocatorHolderView(std.DownloadItemVectorHolder* holder)
	{
		return (std.DownloadItemAllocator*)holder;
	}

	internal static unsafe uint GetMaxAllocatorSize(std.DownloadItemAllocatorHandle* _Al)
	{
		return 82595524U;
	}

	/// <summary>
	/// Same allocation as AllocateDownloadItems; the handle argument is not read.
	/// </summary>
	internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* AllocateDownloadItemsWith(std.DownloadItemAllocatorHandle* allocator, uint _Count)
	{
		return (Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem*)AllocateAligned(_Count, 52U, true);
	}

	/// <summary>
	/// Same release as DeallocateDownloadItems, ignoring the handle.
	/// </summary>
	internal static unsafe void DeallocateDownloadItemsWith(std.DownloadItemAllocatorHandle* allocator, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Ptr, uint _Count)
	{
		FreeAligned(_Ptr, _Count, 52U);
	}

	internal static unsafe uint GetMaxAllocatorSizeAlt(std.DownloadItemAllocatorHandle* allocator)
	{
		return 82595524U;
	}

	internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* GetDownloadItemSelf(Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Val)
	{
		return _Val;
	}

	internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* GetDownloadItemPointerSelf(Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Copy-constructs source into the slot at _Ptr. A null slot is skipped but still counts as
	/// constructed, and the allocator argument is not used. If the copy throws, the finally block
	/// calls the placement delete overload before the exception propagates.
	/// </summary>
	internal static unsafe void ConstructDownloadItemAt(std.DownloadItemAllocator* allocator, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* source)
	{
		Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* placement = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				constructDownloadItemCopy(_Ptr, source);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(placement, _Ptr);
			}
		}
	}

	/// <summary>
	/// Same steps as ConstructDownloadItemAt.
	/// </summary>
	internal static unsafe void ConstructDownloadItemAtAlt(std.DownloadItemAllocator* allocator, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* source)
	{
		Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* placement = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				constructDownloadItemCopy(_Ptr, source);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(placement, _Ptr);
			}
		}
	}

	/// <summary>
	/// Zeroes the holder's three pointer words; the tag only selects this overload.
	/// </summary>
	internal static unsafe std.DownloadItemVectorHolder* ZeroInitAllocatorHolder(std.DownloadItemVectorHolder* holder, std._Zero_then_variadic_args_t tag)
	{
		*(int*)holder = 0;
		*(int*)((nint)holder + 4) = 0;
		*(int*)((nint)holder + 8) = 0;
		return holder;
	}

	/// <summary>
	/// Forwards to uninitializedMoveDownloadItems, passing the vector's own address as the
	/// allocator view, and returns that helper's result.
	/// </summary>
	internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* UninitializedMoveRange(std.DownloadItemVector* vector, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _First, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Last, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Ptr)
	{
		return uninitializedMoveDownloadItems(_First, _Last, _Ptr, (std.DownloadItemAllocator*)vector);
	}

	/// <summary>
	/// Same loop as DestroyDownloadItemRange; the allocator argument is not read.
	/// </summary>
	internal static unsafe void DestroyDownloadItemsInRange(Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _First, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Last, std.DownloadItemAllocator* _Al)
	{
		Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* item = _First;
		if (_First != _Last)
		{
			do
			{
				DestroyDownloadItem(item);
				item = (Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem*)((nint)item + 52);
			}
			while (item != _Last);
		}
	}

	/// <summary>
	/// Zeroes first, last and end of the core in place and returns it for chaining.
	/// </summary>
	internal static unsafe std.DownloadItemVectorCore* ZeroInitVectorCore(std.DownloadItemVectorCore* core)
	{
		*(int*)core = 0;
		*(int*)((nint)core + 4) = 0;
		*(int*)((nint)core + 8) = 0;
		return core;
	}

	internal static unsafe std.DownloadItemAllocator* GetAllocatorSelf(std.DownloadItemAllocator* allocator)
	{
		return allocator;
	}

	internal static unsafe std.DownloadItemAllocatorHandle* GetAllocatorHandleSelf(std.DownloadItemAllocatorHandle* allocator)
	{
		return allocator;
	}

	internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* GetDownloadItemArg(Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same copy-and-cleanup sequence as ConstructDownloadItemAt, taking a handle that is not read.
	/// </summary>
	internal static unsafe void ConstructDownloadItemWithAllocator(std.DownloadItemAllocatorHandle* _Al, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* source)
	{
		Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* placement = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				constructDownloadItemCopy(_Ptr, source);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(placement, _Ptr);
			}
		}
	}

	internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* GetDownloadItemArgAlt(Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructDownloadItemWithAllocatorAlt(std.DownloadItemAllocatorHandle* _Al, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* source)
	{
		Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* placement = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				constructDownloadItemCopy(_Ptr, source);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(placement, _Ptr);
			}
		}
	}

	/// <summary>
	/// Advances _First in place through the range; the allocator and tag are not read.
	/// </summary>
	internal static unsafe void DestroyDownloadItemRangeWithAllocator(Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _First, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Last, std.DownloadItemAllocator* _Al, std.AllocTag tag)
	{
		if (_First != _Last)
		{
			do
			{
				DestroyDownloadItem(_First);
				_First = (Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem*)((nint)_First + 52);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// Same copy-and-cleanup sequence as ConstructDownloadItemAt.
	/// </summary>
	internal static unsafe void ConstructDownloadItemAtSlot(std.DownloadItemAllocatorHandle* allocator, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* source)
	{
		Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* placement = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				constructDownloadItemCopy(_Ptr, source);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(placement, _Ptr);
			}
		}
	}

	internal static unsafe void ConstructDownloadItemAtSlotAlt(std.DownloadItemAllocatorHandle* allocator, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* source)
	{
		Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* placement = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				constructDownloadItemCopy(_Ptr, source);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(placement, _Ptr);
			}
		}
	}

	internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* GetDownloadItemSource(Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Src)
	{
		return _Src;
	}

	/// <summary>
	/// Writes _Src into the slot at _Dest and returns the slot, so callers can chain updates to a
	/// vector pointer slot.
	/// </summary>
	internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem** StoreDownloadItemPointer(Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem** _Dest, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	/// <summary>
	/// Destroys one element in place without releasing its storage.
	/// </summary>
	internal static unsafe void DestroyDownloadItemAt(std.DownloadItemAllocator* allocator, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Ptr)
	{
		DestroyDownloadItem(_Ptr);
	}

	internal static unsafe std._Any_tag* GetAnyTagSelf(std._Any_tag* tag, std.AllocTagAlt* other)
	{
		return tag;
	}

	internal static unsafe void DestroyDownloadItemAtAllocator(std.DownloadItemAllocatorHandle* _Al, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Ptr)
	{
		DestroyDownloadItem(_Ptr);
	}

	internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* GetDownloadItemArgCopy(Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Uses copyConstructDownloadItem rather than constructDownloadItemCopy and has no cleanup
	/// path. A null target is skipped.
	/// </summary>
	internal static unsafe void CopyDownloadItemIfNonNull(std.DownloadItemAllocator* allocator, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* source)
	{
		if (_Ptr != null)
		{
			copyConstructDownloadItem(_Ptr, source);
		}
	}

	internal static unsafe void DestroyDownloadItemFromAllocator(std.DownloadItemAllocatorHandle* allocator, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Ptr)
	{
		DestroyDownloadItem(_Ptr);
	}

	/// <summary>
	/// Destroys the item, and when bit 0 of flags is set it also passes the item and its 52-byte
	/// size to delete. The same pointer is returned in both cases, but the item it points to has
	/// already been destroyed.
	/// </summary>
	internal static unsafe void* ReleaseDownloadItemBlock(Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* item, uint flags)
	{
		DestroyDownloadItem(item);
		if ((flags & 1U) != 0U)
		{
			delete(item, 52U);
		}
		return item;
	}

	internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* GetDownloadItemArgSelf(Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same null-guarded copy as CopyDownloadItemIfNonNull, taking a handle that is not read.
	/// </summary>
	internal static unsafe void CopyDownloadItemIfNonNullWithAllocator(std.DownloadItemAllocatorHandle* _Al, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* source)
	{
		if (_Ptr != null)
		{
			copyConstructDownloadItem(_Ptr, source);
		}
	}

	internal static unsafe void CopyDownloadItemIfNonNullAlt(std.DownloadItemAllocatorHandle* allocator, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.DownloadItem* source)
	{
		if (_Ptr != null)
		{
			copyConstructDownloadItem(_Ptr, source);
		}
	}

	/// <summary>
	/// Maps Unknown, Parameter and Action one to one. Any other native value throws
	/// ArgumentException naming downloadItemType, unlike ConvertExtraInformationKey, which passes
	/// unknown values through.
	/// </summary>
	internal static Fenvaza.DeviceModelServices.Managed.DownloadItemType ToManagedDownloadItemType(Fenvaza.DeviceModelServices.Datatypes.External.DownloadItemType.Type downloadItemType)
	{
		Fenvaza.DeviceModelServices.Managed.DownloadItemType result;
		switch (downloadItemType)
		{
		case Fenvaza.DeviceModelServices.Datatypes.External.DownloadItemType.Type.Unknown:
			result = Fenvaza.DeviceModelServices.Managed.DownloadItemType.Unknown;
			break;
		case Fenvaza.DeviceModelServices.Datatypes.External.DownloadItemType.Type.Parameter:
			result = Fenvaza.DeviceModelServices.Managed.DownloadItemType.Parameter;
			break;
		case Fenvaza.DeviceModelServices.Datatypes.External.DownloadItemType.Type.Action:
			result = Fenvaza.DeviceModelServices.Managed.DownloadItemType.Action;
			break;
		default:
			throw new ArgumentException("Invalid DownloadItemType", "downloadItemType");
		}
		return result;
	}

	/// <summary>
	/// Inverse of ToManagedDownloadItemType, with the same three members and the same exception.
	/// </summary>
	internal static Fenvaza.DeviceModelServices.Datatypes.External.DownloadItemType.Type ToUnmanagedDownloadItemType(Fenvaza.DeviceModelServices.Managed.DownloadItemType downloadItemType)
	{
		Fenvaza.DeviceModelServices.Datatypes.External.DownloadItemType.Type result;
		switch (downloadItemType)
		{
		case Fenvaza.DeviceModelServices.Managed.DownloadItemType.Unknown:
			result = Fenvaza.DeviceModelServices.Datatypes.External.DownloadItemType.Type.Unknown;
			break;
		case Fenvaza.DeviceModelServices.Managed.DownloadItemType.Parameter:
			result = Fenvaza.DeviceModelServices.Datatypes.External.DownloadItemType.Type.Parameter;
			break;
		case Fenvaza.DeviceModelServices.Managed.DownloadItemType.Action:
			result = Fenvaza.DeviceModelServices.Datatypes.External.DownloadItemType.Type.Action;
			break;
		default:
			throw new ArgumentException("Invalid DownloadItemType", "downloadItemType");
		}
		return result;
	}

	/// <summary>
	/// Reads the native status as a 32-bit integer through the pointer returned by
	/// getDownloadResultStatus and converts it with ToManagedStatusCode. The managed result carries
	/// only that status.
	/// </summary>
	internal static unsafe Fenvaza.DeviceModelServices.Managed.DownloadResult ConvertDownloadResult(Fenvaza.DeviceModelServices.Datatypes.External.DownloadResult* downloadResult)
	{
		return new Fenvaza.DeviceModelServices.Managed.DownloadResult(ToManagedStatusCode((Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type)(*(int*)getDownloadResultStatus(downloadResult))));
	}

	/// <summary>
	/// Takes the native value by pointer and dereferences it. Only Regular and VerifyOnly are
	/// accepted; anything else throws ArgumentOutOfRangeException.
	/// </summary>
	internal static unsafe Fenvaza.DeviceModelServices.Managed.DownloadType ToManagedDownloadType(Fenvaza.DeviceModelServices.Datatypes.External.DownloadType.Type* unmanagedDownloadType)
	{
		Fenvaza.DeviceModelServices.Managed.DownloadType result;
		switch (*unmanagedDownloadType)
		{
		case Fenvaza.DeviceModelServices.Datatypes.External.DownloadType.Type.Regular:
			result = Fenvaza.DeviceModelServices.Managed.DownloadType.Regular;
			break;
		case Fenvaza.DeviceModelServices.Datatypes.External.DownloadType.Type.VerifyOnly:
			result = Fenvaza.DeviceModelServices.Managed.DownloadType.VerifyOnly;
			break;
		default:
			throw new ArgumentOutOfRangeException("DownloadType");
		}
		return result;
	}

	/// <summary>
	/// Inverse mapping with the same two members and the same exception for anything else.
	/// </summary>
	internal static Fenvaza.DeviceModelServices.Datatypes.External.DownloadType.Type ToUnmanagedDownloadType(Fenvaza.DeviceModelServices.Managed.DownloadType managedDownloadType)
	{
		Fenvaza.DeviceModelServices.Datatypes.External.DownloadType.Type result;
		switch (managedDownloadType)
		{
		case Fenvaza.DeviceModelServices.Managed.DownloadType.Regular:
			result = Fenvaza.DeviceModelServices.Datatypes.External.DownloadType.Type.Regular;
			break;
		case Fenvaza.DeviceModelServices.Managed.DownloadType.VerifyOnly:
			result = Fenvaza.DeviceModelServices.Datatypes.External.DownloadType.Type.VerifyOnly;
			break;
		default:
			throw new ArgumentOutOfRangeException("DownloadType");
		}
		return result;
	}

	/// <summary>
	/// A plain numeric cast in each direction with no validation, so the two EDDClass enums must
	/// keep matching underlying values.
	/// </summary>
	internal static Fenvaza.DeviceModelServices.Managed.EDDClass ToManagedEDDClass(Fenvaza.DeviceModelServices.Datatypes.External.EDDClass.Type EDDClass)
	{
		return (Fenvaza.DeviceModelServices.Managed.EDDClass)EDDClass;
	}

	internal static Fenvaza.DeviceModelServices.Datatypes.External.EDDClass.Type ToUnmanagedEDDClass(Fenvaza.DeviceModelServices.Managed.EDDClass EDDClass)
	{
		return (Fenvaza.DeviceModelServices.Datatypes.External.EDDClass.Type)EDDClass;
	}

	/// <summary>
	/// Copies name, path, version and description into managed strings, and takes the class from
	/// getEddFileClass.
	/// </summary>
	internal static unsafe Fenvaza.DeviceModelServices.Managed.EddFile ConvertEddFile(Fenvaza.DeviceModelServices.Datatypes.External.EddFile* unmanagedEddFile)
	{
		return new Fenvaza.DeviceModelServices.Managed.EddFile(getManagedString(getEddFileName(unmanagedEddFile)), getManagedString(getEddFilePath(unmanagedEddFile)), getManagedString(getEddFileVersion(unmanagedEddFile)), getManagedString(getEddFileDescription(unmanagedEddFile)), getEddFileClass(unmanagedEddFile));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EddFileIteratorNotEquals(std.EddFileIterator* iterator, std.EddFileIterator* _Right)
	{
		return *(int*)iterator != *(int*)_Right;
	}

	/// <summary>
	/// EddFile elements are 100 bytes, so iterators step by 100 and counts divide by 100; a
	/// 300-byte gap between first and last holds 3 files.
	/// </summary>
	internal static unsafe std.EddFileIterator* AdvanceEddFileIterator(std.EddFileIterator* iterator)
	{
		*(int*)iterator = *(int*)iterator + 100;
		return iterator;
	}

	internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.EddFile* GetEddFileIteratorTarget(std.EddFileIterator* iterator)
	{
		return *(Fenvaza.DeviceModelServices.Datatypes.External.EddFile**)iterator;
	}

	internal static unsafe uint GetEddFileCount(std.EddFileVector* vector)
	{
		return (uint)((*(int*)((nint)vector + 4) - *(int*)vector) / 100);
	}

	/// <summary>
	/// End iterator from the last pointer at offset 4; GetEddFileVectorFirst below reads first at
	/// offset 0, matching the DownloadItem versions.
	/// </summary>
	internal static unsafe std.EddFileIterator* GetEddFileVectorLast(std.EddFileVector* vector, std.EddFileIterator* iterator)
	{
		*(int*)iterator = *(int*)((nint)vector + 4);
		return iterator;
	}

	internal static unsafe std.EddFileIterator* GetEddFileVectorFirst(std.EddFileVector* vector, std.EddFileIterator* iterator)
	{
		*(int*)iterator = *(int*)vector;
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EddFileIteratorEquals(std.EddFileIterator* iterator, std.EddFileIterator* _Right)
	{
		return *(int*)iterator == *(int*)_Right;
	}

	/// <summary>
	/// Stores _Parg as the position; the vector argument is not read.
	/// </summary>
	internal static unsafe std.EddFileIterator* InitEddFileIteratorAt(std.EddFileIterator* iterator, Fenvaza.DeviceModelServices.Datatypes.External.EddFile* _Parg, std._Container_base0* _Pvector)
	{
		*(Fenvaza.DeviceModelServices.Datatypes.External.EddFile**)iterator = _Parg;
		return iterator;
	}

	/// <summary>
	/// Returns the address of the last slot at offset 4; the next accessor returns the first slot
	/// at offset 0.
	/// </summary>
	internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.EddFile** GetEddFileVectorLastSlot(std.EddFileVectorProxy* proxy)
	{
		return (Fenvaza.DeviceModelServices.Datatypes.External.EddFile**)((nint)proxy + 4);
	}

	internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.EddFile** GetEddFileVectorFirstSlot(std.EddFileVectorProxy* proxy)
	{
		return (Fenvaza.DeviceModelServices.Datatypes.External.EddFile**)proxy;
	}

	internal static unsafe std.EddFileVectorCore* CastToEddFileVectorCore(std.EddFileVectorProxy* proxy)
	{
		return (std.EddFileVectorCore*)proxy;
	}

	/// <summary>
	/// Reinterprets the holder's address as the core view without reading any field.
	/// </summary>
	internal static unsafe std.EddFileVectorCore* CastToEddFileVectorCoreFromHolder(std.EddFileVectorHolder* holder)
	{
		return (std.EddFileVectorCore*)holder;
	}

	internal static unsafe void NoOpEddFileIteratorAssign(std.EddFileIterator* iterator, std.EddFileIterator* other)
	{
	}
}
