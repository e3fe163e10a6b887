internal unsafe partial class NativeInterop
{
	/// <summary>
	/// Returns the Value pointer-to-pointer it was given without reading through it, so a null
	/// argument comes back as null; the Identity helpers that follow all have this pass-through
	/// shape.
	/// </summary>
	internal static global::Fenvaza.DeviceModelServices.Datatypes.External.Value** IdentityValuePtrPtr(global::Fenvaza.DeviceModelServices.Datatypes.External.Value** _Arg)
	{
		return _Arg;
	}
	
	/// <summary>
	/// Hands back the UploadResult pointer unchanged; nothing is dereferenced or copied.
	/// </summary>
	internal static global::Fenvaza.DeviceModelServices.Datatypes.External.UploadResult* IdentityUploadResultPtr(global::Fenvaza.DeviceModelServices.Datatypes.External.UploadResult* _Arg)
	{
		return _Arg;
	}
	
	/// <summary>
	/// Pass-through for a DownloadResult pointer: the address returned is the address received.
	/// </summary>
	internal static global::Fenvaza.DeviceModelServices.Datatypes.External.DownloadResult* IdentityDownloadResultPtr(global::Fenvaza.DeviceModelServices.Datatypes.External.DownloadResult* _Arg)
	{
		return _Arg;
	}
	
	/// <summary>
	/// Returns its EditContext pointer as is, with no check for null.
	/// </summary>
	internal static global::Fenvaza.DeviceModelServices.Datatypes.External.EditContext* IdentityEditContextPtr(global::Fenvaza.DeviceModelServices.Datatypes.External.EditContext* _Arg)
	{
		return _Arg;
	}
	
	/// <summary>
	/// Returns the CommitResult pointer unchanged.
	/// </summary>
	internal static global::Fenvaza.DeviceModelServices.Datatypes.External.CommitResult* IdentityCommitResultPtr(global::Fenvaza.DeviceModelServices.Datatypes.External.CommitResult* _Arg)
	{
		return _Arg;
	}
	
	/// <summary>
	/// Returns the ParameterVector pointer unchanged, so the caller keeps working on the same
	/// storage.
	/// </summary>
	internal static global::std.ParameterVector* IdentityQbPtr(global::std.ParameterVector* _Arg)
	{
		return _Arg;
	}
	
	/// <summary>
	/// Returns the NativeRange pointer unchanged.
	/// </summary>
	internal static global::std.NativeRange* IdentityQyPtr(global::std.NativeRange* _Arg)
	{
		return _Arg;
	}
	
	/// <summary>
	/// Returns the LegacyDownloadSequence pointer unchanged; InitAbpFromLegacySequence further down
	/// is where such a pointer actually gets stored.
	/// </summary>
	internal static global::Fenvaza.DeviceModelServices.Datatypes.External.LegacyDownloadSequence* IdentityLegacyDownloadSequencePtr(global::Fenvaza.DeviceModelServices.Datatypes.External.LegacyDownloadSequence* _Arg)
	{
		return _Arg;
	}
	
	/// <summary>
	/// Returns the TemplateVector pointer unchanged.
	/// </summary>
	internal static global::std.TemplateVector* IdentityRmPtr(global::std.TemplateVector* _Arg)
	{
		return _Arg;
	}
	
	/// <summary>
	/// Returns the EddFileVector pointer unchanged.
	/// </summary>
	internal static global::std.EddFileVector* IdentityMbPtr(global::std.EddFileVector* _Arg)
	{
		return _Arg;
	}
	
	/// <summary>
	/// Returns the ContainerState pointer unchanged.
	/// </summary>
	internal static global::std.ContainerState* IdentityCnPtr(global::std.ContainerState* _Arg)
	{
		return _Arg;
	}
	
	/// <summary>
	/// Returns the Error pointer-to-pointer unchanged, leaving both levels of indirection
	/// untouched.
	/// </summary>
	internal static global::Fenvaza.DeviceModelServices.Errors.Error** IdentityErrorPtrPtr(global::Fenvaza.DeviceModelServices.Errors.Error** _Arg)
	{
		return _Arg;
	}
	
	/// <summary>
	/// Clears the first 12 bytes of the NodeCastB with three 4-byte zero writes at offsets 0, 4 and
	/// 8. It returns the same pointer so the call can sit inside an expression. The tag argument
	/// only selects this overload and is not read, and the target must have at least 12 writable
	/// bytes.
	/// </summary>
	internal static global::std.NodeCastB* ZeroInitAcgHeader(global::std.NodeCastB* a, global::std._Zero_then_variadic_args_t tag)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	/// <summary>
	/// Returns the NodeLinkA pointer-to-pointer unchanged.
	/// </summary>
	internal static global::std.NodeLinkA** IdentityAchPtrPtr(global::std.NodeLinkA** _Val)
	{
		return _Val;
	}
	
	/// <summary>
	/// Takes a constructor object and a slot pointer but performs no work; the slot and whatever it
	/// points to are left as they were.
	/// </summary>
	internal static void ReleaseAeoAchPtr(global::std.NodeConstructorA* a, global::std.NodeLinkA** _Ptr)
	{
	}
	
	/// <summary>
	/// Zeroes only 8 bytes, at offsets 0 and 4, unlike the 12-byte headers elsewhere in this class.
	/// oneTag, _Val1 and _Val2 are accepted but never read, so nothing from them reaches the new
	/// header.
	/// </summary>
	internal static global::std.ListPairA* ZeroInitAgfHeader
	(
		global::std.ListPairA* a,
		global::std._One_then_variadic_args_t oneTag,
		global::std.ListArgA* _Val1,
		global::std._Zero_then_variadic_args_t* _Val2
	)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		return a;
	}
	
	/// <summary>
	/// Moves a contiguous run of DeviceCommunicationAdapter pointers to _Ptr and returns the slot
	/// just past the last one written, which lets a caller chain further writes. a is not
	/// consulted, so _Ptr must already have room.
	/// </summary>
	internal static global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** MoveDeviceAdapterRangeToPtr
	(
		global::std.CapacityHolder* a,
		global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** _First,
		global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** _Last,
		global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** _Ptr
	)
	{
		// _Count is a byte length, not an element count, because the difference is taken on byte
		// pointers. With 4-byte pointers, three entries give 12 bytes; _First equal to _Last gives
		// 0, and the method then returns _Ptr unchanged.
		global::System.UInt32 _Count = (global::System.UInt32)((byte*)_Last - (byte*)_First);
		// memmove keeps the result correct when source and destination overlap, as they do when
		// entries inside one buffer are shifted.
		NativeInterop.memmove(_Ptr, _First, _Count);
		// Adding the byte count to _Ptr yields the end of the destination run; in the 12-byte
		// example that is three entries past _Ptr.
		return (global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter**)((byte*)_Ptr + _Count);
	}
	
	/// <summary>
	/// Accepts an adapter range and a holder and does nothing with them; the pointers in [_First,
	/// _Last) stay as they are and no adapter is released here.
	/// </summary>
	internal static void ReleaseDeviceAdapterRange
	(
		global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** _First,
		global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** _Last,
		global::std.VectorHolderB* _Al
	)
	{
	}
	
	/// <summary>
	/// Runs the DestroyNodeRefE teardown on every 40-byte element in the half-open range [_First,
	/// _Last). _Al is passed in but not used, and DestroyYyRangeWithAlloc below performs the same
	/// walk.
	/// </summary>
	internal static void DestroyYvRange(global::std.NodeItemA* _First, global::std.NodeItemA* _Last, global::std.NodeAllocA* _Al)
	{
		global::std.NodeItemA* i = _First;
		
		// The loop below is do-while, so this guard is what stops an empty range from still
		// destroying the element at _First.
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				// Each element is handed to DestroyNodeRefE through a cast, so an element must
				// begin with a NodeRefE layout.
				NativeInterop.DestroyNodeRefE((global::std.NodeRefE*)i);
				// Because the cursor advances by exactly 40 bytes, _Last must sit a whole number
				// of elements after _First, or the inequality never fails and the walk runs past
				// the end. For example, _First at 1000 and _Last at 1120 visits 1000, 1040 and
				// 1080.
				i = (global::std.NodeItemA*)((byte*)i + 40);
			} while ((global::System.IntPtr)i != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// Same walk as DestroyYvRange over NodeItemB elements, with DestroyNodeRefD as the per-element
	/// teardown; DestroyZaRangeWithAlloc is its counterpart.
	/// </summary>
	internal static void DestroyYuRange(global::std.NodeItemB* _First, global::std.NodeItemB* _Last, global::std.NodeAllocB* _Al)
	{
		global::std.NodeItemB* i = _First;
		
		// Skipping the do-while when both ends match keeps an empty range from touching memory.
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefD((global::std.NodeRefD*)i);
				// Fixed 40-byte stride; the range length has to be a multiple of 40.
				i = (global::std.NodeItemB*)((byte*)i + 40);
			} while ((global::System.IntPtr)i != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// Destroys every NodeItemC in [_First, _Last) with DestroyNodeRefC, matching
	/// DestroyZcRangeWithAlloc; the allocator argument is ignored.
	/// </summary>
	internal static void DestroyYtRange(global::std.NodeItemC* _First, global::std.NodeItemC* _Last, global::std.NodeAllocC* _Al)
	{
		global::std.NodeItemC* i = _First;
		
		// Empty-range guard for the do-while below.
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefC((global::std.NodeRefC*)i);
				// Steps one 40-byte element at a time until the cursor equals _Last.
				i = (global::std.NodeItemC*)((byte*)i + 40);
			} while ((global::System.IntPtr)i != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// NodeItemD elements are torn down through DestroyNodeRefB; DestroyZgRangeWithAlloc does the
	/// same work.
	/// </summary>
	internal static void DestroyYsRange(global::std.NodeItemD* _First, global::std.NodeItemD* _Last, global::std.NodeAllocD* _Al)
	{
		global::std.NodeItemD* i = _First;
		
		// Without this check an empty range would still make one destroy call.
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefB((global::std.NodeRefB*)i);
				// 40-byte step; the loop ends only on an exact match with _Last.
				i = (global::std.NodeItemD*)((byte*)i + 40);
			} while ((global::System.IntPtr)i != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// NodeItemE elements go through DestroyNodeRefA, matching DestroyZiRangeWithAlloc.
	/// </summary>
	internal static void DestroyYrRange(global::std.NodeItemE* _First, global::std.NodeItemE* _Last, global::std.NodeAllocE* _Al)
	{
		global::std.NodeItemE* i = _First;
		
		// Empty-range guard.
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefA((global::std.NodeRefA*)i);
				// Advance to the next 40-byte element.
				i = (global::std.NodeItemE*)((byte*)i + 40);
			} while ((global::System.IntPtr)i != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// NodeItemF elements are destroyed with DestroyNodeRefG, the same pairing used by
	/// DestroyZkRangeWithAlloc.
	/// </summary>
	internal static void DestroyYqRange(global::std.NodeItemF* _First, global::std.NodeItemF* _Last, global::std.NodeAllocF* _Al)
	{
		global::std.NodeItemF* i = _First;
		
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefG((global::std.NodeRefG*)i);
				i = (global::std.NodeItemF*)((byte*)i + 40);
			} while ((global::System.IntPtr)i != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// NodeItemG elements use DestroyNodeRefH, as in DestroyZmRangeWithAlloc.
	/// </summary>
	internal static void DestroyYpRange(global::std.NodeItemG* _First, global::std.NodeItemG* _Last, global::std.NodeAllocG* _Al)
	{
		global::std.NodeItemG* i = _First;
		
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefH((global::std.NodeRefH*)i);
				// 40-byte stride, as in every range walk in this class.
				i = (global::std.NodeItemG*)((byte*)i + 40);
			} while ((global::System.IntPtr)i != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// NodeItemH elements use DestroyNodeRefI, as in DestroyZoRangeWithAlloc.
	/// </summary>
	internal static void DestroyYoRange(global::std.NodeItemH* _First, global::std.NodeItemH* _Last, global::std.NodeAllocH* _Al)
	{
		global::std.NodeItemH* i = _First;
		
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefI((global::std.NodeRefI*)i);
				i = (global::std.NodeItemH*)((byte*)i + 40);
			} while ((global::System.IntPtr)i != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// NodeItemI elements use DestroyNodeRefJ, as in DestroyZqRangeWithAlloc.
	/// </summary>
	internal static void DestroyYnRange(global::std.NodeItemI* _First, global::std.NodeItemI* _Last, global::std.NodeAllocI* _Al)
	{
		global::std.NodeItemI* i = _First;
		
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefJ((global::std.NodeRefJ*)i);
				i = (global::std.NodeItemI*)((byte*)i + 40);
			} while ((global::System.IntPtr)i != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// NodeItemJ elements use DestroyNodeRefK; this class has no WithAlloc variant for this type.
	/// </summary>
	internal static void DestroyYmRange(global::std.NodeItemJ* _First, global::std.NodeItemJ* _Last, global::std.NodeAllocJ* _Al)
	{
		global::std.NodeItemJ* i = _First;
		
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefK((global::std.NodeRefK*)i);
				i = (global::std.NodeItemJ*)((byte*)i + 40);
			} while ((global::System.IntPtr)i != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// NodeItemK elements use DestroyNodeRefL.
	/// </summary>
	internal static void DestroyYlRange(global::std.NodeItemK* _First, global::std.NodeItemK* _Last, global::std.NodeAllocK* _Al)
	{
		global::std.NodeItemK* i = _First;
		
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefL((global::std.NodeRefL*)i);
				i = (global::std.NodeItemK*)((byte*)i + 40);
			} while ((global::System.IntPtr)i != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// NodeItemL elements use DestroyNodeRefM.
	/// </summary>
	internal static void DestroyYkRange(global::std.NodeItemL* _First, global::std.NodeItemL* _Last, global::std.NodeAllocL* _Al)
	{
		global::std.NodeItemL* i = _First;
		
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefM((global::std.NodeRefM*)i);
				i = (global::std.NodeItemL*)((byte*)i + 40);
			} while ((global::System.IntPtr)i != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// NodeItemM elements use DestroyNodeRefN.
	/// </summary>
	internal static void DestroyYjRange(global::std.NodeItemM* _First, global::std.NodeItemM* _Last, global::std.NodeAllocM* _Al)
	{
		global::std.NodeItemM* i = _First;
		
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefN((global::std.NodeRefN*)i);
				i = (global::std.NodeItemM*)((byte*)i + 40);
			} while ((global::System.IntPtr)i != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// NodeItemN elements use DestroyNodeRefR; DestroyYiElement and DestroyYiPtr apply the same
	/// routine to a single element.
	/// </summary>
	internal static void DestroyYiRange(global::std.NodeItemN* _First, global::std.NodeItemN* _Last, global::std.NodeAllocN* _Al)
	{
		global::std.NodeItemN* i = _First;
		
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefR((global::std.NodeRefR*)i);
				i = (global::std.NodeItemN*)((byte*)i + 40);
			} while ((global::System.IntPtr)i != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// NodeItemO elements use DestroyNodeRefO.
	/// </summary>
	internal static void DestroyYhRange(global::std.NodeItemO* _First, global::std.NodeItemO* _Last, global::std.NodeAllocO* _Al)
	{
		global::std.NodeItemO* i = _First;
		
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefO((global::std.NodeRefO*)i);
				i = (global::std.NodeItemO*)((byte*)i + 40);
			} while ((global::System.IntPtr)i != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// NodeItemP elements use DestroyNodeRefP.
	/// </summary>
	internal static void DestroyYfRange(global::std.NodeItemP* _First, global::std.NodeItemP* _Last, global::std.NodeAllocP* _Al)
	{
		global::std.NodeItemP* i = _First;
		
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefP((global::std.NodeRefP*)i);
				i = (global::std.NodeItemP*)((byte*)i + 40);
			} while ((global::System.IntPtr)i != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// NodeItemQ elements use DestroyNodeRefQ.
	/// </summary>
	internal static void DestroyYeRange(global::std.NodeItemQ* _First, global::std.NodeItemQ* _Last, global::std.NodeAllocQ* _Al)
	{
		global::std.NodeItemQ* i = _First;
		
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefQ((global::std.NodeRefQ*)i);
				i = (global::std.NodeItemQ*)((byte*)i + 40);
			} while ((global::System.IntPtr)i != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// NodeItemS elements use DestroyNodeRefS; DestroyYdElement and DestroyYdPtr are the
	/// single-element forms.
	/// </summary>
	internal static void DestroyYdRange(global::std.NodeItemS* _First, global::std.NodeItemS* _Last, global::std.NodeAllocS* _Al)
	{
		global::std.NodeItemS* i = _First;
		
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefS((global::std.NodeRefS*)i);
				i = (global::std.NodeItemS*)((byte*)i + 40);
			} while ((global::System.IntPtr)i != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// Returns the SubscriptionNodeValue pointer unchanged.
	/// </summary>
	internal static global::std.SubscriptionNodeValue* IdentityAgiPtr(global::std.SubscriptionNodeValue* _Val)
	{
		return _Val;
	}
	
	/// <summary>
	/// Does nothing with the constructor or the value pointer; the value is not destroyed here.
	/// </summary>
	internal static void ReleaseAeoAgiPtr(global::std.NodeConstructorA* a, global::std.SubscriptionNodeValue* _Ptr)
	{
	}
	
	/// <summary>
	/// NodeItemR elements use DestroyNodeRefF, with the same guard and 40-byte stride as the other
	/// range walks.
	/// </summary>
	internal static void DestroyYwRange(global::std.NodeItemR* _First, global::std.NodeItemR* _Last, global::std.NodeAllocR* _Al)
	{
		global::std.NodeItemR* i = _First;
		
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefF((global::std.NodeRefF*)i);
				i = (global::std.NodeItemR*)((byte*)i + 40);
			} while ((global::System.IntPtr)i != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// Copies the pointer held in *b into the slot *_Ptr, but only when _Ptr is non-null; with a
	/// null slot, b is not read and nothing changes. The pointer itself is copied, not what it
	/// points to, and a is not used.
	/// </summary>
	internal static void AssignAchPtrFromPtr(global::std.NodeConstructorA* a, global::std.NodeLinkA** _Ptr, global::std.NodeLinkA** b)
	{
		if (_Ptr != null)
		{
			*_Ptr = *b;
		}
	}
	
	/// <summary>
	/// Same 12-byte zeroing as ZeroInitAcgHeader, applied to NodeVectorA; returns its argument.
	/// </summary>
	internal static global::std.NodeVectorA* ZeroInitYxHeader(global::std.NodeVectorA* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	/// <summary>
	/// Zeroes the three 4-byte fields of a NodeVectorB and returns it.
	/// </summary>
	internal static global::std.NodeVectorB* ZeroInitYzHeader(global::std.NodeVectorB* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	internal static global::std.NodeVectorC* ZeroInitZbHeader(global::std.NodeVectorC* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	internal static global::std.NodeVectorD* ZeroInitZfHeader(global::std.NodeVectorD* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	/// <summary>
	/// Zeroes the three 4-byte fields of a NodeVectorE.
	/// </summary>
	internal static global::std.NodeVectorE* ZeroInitZhHeader(global::std.NodeVectorE* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	internal static global::std.NodeVectorF* ZeroInitZjHeader(global::std.NodeVectorF* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	internal static global::std.NodeVectorG* ZeroInitZlHeader(global::std.NodeVectorG* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	/// <summary>
	/// Zeroes the three 4-byte fields of a NodeVectorH.
	/// </summary>
	internal static global::std.NodeVectorH* ZeroInitZnHeader(global::std.NodeVectorH* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	internal static global::std.NodeVectorI* ZeroInitZpHeader(global::std.NodeVectorI* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	internal static global::std.NodeVectorJ* ZeroInitZrHeader(global::std.NodeVectorJ* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	/// <summary>
	/// Zeroes the three 4-byte fields of a NodeVectorK.
	/// </summary>
	internal static global::std.NodeVectorK* ZeroInitZtHeader(global::std.NodeVectorK* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	internal static global::std.NodeVectorL* ZeroInitZvHeader(global::std.NodeVectorL* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	internal static global::std.NodeVectorM* ZeroInitZxHeader(global::std.NodeVectorM* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	/// <summary>
	/// Clears the NodeVectorN header. Offsets 0 and 4 are the bounds ZzRangeContainsAaa tests, and
	/// offset 8 is the far end ZzSize measures from offset 0. All three at zero make ZzSize,
	/// ZzCount and the starting size inside ZzGrowCapacity come out as 0.
	/// </summary>
	internal static global::std.NodeVectorN* ZeroInitZzHeader(global::std.NodeVectorN* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	/// <summary>
	/// Destroys a single NodeItemN with DestroyNodeRefR, the same call each step of DestroyYiRange
	/// makes.
	/// </summary>
	internal static void DestroyYiElement(global::std.NodeItemN* a)
	{
		NativeInterop.DestroyNodeRefR((global::std.NodeRefR*)a);
	}
	
	/// <summary>
	/// Zeroes the three 4-byte fields of a NodeVectorO.
	/// </summary>
	internal static global::std.NodeVectorO* ZeroInitAabHeader(global::std.NodeVectorO* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	internal static global::std.NodeVectorP* ZeroInitAafHeader(global::std.NodeVectorP* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	/// <summary>
	/// Zeroes the three 4-byte fields of a NodeVectorQ.
	/// </summary>
	internal static global::std.NodeVectorQ* ZeroInitAahHeader(global::std.NodeVectorQ* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	/// <summary>
	/// Clears the NodeVectorS header used by AajRangeContainsAak, AajSize, AajCount and
	/// AajGrowCapacity, which all read these three 4-byte fields.
	/// </summary>
	internal static global::std.NodeVectorS* ZeroInitAajHeader(global::std.NodeVectorS* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	/// <summary>
	/// Single-element form of DestroyYdRange, calling DestroyNodeRefS.
	/// </summary>
	internal static void DestroyYdElement(global::std.NodeItemS* a)
	{
		NativeInterop.DestroyNodeRefS((global::std.NodeRefS*)a);
	}
	
	/// <summary>
	/// Zeroes 12 bytes of a NodeCastL and returns it.
	/// </summary>
	internal static global::std.NodeCastL* ZeroInitAamHeader(global::std.NodeCastL* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	/// <summary>
	/// Returns the VectorHolderB pointer unchanged.
	/// </summary>
	internal static global::std.VectorHolderB* IdentityAanPtr(global::std.VectorHolderB* a)
	{
		return a;
	}
	
	/// <summary>
	/// Reads the node pointer stored at the start of the NodeLinkB and returns the address 16 bytes
	/// into that node, where the value part begins. a must hold a valid node pointer because it is
	/// dereferenced without a check. GetSubscriptionIdFromNode uses the same 16-byte offset.
	/// </summary>
	internal static global::std.SubscriptionNodeValue* GetAciDataPointer(global::std.NodeLinkB* a)
	{
		return (global::std.SubscriptionNodeValue*)(*(byte**)a + 16);
	}
	
	/// <summary>
	/// Zeroes the three 4-byte fields of a NodeVectorR.
	/// </summary>
	internal static global::std.NodeVectorR* ZeroInitAarHeader(global::std.NodeVectorR* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	/// <summary>
	/// Identical pass-through to IdentityAgiPtr.
	/// </summary>
	internal static global::std.SubscriptionNodeValue* IdentityAgiPtrValue(global::std.SubscriptionNodeValue* _Val)
	{
		return _Val;
	}
	
	/// <summary>
	/// Forwards to DestroyNodeRefS with no extra steps.
	/// </summary>
	internal static void DestroyYdPtr(global::std.NodeRefS* a)
	{
		NativeInterop.DestroyNodeRefS(a);
	}
	
	/// <summary>
	/// Forwards to DestroyNodeRefR with no extra steps.
	/// </summary>
	internal static void DestroyYiPtr(global::std.NodeRefR* a)
	{
		NativeInterop.DestroyNodeRefR(a);
	}
	
	/// <summary>
	/// Zeroes the 12-byte NodeBlockA header; the NodeBlock initializers that follow use the same
	/// three writes.
	/// </summary>
	internal static global::std.NodeBlockA* ZeroInitAbmHeader(global::std.NodeBlockA* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	internal static global::std.NodeBlockB* ZeroInitAbnHeader(global::std.NodeBlockB* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	internal static global::std.NodeBlockC* ZeroInitAboHeader(global::std.NodeBlockC* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	internal static global::std.NodeBlockE* ZeroInitAbqHeader(global::std.NodeBlockE* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	/// <summary>
	/// Zeroes the three 4-byte fields of a NodeBlockF.
	/// </summary>
	internal static global::std.NodeBlockF* ZeroInitAbrHeader(global::std.NodeBlockF* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	internal static global::std.NodeBlockG* ZeroInitAbsHeader(global::std.NodeBlockG* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	internal static global::std.NodeBlockH* ZeroInitAbtHeader(global::std.NodeBlockH* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	internal static global::std.NodeBlockI* ZeroInitAbuHeader(global::std.NodeBlockI* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	/// <summary>
	/// Zeroes the three 4-byte fields of a NodeBlockJ.
	/// </summary>
	internal static global::std.NodeBlockJ* ZeroInitAbvHeader(global::std.NodeBlockJ* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	internal static global::std.NodeBlockK* ZeroInitAbwHeader(global::std.NodeBlockK* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	internal static global::std.NodeBlockL* ZeroInitAbxHeader(global::std.NodeBlockL* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	internal static global::std.NodeBlockM* ZeroInitAbyHeader(global::std.NodeBlockM* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	/// <summary>
	/// Zeroes the three 4-byte fields of a NodeBlockN.
	/// </summary>
	internal static global::std.NodeBlockN* ZeroInitAbzHeader(global::std.NodeBlockN* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	/// <summary>
	/// Clears NodeBlockO, including the offset-8 field whose address GetAcaDataPointer hands out,
	/// so a fresh block reads back a zero NodeItemN pointer there.
	/// </summary>
	internal static global::std.NodeBlockO* ZeroInitAcaHeader(global::std.NodeBlockO* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	/// <summary>
	/// Receives a NodeVectorN and a NodeItemN range and returns without touching any of them.
	/// </summary>
	internal static void NoOpZzAaaPair(global::std.NodeVectorN* a, global::std.NodeItemN* _First, global::std.NodeItemN* _Last)
	{
	}
	
	/// <summary>
	/// Reports whether _Ptr lies in the half-open range from the pointer at offset 0 to the pointer
	/// at offset 4 of the NodeVectorN. With bounds 1000 and 1080, 1040 is inside and 1080 is not. A
	/// zeroed header, with both bounds 0, puts every pointer outside.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool ZzRangeContainsAaa(global::std.NodeVectorN* a, global::std.NodeItemN* _Ptr)
	{
		if ((byte*)_Ptr < *(byte**)((byte*)a + 4) && (byte*)_Ptr >= *(byte**)a)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	/// <summary>
	/// Zeroes the three 4-byte fields of a NodeBlockP.
	/// </summary>
	internal static global::std.NodeBlockP* ZeroInitAcbHeader(global::std.NodeBlockP* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	internal static global::std.NodeBlockQ* ZeroInitAcdHeader(global::std.NodeBlockQ* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	/// <summary>
	/// Zeroes the three 4-byte fields of a NodeBlockR.
	/// </summary>
	internal static global::std.NodeBlockR* ZeroInitAceHeader(global::std.NodeBlockR* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	/// <summary>
	/// Clears NodeBlockS, including the offset-8 field that GetAcfDataPointer exposes.
	/// </summary>
	internal static global::std.NodeBlockS* ZeroInitAcfHeader(global::std.NodeBlockS* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	/// <summary>
	/// Takes a NodeVectorS and a NodeItemS range and does nothing.
	/// </summary>
	internal static void NoOpAajAakPair(global::std.NodeVectorS* a, global::std.NodeItemS* _First, global::std.NodeItemS* _Last)
	{
	}
	
	/// <summary>
	/// Same half-open test as ZzRangeContainsAaa, for NodeVectorS. It returns true only when the
	/// pointer at offset 0 is at or below _Ptr and _Ptr is below the pointer at offset 4.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool AajRangeContainsAak(global::std.NodeVectorS* a, global::std.NodeItemS* _Ptr)
	{
		if ((byte*)_Ptr < *(byte**)((byte*)a + 4) && (byte*)_Ptr >= *(byte**)a)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	/// <summary>
	/// Same computation as GetAciDataPointer: follow the node pointer in a and step 16 bytes in.
	/// </summary>
	internal static global::std.SubscriptionNodeValue* GetAciDataPointerWk(global::std.NodeLinkB* a)
	{
		return (global::std.SubscriptionNodeValue*)(*(byte**)a + 16);
	}
	
	/// <summary>
	/// Reinterprets the ListHolderA at its own address as a ListArgA; no bytes move.
	/// </summary>
	internal static global::std.ListArgA* CastAapToAaq(global::std.ListHolderA* a)
	{
		return (global::std.ListArgA*)a;
	}
	
	/// <summary>
	/// The SubscriptionId sits 16 bytes into the node, the same place GetAciDataPointer returns as
	/// the value start, so the key is the leading part of the node's value. The iterator argument
	/// is not read.
	/// </summary>
	internal static global::Fenvaza.DeviceModelServices.Datatypes.External.SubscriptionId* GetSubscriptionIdFromNode(global::std.IteratorB* a, global::std.NodeLinkA* _Pnode)
	{
		return (global::Fenvaza.DeviceModelServices.Datatypes.External.SubscriptionId*)((byte*)_Pnode + 16);
	}
	
	/// <summary>
	/// Stores the result of FindNodeByKey for _Keyval, with a passed to the search, into the first
	/// 4 bytes of b. It returns b, so the caller gets back the same NodeLinkB now carrying the
	/// lookup result.
	/// </summary>
	internal static global::std.NodeLinkB* CreateAciFromKey(global::std.IteratorB* a, global::std.NodeLinkB* b, global::Fenvaza.DeviceModelServices.Datatypes.External.SubscriptionId* _Keyval)
	{
		*(int*)b = NativeInterop.FindNodeByKey(a, _Keyval);
		return b;
	}
	
	/// <summary>
	/// Orders two SubscriptionIds by the values ExtractSubscriptionId yields for them, returning
	/// true only when the left value is strictly smaller. Equal ids compare false in both
	/// directions, so neither counts as less than the other.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool SubscriptionIdLess(global::std.ListArgA* a, global::Fenvaza.DeviceModelServices.Datatypes.External.SubscriptionId* _Left, global::Fenvaza.DeviceModelServices.Datatypes.External.SubscriptionId* _Right)
	{
		return NativeInterop.ExtractSubscriptionId(_Left) < NativeInterop.ExtractSubscriptionId(_Right);
	}
	
	/// <summary>
	/// Zeroes the three 4-byte fields of a NodeBlockT.
	/// </summary>
	internal static global::std.NodeBlockT* ZeroInitAcjHeader(global::std.NodeBlockT* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}
	
	/// <summary>
	/// Returns the AdapterAllocator pointer unchanged.
	/// </summary>
	internal static global::std.AdapterAllocator* IdentityAesPtr(global::std.AdapterAllocator* a)
	{
		return a;
	}
	
	/// <summary>
	/// Computes a new capacity for a NodeVectorN that must hold at least _Count elements. It grows
	/// the current capacity by half, or goes straight to _Count when that is larger.
	/// </summary>
	internal static global::System.UInt32 ZzGrowCapacity(global::std.NodeVectorN* a, global::System.UInt32 _Count)
	{
		global::System.UInt32 _Ret;
		// _Size is the capacity in elements: the bytes from the field at offset 0 to the field at
		// offset 8, divided by the 40-byte element size. A 400-byte span gives 10.
		global::System.UInt32 _Size = (global::System.UInt32)((*(int*)((byte*)a + 8) - *(int*)a) / 40);
		// Half the current capacity, rounded down: 5 for 10 and 0 for 1, so a one-element vector
		// grows only when _Count asks for more.
		global::System.UInt32 _Delta = (global::System.UInt32)(_Size / 2u);
		
		// Checks whether _Size + _Delta would pass the 107374182 cap without doing the addition,
		// so nothing wraps. For _Size 100000000 and _Delta 50000000, 57374182 < 100000000, so the
		// grown value is discarded.
		if (107374182u - _Delta < _Size)
		{
			// Zero here hands the decision to the _Count comparison below, so near the cap the
			// method returns exactly what was asked for.
			_Ret = 0u;
		}
		else
		{
			// Normal growth: a capacity of 10 becomes 15.
			_Ret = _Delta + _Size;
		}
		
		// Growth by half may still fall short. Capacity 10 asked for 20 elements gives 15 < 20, so
		// 20 is returned; _Count itself is not compared with the cap here.
		if (_Ret < _Count)
		{
			_Ret = _Count;
		}
		
		return _Ret;
	}
	
	/// <summary>
	/// Fixed element limit for NodeVectorN, the same constant ZzGrowCapacity caps at. 107374182
	/// elements of 40 bytes come to 4,294,967,280 bytes, which fits in a UInt32.
	/// </summary>
	internal static global::System.UInt32 ZzMaxSize(global::std.NodeVectorN* a)
	{
		return (global::System.UInt32)107374182u;
	}
	
	/// <summary>
	/// Counts the 40-byte slots between the field at offset 4 and the field at offset 8, unlike
	/// ZzSize, which measures from offset 0. With offsets 0, 4 and 8 holding 1000, 1080 and 1400,
	/// this gives 8 while ZzSize gives 10.
	/// </summary>
	internal static global::System.UInt32 ZzCount(global::std.NodeVectorN* a)
	{
		return (global::System.UInt32)((*(int*)((byte*)a + 8) - *(int*)((byte*)a + 4)) / 40);
	}
	
	/// <summary>
	/// Same growth rule as ZzGrowCapacity, for a NodeVectorS: current capacity plus half, falling
	/// back to _Count when that is larger or when growth would pass the cap.
	/// </summary>
	internal static global::System.UInt32 AajGrowCapacity(global::std.NodeVectorS* a, global::System.UInt32 _Count)
	{
		global::System.UInt32 _Ret;
		// Capacity in 40-byte elements, measured from offset 0 to offset 8.
		global::System.UInt32 _Size = (global::System.UInt32)((*(int*)((byte*)a + 8) - *(int*)a) / 40);
		global::System.UInt32 _Delta = (global::System.UInt32)(_Size / 2u);
		
		// Wrap-free comparison against the 107374182 limit that AajMaxSize returns.
		if (107374182u - _Delta < _Size)
		{
			_Ret = 0u;
		}
		else
		{
			_Ret = _Delta + _Size;
		}
		
		// A request above the grown capacity wins: capacity 4 grows to 6, but a request for 9
		// returns 9.
		if (_Ret < _Count)
		{
			_Ret = _Count;
		}
		
		return _Ret;
	}
	
	/// <summary>
	/// Constant limit matching the cap inside AajGrowCapacity; the vector argument is not read.
	/// </summary>
	internal static global::System.UInt32 AajMaxSize(global::std.NodeVectorS* a)
	{
		return (global::System.UInt32)107374182u;
	}
	
	/// <summary>
	/// Slots between offset 4 and offset 8, divided by 40; the NodeVectorS counterpart of ZzCount.
	/// </summary>
	internal static global::System.UInt32 AajCount(global::std.NodeVectorS* a)
	{
		return (global::System.UInt32)((*(int*)((byte*)a + 8) - *(int*)((byte*)a + 4)) / 40);
	}
	
	/// <summary>
	/// Reinterprets a ListPairA, the type ZeroInitAgfHeader initialises, as a ListArgA at the same
	/// address.
	/// </summary>
	internal static global::std.ListArgA* CastAgfToAaq(global::std.ListPairA* a)
	{
		return (global::std.ListArgA*)a;
	}
	
	/// <summary>
	/// Same 16-byte step into the node as GetAciDataPointer, but the node pointer is read from a
	/// TreeIteratorA.
	/// </summary>
	internal static global::std.SubscriptionNodeValue* GetAciDataPointerWkPtr(global::std.TreeIteratorA* a)
	{
		return (global::std.SubscriptionNodeValue*)(*(byte**)a + 16);
	}
	
	/// <summary>
	/// A straight cast, so the SubscriptionId starts at the same address as the value. This matches
	/// GetSubscriptionIdFromNode and GetAciDataPointer both using offset 16 in the node. The
	/// iterator is not read.
	/// </summary>
	internal static global::Fenvaza.DeviceModelServices.Datatypes.External.SubscriptionId* CastAgiToSubscriptionId(global::std.IteratorB* a, global::std.SubscriptionNodeValue* _Val)
	{
		return (global::Fenvaza.DeviceModelServices.Datatypes.External.SubscriptionId*)_Val;
	}
	
	/// <summary>
	/// Writes _Ptr into the pointer field at byte offset 36 of the NodeRefS; YdIsEmpty reads the
	/// same field.
	/// </summary>
	internal static void SetYdParent(global::std.NodeRefS* a, global::std.ParentLinkS* _Ptr)
	{
		*(global::std.ParentLinkS**)((byte*)a + 36) = _Ptr;
	}
	
	/// <summary>
	/// True when the field at offset 36 holds the node's own address; SetYdParent is what changes
	/// that field.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool YdIsEmpty(global::std.NodeRefS* a)
	{
		return *(void**)((byte*)a + 36) == (void*)a;
	}
	
	/// <summary>
	/// NodeRefR counterpart of SetYdParent, writing the offset-36 field that YiIsEmpty inspects.
	/// </summary>
	internal static void SetYiParent(global::std.NodeRefR* a, global::std.ParentLinkR* _Ptr)
	{
		*(global::std.ParentLinkR**)((byte*)a + 36) = _Ptr;
	}
	
	/// <summary>
	/// True only when the offset-36 field points back at the NodeRefR itself.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool YiIsEmpty(global::std.NodeRefR* a)
	{
		return *(void**)((byte*)a + 36) == (void*)a;
	}
	
	/// <summary>
	/// Constant limit for NodeAllocN, equal to the cap used by ZzGrowCapacity; neither argument is
	/// read.
	/// </summary>
	internal static global::System.UInt32 ZeroAdyMaxSize(global::std.NodeAllocN* a, global::std.NilTag tag)
	{
		return (global::System.UInt32)107374182u;
	}
	
	/// <summary>
	/// Requests storage for _Count NodeItemN elements from AllocateAligned, passing 40 as the
	/// element size; the allocator object a is not consulted.
	/// </summary>
	internal static global::std.NodeItemN* AllocateAaaArray(global::std.NodeAllocN* a, global::System.UInt32 _Count)
	{
		return (global::std.NodeItemN*)NativeInterop.AllocateAligned(_Count, 40u, true);
	}
	
	/// <summary>
	/// Returns the address of the NodeItemN pointer stored 8 bytes into the block, not the pointer
	/// itself, so callers can both read and replace it.
	/// </summary>
	internal static global::std.NodeItemN** GetAcaDataPointer(global::std.NodeBlockO* a)
	{
		return (global::std.NodeItemN**)((byte*)a + 8);
	}
	
	/// <summary>
	/// Views the start of the NodeBlockO as its NodeAllocN, at the same address.
	/// </summary>
	internal static global::std.NodeAllocN* CastAcaToAdy(global::std.NodeBlockO* a)
	{
		return (global::std.NodeAllocN*)a;
	}
	
	/// <summary>
	/// Capacity in elements, from offset 0 to offset 8 divided by 40; the same expression opens
	/// ZzGrowCapacity.
	/// </summary>
	internal static global::System.UInt32 ZzSize(global::std.NodeVectorN* a)
	{
		return (global::System.UInt32)((*(int*)((byte*)a + 8) - *(int*)a) / 40);
	}
	
	/// <summary>
	/// Constant limit for NodeAllocS; neither argument is read.
	/// </summary>
	internal static global::System.UInt32 ZeroAekMaxSize(global::std.NodeAllocS* a, global::std.NilTag tag)
	{
		return (global::System.UInt32)107374182u;
	}
	
	/// <summary>
	/// Allocates room for _Count NodeItemS elements, 40 bytes each, through AllocateAligned.
	/// </summary>
	internal static global::std.NodeItemS* AllocateAakArray(global::std.NodeAllocS* a, global::System.UInt32 _Count)
	{
		return (global::std.NodeItemS*)NativeInterop.AllocateAligned(_Count, 40u, true);
	}
	
	/// <summary>
	/// Address of the pointer field at offset 8 of a NodeBlockS.
	/// </summary>
	internal static global::std.NodeItemS** GetAcfDataPointer(global::std.NodeBlockS* a)
	{
		return (global::std.NodeItemS**)((byte*)a + 8);
	}
	
	/// <summary>
	/// Same-address view of a NodeBlockS as a NodeAllocS.
	/// </summary>
	internal static global::std.NodeAllocS* CastAcfToAek(global::std.NodeBlockS* a)
	{
		return (global::std.NodeAllocS*)a;
	}
	
	/// <summary>
	/// NodeVectorS capacity in elements, the same formula as ZzSize.
	/// </summary>
	internal static global::System.UInt32 AajSize(global::std.NodeVectorS* a)
	{
		return (global::System.UInt32)((*(int*)((byte*)a + 8) - *(int*)a) / 40);
	}
	
	/// <summary>
	/// Returns the node's address as an untyped pointer; nothing is copied.
	/// </summary>
	internal static void* YdAsVoidPtr(global::std.NodeRefS* a)
	{
		return (void*)a;
	}
	
	internal static void* YiAsVoidPtr(global::std.NodeRefR* a)
	{
		return (void*)a;
	}
	
	/// <summary>
	/// Same-address cast from the wrapper to NodeAllocN.
	/// </summary>
	internal static global::std.NodeAllocN* CastAfuToAdy(global::std.NodeAllocWrapperN* a)
	{
		return (global::std.NodeAllocN*)a;
	}
	
	/// <summary>
	/// Returns the shared 107374182 element limit; _Al is ignored.
	/// </summary>
	internal static global::System.UInt32 AfvMaxSize(global::std.NodeAllocRebindN* _Al)
	{
		return (global::System.UInt32)107374182u;
	}
	
	/// <summary>
	/// Same allocation call as AllocateAaaArray, reached from the rebind allocator type.
	/// </summary>
	internal static global::std.NodeItemN* AllocateAaaFromAfv(global::std.NodeAllocRebindN* a, global::System.UInt32 _Count)
	{
		return (global::std.NodeItemN*)NativeInterop.AllocateAligned(_Count, 40u, true);
	}
	
	internal static global::std.NodeAllocS* CastAgcToAek(global::std.NodeAllocWrapperS* a)
	{
		return (global::std.NodeAllocS*)a;
	}
	
	internal static global::System.UInt32 AgdMaxSize(global::std.NodeAllocRebindS* _Al)
	{
		return (global::System.UInt32)107374182u;
	}
	
	/// <summary>
	/// NodeItemS allocation through the rebind type, the same call as AllocateAakArray.
	/// </summary>
	internal static global::std.NodeItemS* AllocateAakFromAgd(global::std.NodeAllocRebindS* a, global::System.UInt32 _Count)
	{
		return (global::std.NodeItemS*)NativeInterop.AllocateAligned(_Count, 40u, true);
	}
	
	/// <summary>
	/// Same constant as AfvMaxSize under a different signature.
	/// </summary>
	internal static global::System.UInt32 AfvMaxSizeAlt(global::std.NodeAllocRebindN* a)
	{
		return (global::System.UInt32)107374182u;
	}
	
	internal static global::System.UInt32 AgdMaxSizeAlt(global::std.NodeAllocRebindS* a)
	{
		return (global::System.UInt32)107374182u;
	}
	
	/// <summary>
	/// Stores the LegacyDownloadSequence pointer read from *_Val into the first pointer-sized field
	/// of the block and returns the block. _Val must point to readable storage because it is
	/// dereferenced unconditionally. The sequence object itself is not copied.
	/// </summary>
	internal static global::std.NodeBlockD* InitAbpFromLegacySequence
	(
		global::std.NodeBlockD* a,
		global::std._Zero_then_variadic_args_t tag,
		global::Fenvaza.DeviceModelServices.Datatypes.External.LegacyDownloadSequence** _Val
	)
	{
		*(global::Fenvaza.DeviceModelServices.Datatypes.External.LegacyDownloadSequence**)a = *_Val;
		return a;
	}
	
	/// <summary>
	/// Same pattern for an Exception pointer: *_Val is copied into the start of the NodeCastA, and
	/// the tag is not read.
	/// </summary>
	internal static global::std.NodeCastA* InitAccFromExceptionPtr
	(
		global::std.NodeCastA* a,
		global::std._Zero_then_variadic_args_t tag,
		global::Fenvaza.DeviceModelServices.Infrastructure.Exceptions.Exception** _Val
	)
	{
		*(global::Fenvaza.DeviceModelServices.Infrastructure.Exceptions.Exception**)a = *_Val;
		return a;
	}
	
	/// <summary>
	/// Returns the adapter pointer-to-pointer unchanged.
	/// </summary>
	internal static global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** IdentityDeviceAdapterPtr(global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** _Arg)
	{
		return _Arg;
	}
	
	/// <summary>
	/// Writes *_Val into the slot *_Ptr when the slot is non-null; a null slot is skipped without
	/// reading _Val, and _Al is not used.
	/// </summary>
	internal static void AssignDeviceAdapterPtr
	(
		global::std.AdapterAllocator* _Al,
		global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** _Ptr,
		global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** _Val
	)
	{
		if (_Ptr != null)
		{
			*_Ptr = *_Val;
		}
	}
	
	internal static global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** IdentityDeviceAdapterPtrAlt(global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** _Arg)
	{
		return _Arg;
	}
	
	/// <summary>
	/// Same conditional assignment as AssignDeviceAdapterPtr.
	/// </summary>
	internal static void AssignDeviceAdapterPtrAlt
	(
		global::std.AdapterAllocator* _Al,
		global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** _Ptr,
		global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** _Val
	)
	{
		if (_Ptr != null)
		{
			*_Ptr = *_Val;
		}
	}
	
	/// <summary>
	/// Does nothing with the allocator or the slot.
	/// </summary>
	internal static void ReleaseAghPtr(global::std.NodeAllocT* _Al, global::std.NodeLinkA** _Ptr)
	{
	}
	
	internal static global::std.ListArgA* IdentityAaqPtr(global::std.ListArgA* _Arg)
	{
		return _Arg;
	}
	
	/// <summary>
	/// Zeroes 8 bytes of a ListPairB, at offsets 0 and 4; the tag is not read.
	/// </summary>
	internal static global::std.ListPairB* ZeroInitAggHeader
	(
		global::std.ListPairB* a,
		global::std._Zero_then_variadic_args_t tag
	)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		return a;
	}
	
	/// <summary>
	/// Same byte-length memmove as MoveDeviceAdapterRangeToPtr, with the destination third and the
	/// holder last; it returns the address one past the copied bytes.
	/// </summary>
	internal static global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** MoveDeviceAdapterRangeDest
	(
		global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** _First,
		global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** _Last,
		global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** _Dest,
		global::std.VectorHolderB* _Al
	)
	{
		// A byte count: with 4-byte pointers, five entries give 20.
		global::System.UInt32 _Count = (global::System.UInt32)((byte*)_Last - (byte*)_First);
		NativeInterop.memmove(_Dest, _First, _Count);
		return (global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter**)((byte*)_Dest + _Count);
	}
	
	/// <summary>
	/// Accepts an adapter range, a holder and a tag and does nothing.
	/// </summary>
	internal static void NoOpDeviceAdapterRange
	(
		global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** _First,
		global::Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** _Last,
		global::std.VectorHolderB* _Al,
		global::std.AllocTagAlt tag
	)
	{
	}
	
	/// <summary>
	/// Destroys each NodeItemA in [_First, _Last) with DestroyNodeRefE, the same work as
	/// DestroyYvRange. Here _First itself is the cursor; parameters are passed by value, so the
	/// caller's pointer is unaffected.
	/// </summary>
	internal static void DestroyYyRangeWithAlloc
	(
		global::std.NodeItemA* _First,
		global::std.NodeItemA* _Last,
		global::std.NodeAllocA* _Al,
		global::std.AllocTag tag
	)
	{
		// The guard keeps the do-while from destroying anything when the range is empty.
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefE((global::std.NodeRefE*)_First);
				// 40-byte stride; _Last must be an exact multiple of 40 bytes away.
				_First = (global::std.NodeItemA*)((byte*)_First + 40);
			} while ((global::System.IntPtr)_First != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// WithAlloc counterpart of DestroyYuRange: NodeItemB through DestroyNodeRefD, ignoring _Al and
	/// tag.
	/// </summary>
	internal static void DestroyZaRangeWithAlloc
	(
		global::std.NodeItemB* _First,
		global::std.NodeItemB* _Last,
		global::std.NodeAllocB* _Al,
		global::std.AllocTag tag
	)
	{
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefD((global::std.NodeRefD*)_First);
				_First = (global::std.NodeItemB*)((byte*)_First + 40);
			} while ((global::System.IntPtr)_First != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// Counterpart of DestroyYtRange: NodeItemC through DestroyNodeRefC.
	/// </summary>
	internal static void DestroyZcRangeWithAlloc
	(
		global::std.NodeItemC* _First,
		global::std.NodeItemC* _Last,
		global::std.NodeAllocC* _Al,
		global::std.AllocTag tag
	)
	{
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefC((global::std.NodeRefC*)_First);
				_First = (global::std.NodeItemC*)((byte*)_First + 40);
			} while ((global::System.IntPtr)_First != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// Counterpart of DestroyYsRange: NodeItemD through DestroyNodeRefB.
	/// </summary>
	internal static void DestroyZgRangeWithAlloc
	(
		global::std.NodeItemD* _First,
		global::std.NodeItemD* _Last,
		global::std.NodeAllocD* _Al,
		global::std.AllocTag tag
	)
	{
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefB((global::std.NodeRefB*)_First);
				_First = (global::std.NodeItemD*)((byte*)_First + 40);
			} while ((global::System.IntPtr)_First != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// Counterpart of DestroyYrRange: NodeItemE through DestroyNodeRefA.
	/// </summary>
	internal static void DestroyZiRangeWithAlloc
	(
		global::std.NodeItemE* _First,
		global::std.NodeItemE* _Last,
		global::std.NodeAllocE* _Al,
		global::std.AllocTag tag
	)
	{
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefA((global::std.NodeRefA*)_First);
				_First = (global::std.NodeItemE*)((byte*)_First + 40);
			} while ((global::System.IntPtr)_First != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// Counterpart of DestroyYqRange: NodeItemF through DestroyNodeRefG.
	/// </summary>
	internal static void DestroyZkRangeWithAlloc
	(
		global::std.NodeItemF* _First,
		global::std.NodeItemF* _Last,
		global::std.NodeAllocF* _Al,
		global::std.AllocTag tag
	)
	{
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefG((global::std.NodeRefG*)_First);
				_First = (global::std.NodeItemF*)((byte*)_First + 40);
			} while ((global::System.IntPtr)_First != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// Counterpart of DestroyYpRange: NodeItemG through DestroyNodeRefH.
	/// </summary>
	internal static void DestroyZmRangeWithAlloc
	(
		global::std.NodeItemG* _First,
		global::std.NodeItemG* _Last,
		global::std.NodeAllocG* _Al,
		global::std.AllocTag tag
	)
	{
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefH((global::std.NodeRefH*)_First);
				_First = (global::std.NodeItemG*)((byte*)_First + 40);
			} while ((global::System.IntPtr)_First != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// Counterpart of DestroyYoRange: NodeItemH through DestroyNodeRefI.
	/// </summary>
	internal static void DestroyZoRangeWithAlloc
	(
		global::std.NodeItemH* _First,
		global::std.NodeItemH* _Last,
		global::std.NodeAllocH* _Al,
		global::std.AllocTag tag
	)
	{
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefI((global::std.NodeRefI*)_First);
				_First = (global::std.NodeItemH*)((byte*)_First + 40);
			} while ((global::System.IntPtr)_First != (global::System.IntPtr)_Last);
		}
	}
	
	/// <summary>
	/// Counterpart of DestroyYnRange: NodeItemI through DestroyNodeRefJ, with the same empty-range
	/// skip and 40-byte step.
	/// </summary>
	internal static void DestroyZqRangeWithAlloc
	(
		global::std.NodeItemI* _First,
		global::std.NodeItemI* _Last,
		global::std.NodeAllocI* _Al,
		global::std.AllocTag tag
	)
	{
		if ((global::System.IntPtr)_First != (global::System.IntPtr)_Last)
		{
			do
			{
				NativeInterop.DestroyNodeRefJ((global::std.NodeRefJ*)_First);
				// The loop stops when the cursor lands exactly on _Last.
				_First = (global::std.NodeItemI*)((byte*)_First + 40);
			} while ((global::System.IntPtr)_First != (global::System.IntPtr)_Last);
		}
	}
}
