internal partial class NativeInterop
{
	/// <summary>
	/// Runs gdd over the WriteSpecifier range [_First, _Last) when _First is not null. A null
	/// _First skips the call and returns without touching the range, and the allocator handle a0 is
	/// not read. __normal_214 becomes true on both the called and the skipped path, so the finally
	/// block reaches delete(__ptr_0, _First) only when gdd throws; in that case it runs with the
	/// saved start pointer before the exception continues upward.
	/// </summary>
	internal static unsafe void CopyWriteSpecifiersGuardedA(global::std.WriteSpecifierAllocatorHandle* a0, global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* _First, global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* _Last)
	{
		// The range start is copied before the try so that the cleanup call in the finally block
		// has it.
		global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* __ptr_0 = _First;
		bool __normal_214 = false;
		try
		{
			if ((global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier*)null != _First)
			{
				global::NativeInterop.gdd(_First, _Last);
				__normal_214 = true;
			}
			__normal_214 = true;
		}
		finally
		{
			// This is true only after an exception from gdd, because both normal exits from the
			// try set the flag first.
			if (!__normal_214)
			{
				global::NativeInterop.delete(__ptr_0, _First);
			}
		}
	}
	/// <summary>
	/// Uses the same guarded sequence as CopyWriteSpecifiersGuardedA with its own flag. A null
	/// _First skips gdd, a0 is ignored, and delete(__ptr_0, _First) runs only if gdd throws.
	/// </summary>
	internal static unsafe void CopyWriteSpecifiersGuardedB(global::std.WriteSpecifierAllocatorHandle* a0, global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* _First, global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* _Last)
	{
		global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* __ptr_0 = _First;
		bool __normal_215 = false;
		try
		{
			if ((global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier*)null != _First)
			{
				global::NativeInterop.gdd(_First, _Last);
				__normal_215 = true;
			}
			__normal_215 = true;
		}
		finally
		{
			// The flag is still false only when gdd threw before it could be set.
			if (!__normal_215)
			{
				global::NativeInterop.delete(__ptr_0, _First);
			}
		}
	}
	/// <summary>
	/// Returns _Src unchanged; no copy of the pointed-to WriteSpecifier is made.
	/// </summary>
	internal static unsafe global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* ForwardWriteSpecifierPointer(global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* _Src) => _Src;
	/// <summary>
	/// Stores _Src into the slot at _Dest and returns _Dest so calls can be chained. The slot's
	/// previous value is overwritten without being released.
	/// </summary>
	internal static unsafe global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier** AssignWriteSpecifierPointer(global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier** _Dest, global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}
	/// <summary>
	/// The allocator argument is not read. Only gdc is applied to _Ptr, and no memory is freed
	/// here.
	/// </summary>
	internal static unsafe void DestroyWriteSpecifierSlot(global::std.WriteSpecifierAllocator* a0, global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* _Ptr) => global::NativeInterop.gdc(_Ptr);
	/// <summary>
	/// Does the same work as DestroyWriteSpecifierSlot but takes the allocator-handle type; _Al is
	/// ignored.
	/// </summary>
	internal static unsafe void DestroyWriteSpecifierAt(global::std.WriteSpecifierAllocatorHandle* _Al, global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* _Ptr) => global::NativeInterop.gdc(_Ptr);
	internal static unsafe global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* ForwardWriteSpecifierArg(global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* _Arg) => _Arg;
	/// <summary>
	/// Runs the guarded gdd call over [_First, _Last) but takes an allocator pointer instead of a
	/// handle. It is skipped when _First is null, and delete(__ptr_0, _First) runs only on an
	/// exception from gdd.
	/// </summary>
	internal static unsafe void CopyWriteSpecifiersGuardedC(global::std.WriteSpecifierAllocator* a0, global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* _First, global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* _Last)
	{
		global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* __ptr_0 = _First;
		bool __normal_216 = false;
		try
		{
			if ((global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier*)null != _First)
			{
				global::NativeInterop.gdd(_First, _Last);
				__normal_216 = true;
			}
			__normal_216 = true;
		}
		finally
		{
			if (!__normal_216)
			{
				global::NativeInterop.delete(__ptr_0, _First);
			}
		}
	}
	/// <summary>
	/// Applies only gdc to _Ptr; the handle argument is not read and nothing is freed.
	/// </summary>
	internal static unsafe void DestroyWriteSpecifierValue(global::std.WriteSpecifierAllocatorHandle* a0, global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* _Ptr) => global::NativeInterop.gdc(_Ptr);
	/// <summary>
	/// Always applies gdc to a0 first; bit 0 of __flags then decides whether the object's 44-byte
	/// storage is also released, and the other bits are ignored. For example, __flags 1 runs gdc
	/// and then delete(a0, 44U), while __flags 0 runs gdc only. a0 is returned either way, so after
	/// a deleting call the result must not be dereferenced. The 44 matches the WriteSpecifier
	/// stride used in ReleaseWriteSpecifiersB.
	/// </summary>
	internal static unsafe void* DeleteWriteSpecifier(global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* a0, uint __flags)
	{
		global::NativeInterop.gdc(a0);
		if (0U != (__flags & 1U))
		{
			global::NativeInterop.delete(a0, 44U);
		}
		return a0;
	}
	internal static unsafe global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* ForwardWriteSpecifierArgB(global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* _Arg) => _Arg;
	/// <summary>
	/// Runs the guarded gdd call with a named allocator handle _Al that is never read. A null
	/// _First skips the call, and the finally block frees only when gdd throws.
	/// </summary>
	internal static unsafe void CopyWriteSpecifiersGuardedD(global::std.WriteSpecifierAllocatorHandle* _Al, global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* _First, global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* _Last)
	{
		global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* __ptr_0 = _First;
		bool __normal_217 = false;
		try
		{
			if ((global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier*)null != _First)
			{
				global::NativeInterop.gdd(_First, _Last);
				__normal_217 = true;
			}
			// Reached on both the null and the non-null path, so the cleanup below cannot run
			// after a normal exit.
			__normal_217 = true;
		}
		finally
		{
			if (!__normal_217)
			{
				global::NativeInterop.delete(__ptr_0, _First);
			}
		}
	}
	/// <summary>
	/// Follows the same pattern again under its own flag __normal_218: gdd runs for a non-null
	/// _First, and delete(__ptr_0, _First) runs only on an exception.
	/// </summary>
	internal static unsafe void CopyWriteSpecifiersGuardedE(global::std.WriteSpecifierAllocatorHandle* a0, global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* _First, global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* _Last)
	{
		global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* __ptr_0 = _First;
		bool __normal_218 = false;
		try
		{
			if ((global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier*)null != _First)
			{
				global::NativeInterop.gdd(_First, _Last);
				__normal_218 = true;
			}
			__normal_218 = true;
		}
		finally
		{
			if (!__normal_218)
			{
				global::NativeInterop.delete(__ptr_0, _First);
			}
		}
	}
	/// <summary>
	/// Builds the managed WriteResult from the native one in two conversions. First, the int stored
	/// at the address gdf returns is cast to the native StatusCode.Type and mapped by
	/// ToManagedStatusCode. Then the pointer from gde is mapped by ToManagedInnerError. The native
	/// object is neither modified nor freed.
	/// </summary>
	internal static unsafe global::Fenvaza.DeviceModelServices.Managed.WriteResult ConvertWriteResult(global::Fenvaza.DeviceModelServices.Datatypes.External.WriteResult* writeResult)
	{
		global::Fenvaza.DeviceModelServices.Managed.StatusCode __tmp1 = global::NativeInterop.ToManagedStatusCode((global::Fenvaza.DeviceModelServices.Datatypes.External.StatusCode.Type)(*(int*)global::NativeInterop.gdf(writeResult)));
		global::Fenvaza.DeviceModelServices.Managed.InnerErrorInfo __tmp2 = global::NativeInterop.ToManagedInnerError(global::NativeInterop.gde(writeResult));
		return new global::Fenvaza.DeviceModelServices.Managed.WriteResult(__tmp1, __tmp2);
	}
	/// <summary>
	/// Each WriteResult iterator holds one 32-bit address at offset 0, and two iterators differ
	/// exactly when those words differ. The U1 attribute marshals the result as a one-byte boolean.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool WriteResultIteratorNotEqual(global::std.vm* a0, global::std.vm* _Right) => *(int*)a0 != *(int*)_Right;
	/// <summary>
	/// Reinterprets the iterator's stored word as the address of the current WriteResult. No range
	/// check is made, so on an end iterator this yields the one-past-last address.
	/// </summary>
	internal static unsafe global::Fenvaza.DeviceModelServices.Datatypes.External.WriteResult* DereferenceWriteResultPointer(global::std.vm* a0) => (Fenvaza.DeviceModelServices.Datatypes.External.WriteResult*)*(int*)a0;
	/// <summary>
	/// Sets the stored position to zero, the null address, and returns the iterator for chaining.
	/// </summary>
	internal static unsafe global::std.vm* ClearIteratorPointer(global::std.vm* a0)
	{
		*(int*)a0 = 0;
		return a0;
	}
	/// <summary>
	/// The vector holder keeps its first-element address at offset 0 and its one-past-last address
	/// at offset 4, and the byte distance is divided by the 12-byte element size. For first 0x1000
	/// and last 0x1024 the result is 36 / 12 = 3. An empty holder with both words zero gives 0.
	/// </summary>
	internal static unsafe uint GetElementCount12(global::std.vl* a0) => (uint)((*(int*)((nint)a0 + 4) - *(int*)a0) / 12);
	/// <summary>
	/// Copies the one-past-last word at offset 4 into the iterator, giving the stop value compared
	/// by IsSameIterator or WriteResultIteratorNotEqual.
	/// </summary>
	internal static unsafe global::std.vm* AssignEndPointer(global::std.vl* a0, global::std.vm* a1)
	{
		*(int*)a1 = *(int*)((nint)a0 + 4);
		return a1;
	}
	/// <summary>
	/// Copies the offset-0 word into the iterator; for an empty vector this equals the value
	/// AssignEndPointer produces.
	/// </summary>
	internal static unsafe global::std.vm* AssignBeginPointer(global::std.vl* a0, global::std.vm* a1)
	{
		*(int*)a1 = *(int*)a0;
		return a1;
	}
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsSameIterator(global::std.vm* a0, global::std.vm* _Right) => *(int*)a0 == *(int*)_Right;
	/// <summary>
	/// Moves to the next element by adding the 12-byte element size, so starting from
	/// AssignBeginPointer the end value is reached after GetElementCount12 steps. No end check is
	/// made.
	/// </summary>
	internal static unsafe global::std.vm* AdvanceIterator12(global::std.vm* a0)
	{
		*(int*)a0 = *(int*)a0 + 12;
		return a0;
	}
	/// <summary>
	/// Stores _Parg as the position; _Pvector is accepted but never read.
	/// </summary>
	internal static unsafe global::std.vm* ConstructIteratorFromPointer(global::std.vm* a0, global::Fenvaza.DeviceModelServices.Datatypes.External.WriteResult* _Parg, global::std._Container_base0* _Pvector)
	{
		*(int*)a0 = (int)_Parg;
		return a0;
	}
	/// <summary>
	/// Returns the address of the second word, at offset 4, so callers can read or write the last
	/// pointer in place.
	/// </summary>
	internal static unsafe global::Fenvaza.DeviceModelServices.Datatypes.External.WriteResult** GetLastPointerSlot(global::std.vn* a0) => (Fenvaza.DeviceModelServices.Datatypes.External.WriteResult**)&((byte*)a0)[4];
	/// <summary>
	/// The first pointer sits at offset 0, so the holder's own address is its slot.
	/// </summary>
	internal static unsafe global::Fenvaza.DeviceModelServices.Datatypes.External.WriteResult** GetFirstPointerSlot(global::std.vn* a0) => (Fenvaza.DeviceModelServices.Datatypes.External.WriteResult**)a0;
	/// <summary>
	/// These are pure pointer reinterpretations; no data is read or converted.
	/// </summary>
	internal static unsafe global::std.vo* ReinterpretAsBaseIterator(global::std.vn* a0) => (std.vo*)a0;
	internal static unsafe global::std.vo* ReinterpretAsBaseIteratorB(global::std.vp* a0) => (std.vo*)a0;
	/// <summary>
	/// Both arguments are ignored, and the destination iterator keeps its current value.
	/// </summary>
	internal static unsafe void NoOpAssign(global::std.vm* a0, global::std.vm* _Right)
	{
	}
	/// <summary>
	/// Returns the handle pointer unchanged.
	/// </summary>
	internal static unsafe global::std.NativeCopyHandle* ForwardCfPointer(global::std.NativeCopyHandle* a0) => a0;
	/// <summary>
	/// Zeroes both words, then passes the holder to eqf and stores eqf's int result in the first
	/// word, while the second word stays 0. The zeroing comes first so that eqf receives a holder
	/// with defined contents. InitializeEmptyAdapterCollection and InitializeEmptyCollectionC
	/// repeat this sequence.
	/// </summary>
	internal static unsafe global::Fenvaza.DeviceModelServices.DataChangeCallbackCollection* InitializeDataChangeCallbackCollection(global::Fenvaza.DeviceModelServices.DataChangeCallbackCollection* a0)
	{
		*(int*)a0 = 0;
		*(int*)((nint)a0 + 4) = 0;
		*(int*)a0 = global::NativeInterop.eqf((std.ListHolderA*)a0);
		return a0;
	}
	/// <summary>
	/// Releases the elements and buffer through ReleaseReadSpecifiersB. When bit 0 of __flags is
	/// set, it then also frees the 12-byte holder itself, which is three 4-byte words. a0 is
	/// returned in both cases.
	/// </summary>
	internal static unsafe void* DeleteReadSpecifierCollection(global::std.ReadSpecifierVector* a0, uint __flags)
	{
		global::NativeInterop.ReleaseReadSpecifiersB(a0);
		if (0U != (__flags & 1U))
		{
			global::NativeInterop.delete(a0, 12U);
		}
		return a0;
	}
	/// <summary>
	/// Follows the same order as DeleteReadSpecifierCollection: the contents are released first, so
	/// the buffer address is still readable, and only then is the 12-byte holder optionally freed.
	/// </summary>
	internal static unsafe void* DeleteWriteSpecifierCollection(global::std.WriteSpecifierList* a0, uint __flags)
	{
		global::NativeInterop.ReleaseWriteSpecifiersB(a0);
		if (0U != (__flags & 1U))
		{
			global::NativeInterop.delete(a0, 12U);
		}
		return a0;
	}
	/// <summary>
	/// Uses ReleaseMonitoredItemsB for the contents, then frees the 12-byte holder when bit 0 of
	/// __flags is set.
	/// </summary>
	internal static unsafe void* DeleteMonitoredItemCollection(global::std.MonitoredItemVector* a0, uint __flags)
	{
		global::NativeInterop.ReleaseMonitoredItemsB(a0);
		if (0U != (__flags & 1U))
		{
			global::NativeInterop.delete(a0, 12U);
		}
		return a0;
	}
	/// <summary>
	/// Uses ReleaseActionArgumentsB for the contents, then frees the 12-byte holder when bit 0 of
	/// __flags is set.
	/// </summary>
	internal static unsafe void* DeleteActionArgumentCollection(global::std.ArgumentStorage* a0, uint __flags)
	{
		global::NativeInterop.ReleaseActionArgumentsB(a0);
		if (0U != (__flags & 1U))
		{
			global::NativeInterop.delete(a0, 12U);
		}
		return a0;
	}
	/// <summary>
	/// Uses ReleaseUintBufferB for the contents, then frees the 12-byte holder when bit 0 of
	/// __flags is set.
	/// </summary>
	internal static unsafe void* DeleteUintCollection(global::std.CapacityHolder* a0, uint __flags)
	{
		global::NativeInterop.ReleaseUintBufferB(a0);
		if (0U != (__flags & 1U))
		{
			global::NativeInterop.delete(a0, 12U);
		}
		return a0;
	}
	/// <summary>
	/// Reads the sequence pointer held in the holder's first word without changing it.
	/// </summary>
	internal static unsafe global::Fenvaza.DeviceModelServices.Datatypes.External.LegacyDownloadSequence* GetLegacyDownloadSequencePointer(global::std.wu* a0) => (Fenvaza.DeviceModelServices.Datatypes.External.LegacyDownloadSequence*)*(int*)a0;
	/// <summary>
	/// When the holder's pointer is non-null, runs gdm on the sequence and then frees its 12 bytes;
	/// a null pointer does nothing. The holder word itself is not cleared.
	/// </summary>
	internal static unsafe void DestroyLegacyDownloadSequenceHolder(global::std.wu* a0)
	{
		global::Fenvaza.DeviceModelServices.Datatypes.External.LegacyDownloadSequence* __ptr_69 = (Fenvaza.DeviceModelServices.Datatypes.External.LegacyDownloadSequence*)*(int*)a0;
		if ((global::Fenvaza.DeviceModelServices.Datatypes.External.LegacyDownloadSequence*)null != __ptr_69)
		{
			global::NativeInterop.gdm(__ptr_69);
			global::NativeInterop.delete(__ptr_69, 12U);
		}
	}
	/// <summary>
	/// Overwrites the holder's pointer with _Ptr; any sequence held before is not released by this
	/// call.
	/// </summary>
	internal static unsafe global::std.wu* AssignLegacyDownloadSequencePointer(global::std.wu* a0, global::Fenvaza.DeviceModelServices.Datatypes.External.LegacyDownloadSequence* _Ptr)
	{
		*(int*)a0 = (int)_Ptr;
		return a0;
	}
	/// <summary>
	/// Reads the exception pointer stored in the holder's first word.
	/// </summary>
	internal static unsafe global::Fenvaza.DeviceModelServices.Infrastructure.Exceptions.Exception* GetExceptionPointer(global::std.xh* a0) => (Fenvaza.DeviceModelServices.Infrastructure.Exceptions.Exception*)*(int*)a0;
	internal static unsafe global::std.xh* AssignExceptionPointer(global::std.xh* a0, global::Fenvaza.DeviceModelServices.Infrastructure.Exceptions.Exception* _Ptr)
	{
		*(int*)a0 = (int)_Ptr;
		return a0;
	}
	/// <summary>
	/// Compares the 32-bit positions stored at offset 0 of two adapter iterators.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool AdapterIteratorNotEqual(global::std.IteratorA* a0, global::std.IteratorA* _Right) => *(int*)a0 != *(int*)_Right;
	/// <summary>
	/// The stored word is the address of the current slot, and that slot holds a
	/// DeviceCommunicationAdapter pointer, which is why a double pointer is returned.
	/// </summary>
	internal static unsafe global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** GetAdapterIteratorPointer(global::std.xm* a0) => (Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter**)*(int*)a0;
	/// <summary>
	/// Zeroes both words, then replaces the first with eqf's result on the zeroed holder, the same
	/// sequence as InitializeDataChangeCallbackCollection.
	/// </summary>
	internal static unsafe global::std.wq* InitializeEmptyAdapterCollection(global::std.wq* a0)
	{
		*(int*)a0 = 0;
		*(int*)((nint)a0 + 4) = 0;
		*(int*)a0 = global::NativeInterop.eqf((std.ListHolderA*)a0);
		return a0;
	}
	/// <summary>
	/// These forward to the B variants, which release elements and buffer but not the holder; the
	/// Delete*Collection methods add freeing of the holder.
	/// </summary>
	internal static unsafe void ReleaseActionArguments(global::std.ArgumentStorage* a0) => global::NativeInterop.ReleaseActionArgumentsB(a0);
	internal static unsafe void ReleaseMonitoredItems(global::std.MonitoredItemVector* a0) => global::NativeInterop.ReleaseMonitoredItemsB(a0);
	internal static unsafe void ReleaseWriteSpecifiers(global::std.WriteSpecifierList* a0) => global::NativeInterop.ReleaseWriteSpecifiersB(a0);
	internal static unsafe void ReleaseReadSpecifiers(global::std.ReadSpecifierVector* a0) => global::NativeInterop.ReleaseReadSpecifiersB(a0);
	/// <summary>
	/// Copies the one-past-last word at offset 4 into the iterator.
	/// </summary>
	internal static unsafe global::std.xm* AssignUintEndIterator(global::std.CapacityHolder* a0, global::std.xm* a1)
	{
		*(int*)a1 = *(int*)((nint)a0 + 4);
		return a1;
	}
	/// <summary>
	/// Copies the first-element word at offset 0 into the iterator.
	/// </summary>
	internal static unsafe global::std.xm* AssignUintBeginIterator(global::std.CapacityHolder* a0, global::std.xm* a1)
	{
		*(int*)a1 = *(int*)a0;
		return a1;
	}
	internal static unsafe void ReleaseUintBuffer(global::std.CapacityHolder* a0) => global::NativeInterop.ReleaseUintBufferB(a0);
	/// <summary>
	/// Zeroes the three words for first, last and end of storage. ReleaseUintBufferB treats a zero
	/// first word as nothing to free.
	/// </summary>
	internal static unsafe global::std.CapacityHolder* InitializeUintBuffer(global::std.CapacityHolder* a0)
	{
		*(int*)a0 = 0;
		*(int*)((nint)a0 + 4) = 0;
		*(int*)((nint)a0 + 8) = 0;
		return a0;
	}
	internal static unsafe global::Fenvaza.DeviceModelServices.Infrastructure.Exceptions.Exception* ForwardExceptionArg(global::Fenvaza.DeviceModelServices.Infrastructure.Exceptions.Exception* _Val) => _Val;
	/// <summary>
	/// The element address is first + _Pos * 40. No bounds check is made, so _Pos must be below
	/// GetRecordCountA. For _Pos 3 and first 0x4000 the result is 0x4078.
	/// </summary>
	internal static unsafe global::std.NodeItemA* GetRecordAtA(global::std.NodeVectorA* a0, uint _Pos) => (std.NodeItemA*)(((int)_Pos * 40) + *(int*)a0);
	/// <summary>
	/// Computes (last - first) / 40; for example, a 200-byte span holds 5 records.
	/// </summary>
	internal static unsafe uint GetRecordCountA(global::std.NodeVectorA* a0) => (uint)((*(int*)((nint)a0 + 4) - *(int*)a0) / 40);
	internal static unsafe void ReleaseRecordsA(global::std.NodeVectorA* a0) => global::NativeInterop.ClearNodeVectorA(a0);
	/// <summary>
	/// Each of the following record vectors uses the same layout: first at offset 0, last at offset
	/// 4, and 40-byte elements indexed without bounds checks.
	/// </summary>
	internal static unsafe global::std.NodeItemB* GetRecordAtB(global::std.NodeVectorB* a0, uint _Pos) => (std.NodeItemB*)(((int)_Pos * 40) + *(int*)a0);
	internal static unsafe uint GetRecordCountB(global::std.NodeVectorB* a0) => (uint)((*(int*)((nint)a0 + 4) - *(int*)a0) / 40);
	internal static unsafe void ReleaseRecordsB(global::std.NodeVectorB* a0) => global::NativeInterop.ClearNodeVectorB(a0);
	internal static unsafe global::std.NodeItemC* GetRecordAtC(global::std.NodeVectorC* a0, uint _Pos) => (std.NodeItemC*)(((int)_Pos * 40) + *(int*)a0);
	internal static unsafe uint GetRecordCountC(global::std.NodeVectorC* a0) => (uint)((*(int*)((nint)a0 + 4) - *(int*)a0) / 40);
	internal static unsafe void ReleaseRecordsC(global::std.NodeVectorC* a0) => global::NativeInterop.ClearNodeVectorC(a0);
	/// <summary>
	/// Pointer reinterpretation only.
	/// </summary>
	internal static unsafe global::std.NodeCastJ* ReinterpretAsRecordIteratorD(global::std.NodeRefG* a0) => (std.NodeCastJ*)a0;
	internal static unsafe global::Fenvaza.DeviceModelServices.Datatypes.External.LegacyDownloadSequence* GetLegacyDownloadSequencePointerB(global::std.wu* a0) => (Fenvaza.DeviceModelServices.Datatypes.External.LegacyDownloadSequence*)*(int*)a0;
	/// <summary>
	/// a0 is not read. A null _Ptr is skipped; otherwise gdm runs before the 12-byte block is
	/// freed, the same steps as DestroyLegacyDownloadSequenceHolder but with the pointer passed in
	/// directly.
	/// </summary>
	internal static unsafe void DeleteLegacyDownloadSequenceIfSet(global::std.NodeCastJ* a0, global::Fenvaza.DeviceModelServices.Datatypes.External.LegacyDownloadSequence* _Ptr)
	{
		if ((global::Fenvaza.DeviceModelServices.Datatypes.External.LegacyDownloadSequence*)null != _Ptr)
		{
			global::NativeInterop.gdm(_Ptr);
			global::NativeInterop.delete(_Ptr, 12U);
		}
	}
	internal static unsafe global::std.NodeItemD* GetRecordAtD(global::std.NodeVectorD* a0, uint _Pos) => (std.NodeItemD*)(((int)_Pos * 40) + *(int*)a0);
	internal static unsafe uint GetRecordCountD(global::std.NodeVectorD* a0) => (uint)((*(int*)((nint)a0 + 4) - *(int*)a0) / 40);
	internal static unsafe void ReleaseRecordsD(global::std.NodeVectorD* a0) => global::NativeInterop.ClearNodeVectorD(a0);
	internal static unsafe global::std.NodeItemE* GetRecordAtE(global::std.NodeVectorE* a0, uint _Pos) => (std.NodeItemE*)(((int)_Pos * 40) + *(int*)a0);
	internal static unsafe uint GetRecordCountE(global::std.NodeVectorE* a0) => (uint)((*(int*)((nint)a0 + 4) - *(int*)a0) / 40);
	internal static unsafe void ReleaseRecordsE(global::std.NodeVectorE* a0) => global::NativeInterop.ClearNodeVectorE(a0);
	internal static unsafe global::std.NodeItemF* GetRecordAtF(global::std.NodeVectorF* a0, uint _Pos) => (std.NodeItemF*)(((int)_Pos * 40) + *(int*)a0);
	internal static unsafe uint GetRecordCountF(global::std.NodeVectorF* a0) => (uint)((*(int*)((nint)a0 + 4) - *(int*)a0) / 40);
	internal static unsafe void ReleaseRecordsF(global::std.NodeVectorF* a0) => global::NativeInterop.ClearNodeVectorF(a0);
	internal static unsafe global::std.NodeItemG* GetRecordAtG(global::std.NodeVectorG* a0, uint _Pos) => (std.NodeItemG*)(((int)_Pos * 40) + *(int*)a0);
	internal static unsafe uint GetRecordCountG(global::std.NodeVectorG* a0) => (uint)((*(int*)((nint)a0 + 4) - *(int*)a0) / 40);
	internal static unsafe void ReleaseRecordsG(global::std.NodeVectorG* a0) => global::NativeInterop.ClearNodeVectorG(a0);
	internal static unsafe global::std.NodeItemH* GetRecordAtH(global::std.NodeVectorH* a0, uint _Pos) => (std.NodeItemH*)(((int)_Pos * 40) + *(int*)a0);
	internal static unsafe uint GetRecordCountH(global::std.NodeVectorH* a0) => (uint)((*(int*)((nint)a0 + 4) - *(int*)a0) / 40);
	internal static unsafe void ReleaseRecordsH(global::std.NodeVectorH* a0) => global::NativeInterop.ClearNodeVectorH(a0);
	internal static unsafe global::std.NodeItemI* GetRecordAtI(global::std.NodeVectorI* a0, uint _Pos) => (std.NodeItemI*)(((int)_Pos * 40) + *(int*)a0);
	internal static unsafe uint GetRecordCountI(global::std.NodeVectorI* a0) => (uint)((*(int*)((nint)a0 + 4) - *(int*)a0) / 40);
	internal static unsafe void ReleaseRecordsI(global::std.NodeVectorI* a0) => global::NativeInterop.ClearNodeVectorI(a0);
	internal static unsafe global::std.NodeItemJ* GetRecordAtJ(global::std.NodeVectorJ* a0, uint _Pos) => (std.NodeItemJ*)(((int)_Pos * 40) + *(int*)a0);
	internal static unsafe uint GetRecordCountJ(global::std.NodeVectorJ* a0) => (uint)((*(int*)((nint)a0 + 4) - *(int*)a0) / 40);
	internal static unsafe void ReleaseRecordsJ(global::std.NodeVectorJ* a0) => global::NativeInterop.ClearNodeVectorJ(a0);
	internal static unsafe global::std.NodeItemK* GetRecordAtK(global::std.NodeVectorK* a0, uint _Pos) => (std.NodeItemK*)(((int)_Pos * 40) + *(int*)a0);
	internal static unsafe uint GetRecordCountK(global::std.NodeVectorK* a0) => (uint)((*(int*)((nint)a0 + 4) - *(int*)a0) / 40);
	internal static unsafe void ReleaseRecordsK(global::std.NodeVectorK* a0) => global::NativeInterop.ClearNodeVectorK(a0);
	internal static unsafe global::std.NodeItemL* GetRecordAtL(global::std.NodeVectorL* a0, uint _Pos) => (std.NodeItemL*)(((int)_Pos * 40) + *(int*)a0);
	internal static unsafe uint GetRecordCountL(global::std.NodeVectorL* a0) => (uint)((*(int*)((nint)a0 + 4) - *(int*)a0) / 40);
	internal static unsafe void ReleaseRecordsL(global::std.NodeVectorL* a0) => global::NativeInterop.ClearNodeVectorL(a0);
	internal static unsafe global::std.NodeItemM* GetRecordAtM(global::std.NodeVectorM* a0, uint _Pos) => (std.NodeItemM*)(((int)_Pos * 40) + *(int*)a0);
	internal static unsafe uint GetRecordCountM(global::std.NodeVectorM* a0) => (uint)((*(int*)((nint)a0 + 4) - *(int*)a0) / 40);
	internal static unsafe void ReleaseRecordsM(global::std.NodeVectorM* a0) => global::NativeInterop.ClearNodeVectorM(a0);
	internal static unsafe global::std.NodeItemN* GetRecordAtN(global::std.NodeVectorN* a0, uint _Pos) => (std.NodeItemN*)(((int)_Pos * 40) + *(int*)a0);
	internal static unsafe uint GetRecordCountN(global::std.NodeVectorN* a0) => (uint)((*(int*)((nint)a0 + 4) - *(int*)a0) / 40);
	internal static unsafe void ReleaseRecordsN(global::std.NodeVectorN* a0) => global::NativeInterop.ClearNodeVectorN(a0);
	internal static unsafe global::std.NodeItemO* GetRecordAtO(global::std.NodeVectorO* a0, uint _Pos) => (std.NodeItemO*)(((int)_Pos * 40) + *(int*)a0);
	internal static unsafe uint GetRecordCountO(global::std.NodeVectorO* a0) => (uint)((*(int*)((nint)a0 + 4) - *(int*)a0) / 40);
	internal static unsafe void ReleaseRecordsO(global::std.NodeVectorO* a0) => global::NativeInterop.ClearNodeVectorO(a0);
	internal static unsafe global::std.NodeCastK* ReinterpretAsRecordIteratorP(global::std.NodeRefH* a0) => (std.NodeCastK*)a0;
	/// <summary>
	/// Reads the same first word as GetExceptionPointer.
	/// </summary>
	internal static unsafe global::Fenvaza.DeviceModelServices.Infrastructure.Exceptions.Exception* GetExceptionPointerB(global::std.xh* a0) => (Fenvaza.DeviceModelServices.Infrastructure.Exceptions.Exception*)*(int*)a0;
	internal static unsafe global::Fenvaza.DeviceModelServices.Infrastructure.Exceptions.Exception* GetExceptionPointerC(global::std.xh* a0) => (Fenvaza.DeviceModelServices.Infrastructure.Exceptions.Exception*)*(int*)a0;
	/// <summary>
	/// Uses the same 40-byte indexing; _Pos must stay below GetRecordCountQ.
	/// </summary>
	internal static unsafe global::std.NodeItemP* GetRecordAtQ(global::std.NodeVectorP* a0, uint _Pos) => (std.NodeItemP*)(((int)_Pos * 40) + *(int*)a0);
	internal static unsafe uint GetRecordCountQ(global::std.NodeVectorP* a0) => (uint)((*(int*)((nint)a0 + 4) - *(int*)a0) / 40);
	internal static unsafe void ReleaseRecordsQ(global::std.NodeVectorP* a0) => global::NativeInterop.ClearNodeVectorP(a0);
	internal static unsafe global::std.NodeItemQ* GetRecordAtR(global::std.NodeVectorQ* a0, uint _Pos) => (std.NodeItemQ*)(((int)_Pos * 40) + *(int*)a0);
	internal static unsafe uint GetRecordCountR(global::std.NodeVectorQ* a0) => (uint)((*(int*)((nint)a0 + 4) - *(int*)a0) / 40);
	internal static unsafe void ReleaseRecordsR(global::std.NodeVectorQ* a0) => global::NativeInterop.ClearNodeVectorQ(a0);
	internal static unsafe global::std.NodeItemS* GetRecordAtS(global::std.NodeVectorS* a0, uint _Pos) => (std.NodeItemS*)(((int)_Pos * 40) + *(int*)a0);
	internal static unsafe uint GetRecordCountS(global::std.NodeVectorS* a0) => (uint)((*(int*)((nint)a0 + 4) - *(int*)a0) / 40);
	internal static unsafe void ReleaseRecordsS(global::std.NodeVectorS* a0) => global::NativeInterop.ClearNodeVectorR(a0);
	/// <summary>
	/// True when both adapter iterators store the same 32-bit position.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsSameAdapterIterator(global::std.IteratorA* a0, global::std.IteratorA* _Right) => *(int*)a0 == *(int*)_Right;
	internal static unsafe global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** GetAdapterIteratorPointerB(global::std.IteratorA* a0) => (Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter**)*(int*)a0;
	/// <summary>
	/// Steps four bytes, which is one pointer slot in this 32-bit layout.
	/// </summary>
	internal static unsafe global::std.xm* AdvanceAdapterIterator(global::std.xm* a0)
	{
		*(int*)a0 = *(int*)a0 + 4;
		return a0;
	}
	/// <summary>
	/// Stores _Parg as the position; _Pvector is not read.
	/// </summary>
	internal static unsafe global::std.xm* ConstructAdapterIteratorFromPointer(global::std.xm* a0, global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** _Parg, global::std._Container_base0* _Pvector)
	{
		*(int*)a0 = (int)_Parg;
		return a0;
	}
	/// <summary>
	/// The three adapter pointer slots lie at offsets 0, 4 and 8, and these accessors return the
	/// slot addresses so callers can update them in place.
	/// </summary>
	internal static unsafe global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter*** GetAdapterEndSlot(global::std.VectorHolderA* a0) => (Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter***)&((byte*)a0)[8];
	internal static unsafe global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter*** GetAdapterBeginSlot(global::std.VectorHolderA* a0) => (Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter***)&((byte*)a0)[4];
	internal static unsafe global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter*** GetAdapterFirstSlot(global::std.VectorHolderA* a0) => (Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter***)a0;
	internal static unsafe global::std.NodeCastL* ReinterpretAsAdapterIteratorA(global::std.VectorHolderA* a0) => (std.NodeCastL*)a0;
	internal static unsafe global::std.VectorHolderB* ReinterpretAsAdapterIteratorB(global::std.VectorHolderA* a0) => (std.VectorHolderB*)a0;
	/// <summary>
	/// Zeroes all three adapter pointer slots.
	/// </summary>
	internal static unsafe global::std.VectorHolderA* InitializeAdapterSlots(global::std.VectorHolderA* a0)
	{
		*(int*)a0 = 0;
		*(int*)((nint)a0 + 4) = 0;
		*(int*)((nint)a0 + 8) = 0;
		return a0;
	}
	/// <summary>
	/// Frees one 24-byte block whose address is the holder's first word; the word itself is not
	/// cleared.
	/// </summary>
	internal static unsafe void ReleaseAdapterBuffer(global::std.ListHolderA* a0) => global::NativeInterop.FreeAligned((void*)*(int*)a0, 1U, 24U);
	/// <summary>
	/// _Parg is not read. Zeroes both words, then stores eqf's result in the first word.
	/// </summary>
	internal static unsafe global::std.IteratorB* InitializeEmptyCollectionC(global::std.IteratorB* a0, global::std.ListArgA* _Parg)
	{
		*(int*)a0 = 0;
		*(int*)((nint)a0 + 4) = 0;
		*(int*)a0 = global::NativeInterop.eqf((std.ListHolderA*)a0);
		return a0;
	}
	/// <summary>
	/// Uses 40-byte records again; the release below goes through ClearNodeVectorS.
	/// </summary>
	internal static unsafe global::std.NodeItemR* GetRecordAtT(global::std.NodeVectorR* a0, uint _Pos) => (std.NodeItemR*)(((int)_Pos * 40) + *(int*)a0);
	internal static unsafe uint GetRecordCountT(global::std.NodeVectorR* a0) => (uint)((*(int*)((nint)a0 + 4) - *(int*)a0) / 40);
	internal static unsafe void ReleaseRecordsT(global::std.NodeVectorR* a0) => global::NativeInterop.ClearNodeVectorS(a0);
	/// <summary>
	/// When the first word is non-null, walks [first, last) in 28-byte steps calling fwr on each
	/// element, then frees the buffer and zeroes all three words, so a second call does nothing.
	/// For first 0x2000, last 0x2038 and end 0x2070, fwr runs twice and FreeAligned receives a
	/// count of 112 / 28 = 4.
	/// </summary>
	internal static unsafe void ReleaseActionArgumentsB(global::std.ArgumentStorage* a0)
	{
		global::Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* __first = (Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument*)*(int*)a0;
		if ((global::Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument*)null != __first)
		{
			global::Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* __last = (Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument*)*(int*)((nint)a0 + 4);
			for (global::Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument* __cur = __first; __cur != __last; __cur = (Fenvaza.DeviceModelServices.Datatypes.External.ActionArgument*)((nint)__cur + 28))
			{
				global::NativeInterop.fwr(__cur);
			}
			// The count comes from end of storage at offset 8, not from last, so the full capacity
			// is released, including slots never constructed.
			global::NativeInterop.FreeAligned(__first, (uint)((*(int*)((nint)a0 + 8) - (int)__first) / 28), 28U);
			*(int*)a0 = 0;
			*(int*)((nint)a0 + 4) = 0;
			*(int*)((nint)a0 + 8) = 0;
		}
	}
	/// <summary>
	/// Uses the same pattern with 40-byte MonitoredItemSpecifier elements: fxm on each live
	/// element, FreeAligned on the whole capacity, then the three words are zeroed. A null first
	/// word skips everything.
	/// </summary>
	internal static unsafe void ReleaseMonitoredItemsB(global::std.MonitoredItemVector* a0)
	{
		global::Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* __first = (Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier*)*(int*)a0;
		if ((global::Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier*)null != __first)
		{
			global::Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* __last = (Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier*)*(int*)((nint)a0 + 4);
			for (global::Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* __cur = __first; __cur != __last; __cur = (Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier*)((nint)__cur + 40))
			{
				global::NativeInterop.fxm(__cur);
			}
			global::NativeInterop.FreeAligned(__first, (uint)((*(int*)((nint)a0 + 8) - (int)__first) / 40), 40U);
			*(int*)a0 = 0;
			*(int*)((nint)a0 + 4) = 0;
			*(int*)((nint)a0 + 8) = 0;
		}
	}
	/// <summary>
	/// Uses 44-byte WriteSpecifier elements, each passed to gdc before the buffer is freed. For
	/// first 0x5000 and end of storage 0x5058 the freed count is 88 / 44 = 2.
	/// </summary>
	internal static unsafe void ReleaseWriteSpecifiersB(global::std.WriteSpecifierList* a0)
	{
		global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* __first = (Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier*)*(int*)a0;
		if ((global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier*)null != __first)
		{
			global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* __last = (Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier*)*(int*)((nint)a0 + 4);
			for (global::Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier* __cur = __first; __cur != __last; __cur = (Fenvaza.DeviceModelServices.Datatypes.External.WriteSpecifier*)((nint)__cur + 44))
			{
				global::NativeInterop.gdc(__cur);
			}
			global::NativeInterop.FreeAligned(__first, (uint)((*(int*)((nint)a0 + 8) - (int)__first) / 44), 44U);
			*(int*)a0 = 0;
			*(int*)((nint)a0 + 4) = 0;
			*(int*)((nint)a0 + 8) = 0;
		}
	}
	/// <summary>
	/// Uses 44-byte ReadSpecifier elements, each passed to fyh; the capacity count and the zeroing
	/// follow the other release methods.
	/// </summary>
	internal static unsafe void ReleaseReadSpecifiersB(global::std.ReadSpecifierVector* a0)
	{
		global::Fenvaza.DeviceModelServices.Datatypes.External.ReadSpecifier* __first = (Fenvaza.DeviceModelServices.Datatypes.External.ReadSpecifier*)*(int*)a0;
		if ((global::Fenvaza.DeviceModelServices.Datatypes.External.ReadSpecifier*)null != __first)
		{
			global::Fenvaza.DeviceModelServices.Datatypes.External.ReadSpecifier* __last = (Fenvaza.DeviceModelServices.Datatypes.External.ReadSpecifier*)*(int*)((nint)a0 + 4);
			for (global::Fenvaza.DeviceModelServices.Datatypes.External.ReadSpecifier* __cur = __first; __cur != __last; __cur = (Fenvaza.DeviceModelServices.Datatypes.External.ReadSpecifier*)((nint)__cur + 44))
			{
				global::NativeInterop.fyh(__cur);
			}
			global::NativeInterop.FreeAligned(__first, (uint)((*(int*)((nint)a0 + 8) - (int)__first) / 44), 44U);
			*(int*)a0 = 0;
			*(int*)((nint)a0 + 4) = 0;
			*(int*)((nint)a0 + 8) = 0;
		}
	}
	/// <summary>
	/// All three arguments are ignored, and the buffer is left unchanged.
	/// </summary>
	internal static unsafe void NoOpAdapterRangeAssign(global::std.CapacityHolder* a0, global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** __formal, global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** a2)
	{
	}
	/// <summary>
	/// Frees a buffer of 4-byte values with no per-element call. The capacity is (end - first)
	/// &gt;&gt; 2; for example, first 0x3000 and end 0x3010 give 16 &gt;&gt; 2 = 4. All three words
	/// are then zeroed, and a zero first word skips the whole body.
	/// </summary>
	internal static unsafe void ReleaseUintBufferB(global::std.CapacityHolder* a0)
	{
		uint __tmp0 = (uint)*(int*)a0;
		if (0U != __tmp0)
		{
			global::NativeInterop.FreeAligned((void*)__tmp0, (uint)((int)((uint)*(int*)((nint)a0 + 8) - __tmp0) >> 2), 4U);
			*(int*)a0 = 0;
			*(int*)((nint)a0 + 4) = 0;
			*(int*)((nint)a0 + 8) = 0;
		}
	}
	/// <summary>
	/// Returns true only when first &lt;= _Ptr &lt; last, with both comparisons on unsigned 32-bit
	/// values. A pointer equal to last, or any pointer when both words are zero, yields false. The
	/// upper bound is tested first, and the lower bound is tested only when the upper test passes.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsInUintRange(global::std.CapacityHolder* a0, global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** _Ptr)
	{
		int __tmp0;
		if ((uint)_Ptr < (uint)(*(int*)((nint)a0 + 4)))
		{
			__tmp0 = ((uint)(*(int*)a0) <= (uint)_Ptr) ? 1 : 0;
		}
		else
		{
			__tmp0 = 0;
		}
		return (byte)__tmp0 != 0;
	}
	/// <summary>
	/// Always runs gdm on a0; the 12-byte storage is freed only when bit 0 of __flags is set, and
	/// a0 is returned either way.
	/// </summary>
	internal static unsafe void* DeleteLegacyDownloadSequence(global::Fenvaza.DeviceModelServices.Datatypes.External.LegacyDownloadSequence* a0, uint __flags)
	{
		global::NativeInterop.gdm(a0);
		if (0U != (__flags & 1U))
		{
			global::NativeInterop.delete(a0, 12U);
		}
		return a0;
	}
	/// <summary>
	/// Reads the word at byte offset 36 and returns it as a pointer. IsIteratorEmpty tests the same
	/// word, so it reports empty exactly when this getter would return null.
	/// </summary>
	internal static unsafe global::std.aat* GetIteratorEndPointer(global::std.yd* a0) => (std.aat*)*(int*)&((byte*)a0)[36];
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsIteratorEmpty(global::std.yd* a0) => *(int*)&((byte*)a0)[36] == 0;
	/// <summary>
	/// Each remaining getter and test pair shares the offset-36 word of its own type: the getter
	/// returns it as a pointer, and the test is true when it is zero.
	/// </summary>
	internal static unsafe global::std.aau* GetIteratorEndPointerB(global::std.ye* a0) => (std.aau*)*(int*)&((byte*)a0)[36];
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsIteratorEmptyB(global::std.ye* a0) => *(int*)&((byte*)a0)[36] == 0;
	internal static unsafe global::std.aav* GetIteratorEndPointerC(global::std.yf* a0) => (std.aav*)*(int*)&((byte*)a0)[36];
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsIteratorEmptyC(global::std.yf* a0) => *(int*)&((byte*)a0)[36] == 0;
	internal static unsafe global::std.aaw* GetIteratorEndPointerD(global::std.yh* a0) => (std.aaw*)*(int*)&((byte*)a0)[36];
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsIteratorEmptyD(global::std.yh* a0) => *(int*)&((byte*)a0)[36] == 0;
	internal static unsafe global::std.aax* GetIteratorEndPointerE(global::std.yi* a0) => (std.aax*)*(int*)&((byte*)a0)[36];
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsIteratorEmptyE(global::std.yi* a0) => *(int*)&((byte*)a0)[36] == 0;
	internal static unsafe global::std.aay* GetIteratorEndPointerF(global::std.yj* a0) => (std.aay*)*(int*)&((byte*)a0)[36];
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsIteratorEmptyF(global::std.yj* a0) => *(int*)&((byte*)a0)[36] == 0;
	internal static unsafe global::std.aaz* GetIteratorEndPointerG(global::std.yk* a0) => (std.aaz*)*(int*)&((byte*)a0)[36];
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsIteratorEmptyG(global::std.yk* a0) => *(int*)&((byte*)a0)[36] == 0;
	internal static unsafe global::std.aba* GetIteratorEndPointerH(global::std.yl* a0) => (std.aba*)*(int*)&((byte*)a0)[36];
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsIteratorEmptyH(global::std.yl* a0) => *(int*)&((byte*)a0)[36] == 0;
	internal static unsafe global::std.abb* GetIteratorEndPointerI(global::std.ym* a0) => (std.abb*)*(int*)&((byte*)a0)[36];
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsIteratorEmptyI(global::std.ym* a0) => *(int*)&((byte*)a0)[36] == 0;
	internal static unsafe global::std.abc* GetIteratorEndPointerJ(global::std.yn* a0) => (std.abc*)*(int*)&((byte*)a0)[36];
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsIteratorEmptyJ(global::std.yn* a0) => *(int*)&((byte*)a0)[36] == 0;
	internal static unsafe global::std.abd* GetIteratorEndPointerK(global::std.yo* a0) => (std.abd*)*(int*)&((byte*)a0)[36];
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsIteratorEmptyK(global::std.yo* a0) => *(int*)&((byte*)a0)[36] == 0;
	internal static unsafe global::std.abe* GetIteratorEndPointerL(global::std.yp* a0) => (std.abe*)*(int*)&((byte*)a0)[36];
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsIteratorEmptyL(global::std.yp* a0) => *(int*)&((byte*)a0)[36] == 0;
	internal static unsafe global::std.abf* GetIteratorEndPointerM(global::std.yq* a0) => (std.abf*)*(int*)&((byte*)a0)[36];
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsIteratorEmptyM(global::std.yq* a0) => *(int*)&((byte*)a0)[36] == 0;
	/// <summary>
	/// Reads the word at offset 36 of NodeRefA as a pointer; a zero word gives null.
	/// </summary>
	internal static unsafe global::std.abg* GetIteratorEndPointerN(global::std.NodeRefA* a0) => (std.abg*)*(int*)&((byte*)a0)[36];
}
