/*
 * Offers pointer-level helpers for native container storage. Range destroyers walk arrays of
 * 40-byte elements and call one per-type routine on each element. Single-element destroyers call
 * those same routines, so destroying one element and destroying a range do the same work per
 * element. Initializers zero small headers: three 32-bit fields, or two for ClearPairStorage. Copy
 * helpers move pointer ranges with memmove. Accessors reach a payload stored 4 bytes into a result
 * or option record, and many methods return their argument unchanged so a caller can chain them.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Mixed mode code for module
/// </summary>
internal partial class NativeInterop
{
	/// <summary>
	/// Calls fmu on every element in the half-open range [_First, _Last), stepping 40 bytes at a
	/// time, and returns nothing. _Last must be reachable from _First in whole 40-byte steps,
	/// because the loop stops only on exact equality.
	/// </summary>
	internal unsafe static void DestroyEntryRange(std.NodeItemJ* @_First, std.NodeItemJ* @_Last, std.adm* @_Al, std.AllocTag __unnamed003)
	{
		// The body is a do-while, which runs once before testing, so an empty range has to be
		// caught here; without this check, fmu would run on _Last itself and the walk would never
		// meet _Last again.
		if (@_First != @_Last)
		{
			std.NodeItemJ* i = default;
			i = @_First;
			// Worked example: with _First at address 1000 and _Last at 1080, fmu runs at 1000 and
			// 1040, the pointer then becomes 1080 and the loop ends after two calls.
			do
				fmu((std.ym*)i);
			while ((nint)(i = (std.NodeItemJ*)((nint)i + 40)) != (nint)_Last);
		}
		return;
	}

	/// <summary>
	/// Applies the 40-byte walk of DestroyEntryRange to NodeItemK elements, calling fmt on each;
	/// DestroyNodeItem and DestroyNodeItemValue use fmt for a single element.
	/// </summary>
	internal unsafe static void DestroyNodeRange(std.NodeItemK* @_First, std.NodeItemK* @_Last, std.adp* @_Al, std.AllocTag __unnamed003)
	{
		// Guards the do-while against an empty range, as in DestroyEntryRange.
		if (@_First != @_Last)
		{
			std.NodeItemK* i = default;
			i = @_First;
			do
				fmt((std.yl*)i);
			while ((nint)(i = (std.NodeItemK*)((nint)i + 40)) != (nint)_Last);
		}
		return;
	}

	/// <summary>
	/// Walks NodeItemL elements in 40-byte steps and calls fms on each; this is the same routine
	/// that DestroyBlockItem and DestroyBlockValue use for one element.
	/// </summary>
	internal unsafe static void DestroyBlockRange(std.NodeItemL* @_First, std.NodeItemL* @_Last, std.ads* @_Al, std.AllocTag __unnamed003)
	{
		if (@_First != @_Last)
		{
			std.NodeItemL* i = default;
			i = @_First;
			do
				fms((std.yk*)i);
			while ((nint)(i = (std.NodeItemL*)((nint)i + 40)) != (nint)_Last);
		}
		return;
	}

	/// <summary>
	/// Walks NodeItemM elements in 40-byte steps and calls fmr on each, the routine also used by
	/// DestroyTokenItem and DestroyTokenValue.
	/// </summary>
	internal unsafe static void DestroyTokenRange(std.NodeItemM* @_First, std.NodeItemM* @_Last, std.adv* @_Al, std.AllocTag __unnamed003)
	{
		if (@_First != @_Last)
		{
			std.NodeItemM* i = default;
			i = @_First;
			do
				fmr((std.yj*)i);
			while ((nint)(i = (std.NodeItemM*)((nint)i + 40)) != (nint)_Last);
		}
		return;
	}

	/// <summary>
	/// Walks NodeItemN elements in 40-byte steps and calls exh on each, the routine also used by
	/// DestroyHandleItem and DestroyHandleValue.
	/// </summary>
	internal unsafe static void DestroyHandleRange(std.NodeItemN* @_First, std.NodeItemN* @_Last, std.ady* @_Al, std.AllocTag __unnamed003)
	{
		// With _First equal to _Last, exh is never called.
		if (@_First != @_Last)
		{
			std.NodeItemN* i = default;
			i = @_First;
			do
				exh((std.yi*)i);
			while ((nint)(i = (std.NodeItemN*)((nint)i + 40)) != (nint)_Last);
		}
		return;
	}

	/// <summary>
	/// Walks NodeItemO elements in 40-byte steps and calls fmq on each, matching DestroyFrameItem
	/// and DestroyFrameItemValue.
	/// </summary>
	internal unsafe static void DestroyFrameRange(std.NodeItemO* @_First, std.NodeItemO* @_Last, std.aeb* @_Al, std.AllocTag __unnamed003)
	{
		if (@_First != @_Last)
		{
			std.NodeItemO* i = default;
			i = @_First;
			do
				fmq((std.yh*)i);
			while ((nint)(i = (std.NodeItemO*)((nint)i + 40)) != (nint)_Last);
		}
		return;
	}

	/// <summary>
	/// Walks NodeItemP elements in 40-byte steps and calls fmp on each, matching DestroySlotItem
	/// and DestroySlotItemValue.
	/// </summary>
	internal unsafe static void DestroySlotRange(std.NodeItemP* @_First, std.NodeItemP* @_Last, std.aee* @_Al, std.AllocTag __unnamed003)
	{
		if (@_First != @_Last)
		{
			std.NodeItemP* i = default;
			i = @_First;
			do
				fmp((std.yf*)i);
			while ((nint)(i = (std.NodeItemP*)((nint)i + 40)) != (nint)_Last);
		}
		return;
	}

	/// <summary>
	/// Walks NodeItemQ elements in 40-byte steps and calls fmo on each, matching DestroyRecordItem
	/// and DestroyRecordItemValue.
	/// </summary>
	internal unsafe static void DestroyRecordRange(std.NodeItemQ* @_First, std.NodeItemQ* @_Last, std.aeh* @_Al, std.AllocTag __unnamed003)
	{
		if (@_First != @_Last)
		{
			std.NodeItemQ* i = default;
			i = @_First;
			do
				fmo((std.ye*)i);
			while ((nint)(i = (std.NodeItemQ*)((nint)i + 40)) != (nint)_Last);
		}
		return;
	}

	/// <summary>
	/// Walks NodeItemS elements in 40-byte steps and calls exg on each, matching DestroyChunkItem
	/// and DestroyChunkValue.
	/// </summary>
	internal unsafe static void DestroyChunkRange(std.NodeItemS* @_First, std.NodeItemS* @_Last, std.aek* @_Al, std.AllocTag __unnamed003)
	{
		if (@_First != @_Last)
		{
			std.NodeItemS* i = default;
			i = @_First;
			do
				exg((std.yd*)i);
			while ((nint)(i = (std.NodeItemS*)((nint)i + 40)) != (nint)_Last);
		}
		return;
	}

	internal unsafe static void DestroyKeyedValue(std.agh* @_Al, std.agi* @_Ptr)
	{
	}

	/// <summary>
	/// Walks NodeItemR elements in 40-byte steps and calls fne on each, matching DestroyPacketItem
	/// and DestroyPacketValue.
	/// </summary>
	internal unsafe static void DestroyPacketRange(std.NodeItemR* @_First, std.NodeItemR* @_Last, std.aep* @_Al, std.AllocTag __unnamed003)
	{
		if (@_First != @_Last)
		{
			std.NodeItemR* i = default;
			i = @_First;
			do
				fne((std.NodeRefF*)i);
			while ((nint)(i = (std.NodeItemR*)((nint)i + 40)) != (nint)_Last);
		}
		return;
	}

	/// <summary>
	/// Hands back the bucket slot pointer as given.
	/// </summary>
	internal unsafe static std.NodeLinkA** ReturnBucketSlot(std.NodeLinkA** @_Arg)
	{
		return @_Arg;
	}

	/// <summary>
	/// Copies the link pointer held at a into the slot at _Ptr.
	/// </summary>
	internal unsafe static void AssignBucketSlot(std.agh* @_Al, std.NodeLinkA** @_Ptr, std.NodeLinkA** a)
	{
		// A null destination means nothing is written and the source is not read either.
		if (@_Ptr != null)
			*@_Ptr = *a;
	}

	/// <summary>
	/// ReturnHandle, ReturnHandleAddress and ReturnHandleArgument each return their NodeItemN
	/// pointer unchanged.
	/// </summary>
	internal unsafe static std.NodeItemN* ReturnHandle(std.NodeItemN* @_Val)
	{
		return @_Val;
	}

	internal unsafe static std.NodeItemN* ReturnHandleAddress(std.NodeItemN* @_Ptr)
	{
		return @_Ptr;
	}

	internal unsafe static std.NodeItemN* ReturnHandleArgument(std.NodeItemN* @_Arg)
	{
		return @_Arg;
	}

	/// <summary>
	/// The Chunk counterparts of the handle pass-throughs above return their NodeItemS pointer
	/// unchanged.
	/// </summary>
	internal unsafe static std.NodeItemS* ReturnChunk(std.NodeItemS* @_Val)
	{
		return @_Val;
	}

	internal unsafe static std.NodeItemS* ReturnChunkAddress(std.NodeItemS* @_Ptr)
	{
		return @_Ptr;
	}

	internal unsafe static std.NodeItemS* ReturnChunkArgument(std.NodeItemS* @_Arg)
	{
		return @_Arg;
	}

	/// <summary>
	/// Passes the container, the destination and the key to ffn, then returns the destination b so
	/// the caller can use the constructed pair directly.
	/// </summary>
	internal unsafe static std.agp* ConstructKeyedPair(std.wq* a, std.agp* b, Fenvaza.DeviceModelServices.Datatypes.External.SubscriptionId* _Keyval)
	{
		ffn(a, b, _Keyval);
		return b;
	}

	/// <summary>
	/// Zeroes the first 12 bytes of a as three 32-bit fields at offsets 0, 4 and 8, then returns a
	/// for chaining.
	/// </summary>
	internal unsafe static std.aeu* InitVectorStorage1(std.aeu* a, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)(a) = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		return a;
	}

	/// <summary>
	/// Performs the same three-field zeroing as InitVectorStorage1, for std.aew.
	/// </summary>
	internal unsafe static std.aew* InitVectorStorage2(std.aew* a, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)(a) = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		return a;
	}

	/// <summary>
	/// The numbered InitVectorStorage methods differ only in pointer type; each zeroes offsets 0, 4
	/// and 8, and none writes past byte 12.
	/// </summary>
	internal unsafe static std.aey* InitVectorStorage3(std.aey* a, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)(a) = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		return a;
	}

	internal unsafe static std.afa* InitVectorStorage4(std.afa* a, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)(a) = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		return a;
	}

	internal unsafe static std.afc* InitVectorStorage5(std.afc* a, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)(a) = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		return a;
	}

	internal unsafe static std.afe* InitVectorStorage6(std.afe* a, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)(a) = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		return a;
	}

	internal unsafe static std.afg* InitVectorStorage7(std.afg* a, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)(a) = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		return a;
	}

	internal unsafe static std.afi* InitVectorStorage8(std.afi* a, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)(a) = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		return a;
	}

	internal unsafe static std.afk* InitVectorStorage9(std.afk* a, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)(a) = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		return a;
	}

	/// <summary>
	/// The tag parameter selects this overload by type only; the body writes the same three zero
	/// fields as the other overloads.
	/// </summary>
	internal unsafe static std.afm* InitVectorStorage10(std.afm* a, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)(a) = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		return a;
	}

	internal unsafe static std.afo* InitVectorStorage11(std.afo* a, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)(a) = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		return a;
	}

	internal unsafe static std.afq* InitVectorStorage12(std.afq* a, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)(a) = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		return a;
	}

	internal unsafe static std.afs* InitVectorStorage13(std.afs* a, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)(a) = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		return a;
	}

	internal unsafe static std.afu* InitVectorStorage14(std.afu* a, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)(a) = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		return a;
	}

	internal unsafe static std.afw* InitVectorStorage15(std.afw* a, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)(a) = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		return a;
	}

	internal unsafe static std.afy* InitVectorStorage16(std.afy* a, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)(a) = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		return a;
	}

	internal unsafe static std.aga* InitVectorStorage17(std.aga* a, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)(a) = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		return a;
	}

	internal unsafe static std.agc* InitVectorStorage18(std.agc* a, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)(a) = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		return a;
	}

	internal unsafe static std.agj* InitVectorStorage19(std.agj* a, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)(a) = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		return a;
	}

	/// <summary>
	/// Reinterprets the vector pointer a as its ady allocator and forwards to ffo, with the range
	/// first and the allocator last; ffo's result is returned unchanged.
	/// </summary>
	internal unsafe static std.NodeItemN* MoveHandleRange(std.NodeVectorN* a, std.NodeItemN* @_First, std.NodeItemN* @_Last, std.NodeItemN* @_Ptr)
	{
		return ffo(@_First, @_Last, @_Ptr, (std.ady*)a);
	}

	/// <summary>
	/// Takes the same path as MoveHandleRange for NodeItemS storage, reinterpreting the vector as
	/// aek and forwarding to ffp.
	/// </summary>
	internal unsafe static std.NodeItemS* MoveChunkRange(std.NodeVectorS* a, std.NodeItemS* @_First, std.NodeItemS* @_Last, std.NodeItemS* @_Ptr)
	{
		return ffp(@_First, @_Last, @_Ptr, (std.aek*)a);
	}

	/// <summary>
	/// Views the agi value as a SubscriptionId at the same address; InsertNodeAtHint passes values
	/// located 16 bytes into a node in this agi form.
	/// </summary>
	internal unsafe static Fenvaza.DeviceModelServices.Datatypes.External.SubscriptionId* AsSubscriptionId(std.agi* @_Val)
	{
		return (Fenvaza.DeviceModelServices.Datatypes.External.SubscriptionId*)@_Val;
	}

	/// <summary>
	/// Writes zero to the 32-bit field at offset 36 of a and returns a; no other byte is touched.
	/// </summary>
	internal unsafe static std.yd* ResetChunkCount(std.yd* a)
	{
		*(int*)((nint)a + 36) = 0;
		return a;
	}

	/// <summary>
	/// Clears the offset-36 field exactly as ResetChunkCount does, for a yi record.
	/// </summary>
	internal unsafe static std.yi* ResetHandleCount(std.yi* a)
	{
		*(int*)((nint)a + 36) = 0;
		return a;
	}

	/// <summary>
	/// Zeroes three 32-bit fields at offsets 0, 4 and 8 through separate pointers and returns a;
	/// this gives the same result as the InitVectorStorage methods.
	/// </summary>
	internal unsafe static std.NodeCastC* ClearNodeCastC(std.NodeCastC* a)
	{
		int* pointer = (int*)(a);
		*pointer = 0;
		int* pointer2 = (int*)((nint)a + 4);
		*pointer2 = 0;
		int* pointer3 = (int*)((nint)a + 8);
		*pointer3 = 0;
		return a;
	}

	/// <summary>
	/// Returns the allocator pointer unchanged; each ClearNodeCast method is followed by a
	/// ReturnNodeAlloc method with the matching letter.
	/// </summary>
	internal unsafe static std.NodeAllocA* ReturnNodeAllocA(std.NodeAllocA* a)
	{
		return a;
	}

	/// <summary>
	/// Performs the same 12-byte zeroing for NodeCastD.
	/// </summary>
	internal unsafe static std.NodeCastD* ClearNodeCastD(std.NodeCastD* a)
	{
		int* pointer = (int*)(a);
		*pointer = 0;
		int* pointer2 = (int*)((nint)a + 4);
		*pointer2 = 0;
		int* pointer3 = (int*)((nint)a + 8);
		*pointer3 = 0;
		return a;
	}

	internal unsafe static std.NodeAllocB* ReturnNodeAllocB(std.NodeAllocB* a)
	{
		return a;
	}

	/// <summary>
	/// Performs the same 12-byte zeroing for NodeCastE.
	/// </summary>
	internal unsafe static std.NodeCastE* ClearNodeCastE(std.NodeCastE* a)
	{
		int* pointer = (int*)(a);
		*pointer = 0;
		int* pointer2 = (int*)((nint)a + 4);
		*pointer2 = 0;
		int* pointer3 = (int*)((nint)a + 8);
		*pointer3 = 0;
		return a;
	}

	internal unsafe static std.NodeAllocC* ReturnNodeAllocC(std.NodeAllocC* a)
	{
		return a;
	}

	/// <summary>
	/// Performs the same 12-byte zeroing for NodeCastF.
	/// </summary>
	internal unsafe static std.NodeCastF* ClearNodeCastF(std.NodeCastF* a)
	{
		int* pointer = (int*)(a);
		*pointer = 0;
		int* pointer2 = (int*)((nint)a + 4);
		*pointer2 = 0;
		int* pointer3 = (int*)((nint)a + 8);
		*pointer3 = 0;
		return a;
	}

	internal unsafe static std.NodeAllocD* ReturnNodeAllocD(std.NodeAllocD* a)
	{
		return a;
	}

	/// <summary>
	/// Performs the same 12-byte zeroing for NodeCastG.
	/// </summary>
	internal unsafe static std.NodeCastG* ClearNodeCastG(std.NodeCastG* a)
	{
		int* pointer = (int*)(a);
		*pointer = 0;
		int* pointer2 = (int*)((nint)a + 4);
		*pointer2 = 0;
		int* pointer3 = (int*)((nint)a + 8);
		*pointer3 = 0;
		return a;
	}

	internal unsafe static std.NodeAllocE* ReturnNodeAllocE(std.NodeAllocE* a)
	{
		return a;
	}

	/// <summary>
	/// Performs the same 12-byte zeroing for NodeCastH.
	/// </summary>
	internal unsafe static std.NodeCastH* ClearNodeCastH(std.NodeCastH* a)
	{
		int* pointer = (int*)(a);
		*pointer = 0;
		int* pointer2 = (int*)((nint)a + 4);
		*pointer2 = 0;
		int* pointer3 = (int*)((nint)a + 8);
		*pointer3 = 0;
		return a;
	}

	internal unsafe static std.NodeAllocF* ReturnNodeAllocF(std.NodeAllocF* a)
	{
		return a;
	}

	/// <summary>
	/// Performs the same 12-byte zeroing for NodeCastI.
	/// </summary>
	internal unsafe static std.NodeCastI* ClearNodeCastI(std.NodeCastI* a)
	{
		int* pointer = (int*)(a);
		*pointer = 0;
		int* pointer2 = (int*)((nint)a + 4);
		*pointer2 = 0;
		int* pointer3 = (int*)((nint)a + 8);
		*pointer3 = 0;
		return a;
	}

	internal unsafe static std.NodeAllocG* ReturnNodeAllocG(std.NodeAllocG* a)
	{
		return a;
	}

	/// <summary>
	/// Zeroes the three 32-bit fields at offsets 0, 4 and 8 of adi storage; ClearStorage2 through
	/// ClearStorage12 repeat this for their own types.
	/// </summary>
	internal unsafe static std.adi* ClearStorage1(std.adi* a)
	{
		int* pointer = (int*)(a);
		*pointer = 0;
		int* pointer2 = (int*)((nint)a + 4);
		*pointer2 = 0;
		int* pointer3 = (int*)((nint)a + 8);
		*pointer3 = 0;
		return a;
	}

	/// <summary>
	/// ReturnAllocator1 through ReturnAllocator13 return their pointer unchanged.
	/// </summary>
	internal unsafe static std.adg* ReturnAllocator1(std.adg* a)
	{
		return a;
	}

	internal unsafe static std.adl* ClearStorage2(std.adl* a)
	{
		int* pointer = (int*)(a);
		*pointer = 0;
		int* pointer2 = (int*)((nint)a + 4);
		*pointer2 = 0;
		int* pointer3 = (int*)((nint)a + 8);
		*pointer3 = 0;
		return a;
	}

	internal unsafe static std.adj* ReturnAllocator2(std.adj* a)
	{
		return a;
	}

	internal unsafe static std.ado* ClearStorage3(std.ado* a)
	{
		int* pointer = (int*)(a);
		*pointer = 0;
		int* pointer2 = (int*)((nint)a + 4);
		*pointer2 = 0;
		int* pointer3 = (int*)((nint)a + 8);
		*pointer3 = 0;
		return a;
	}

	/// <summary>
	/// adm is the allocator type that DestroyEntryRange and DestroyEntryItem accept; likewise adp,
	/// ads, adv, ady, aeb, aee, aeh, aek and aep, returned just below, match the other range
	/// destroyers.
	/// </summary>
	internal unsafe static std.adm* ReturnAllocator3(std.adm* a)
	{
		return a;
	}

	internal unsafe static std.adr* ClearStorage4(std.adr* a)
	{
		int* pointer = (int*)(a);
		*pointer = 0;
		int* pointer2 = (int*)((nint)a + 4);
		*pointer2 = 0;
		int* pointer3 = (int*)((nint)a + 8);
		*pointer3 = 0;
		return a;
	}

	internal unsafe static std.adp* ReturnAllocator4(std.adp* a)
	{
		return a;
	}

	internal unsafe static std.adu* ClearStorage5(std.adu* a)
	{
		int* pointer = (int*)(a);
		*pointer = 0;
		int* pointer2 = (int*)((nint)a + 4);
		*pointer2 = 0;
		int* pointer3 = (int*)((nint)a + 8);
		*pointer3 = 0;
		return a;
	}

	internal unsafe static std.ads* ReturnAllocator5(std.ads* a)
	{
		return a;
	}

	internal unsafe static std.adx* ClearStorage6(std.adx* a)
	{
		int* pointer = (int*)(a);
		*pointer = 0;
		int* pointer2 = (int*)((nint)a + 4);
		*pointer2 = 0;
		int* pointer3 = (int*)((nint)a + 8);
		*pointer3 = 0;
		return a;
	}

	internal unsafe static std.adv* ReturnAllocator6(std.adv* a)
	{
		return a;
	}

	internal unsafe static std.aea* ClearStorage7(std.aea* a)
	{
		int* pointer = (int*)(a);
		*pointer = 0;
		int* pointer2 = (int*)((nint)a + 4);
		*pointer2 = 0;
		int* pointer3 = (int*)((nint)a + 8);
		*pointer3 = 0;
		return a;
	}

	internal unsafe static std.ady* ReturnAllocator7(std.ady* a)
	{
		return a;
	}

	internal unsafe static std.aed* ClearStorage8(std.aed* a)
	{
		int* pointer = (int*)(a);
		*pointer = 0;
		int* pointer2 = (int*)((nint)a + 4);
		*pointer2 = 0;
		int* pointer3 = (int*)((nint)a + 8);
		*pointer3 = 0;
		return a;
	}

	internal unsafe static std.aeb* ReturnAllocator8(std.aeb* a)
	{
		return a;
	}

	internal unsafe static std.aeg* ClearStorage9(std.aeg* a)
	{
		int* pointer = (int*)(a);
		*pointer = 0;
		int* pointer2 = (int*)((nint)a + 4);
		*pointer2 = 0;
		int* pointer3 = (int*)((nint)a + 8);
		*pointer3 = 0;
		return a;
	}

	internal unsafe static std.aee* ReturnAllocator9(std.aee* a)
	{
		return a;
	}

	internal unsafe static std.aej* ClearStorage10(std.aej* a)
	{
		int* pointer = (int*)(a);
		*pointer = 0;
		int* pointer2 = (int*)((nint)a + 4);
		*pointer2 = 0;
		int* pointer3 = (int*)((nint)a + 8);
		*pointer3 = 0;
		return a;
	}

	internal unsafe static std.aeh* ReturnAllocator10(std.aeh* a)
	{
		return a;
	}

	internal unsafe static std.aem* ClearStorage11(std.aem* a)
	{
		int* pointer = (int*)(a);
		*pointer = 0;
		int* pointer2 = (int*)((nint)a + 4);
		*pointer2 = 0;
		int* pointer3 = (int*)((nint)a + 8);
		*pointer3 = 0;
		return a;
	}

	internal unsafe static std.aek* ReturnAllocator11(std.aek* a)
	{
		return a;
	}

	/// <summary>
	/// Zeroes only two 32-bit fields, at offsets 0 and 4, so 8 bytes are cleared and not 12.
	/// </summary>
	internal unsafe static std.aen* ClearPairStorage(std.aen* a)
	{
		int* pointer = (int*)(a);
		*pointer = 0;
		int* pointer2 = (int*)((nint)a + 4);
		*pointer2 = 0;
		return a;
	}

	internal unsafe static std.aeo* ReturnAllocator12(std.aeo* a)
	{
		return a;
	}

	/// <summary>
	/// The result crosses the boundary as a single byte, because of the U1 marshalling; the
	/// comparison itself is left to SubscriptionIdEquals on the two pointers.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SubscriptionIdsEqual(std.IteratorB* a, Fenvaza.DeviceModelServices.Datatypes.External.SubscriptionId* _Left, Fenvaza.DeviceModelServices.Datatypes.External.SubscriptionId* _Right)
	{
		// The iterator a is not passed on, so only the two identifiers decide the result.
		return SubscriptionIdEquals(_Left, _Right);
	}

	/// <summary>
	/// Zeroes the same three fields as the other ClearStorage methods, for aer.
	/// </summary>
	internal unsafe static std.aer* ClearStorage12(std.aer* a)
	{
		int* pointer = (int*)(a);
		*pointer = 0;
		int* pointer2 = (int*)((nint)a + 4);
		*pointer2 = 0;
		int* pointer3 = (int*)((nint)a + 8);
		*pointer3 = 0;
		return a;
	}

	internal unsafe static std.aep* ReturnAllocator13(std.aep* a)
	{
		return a;
	}

	/// <summary>
	/// ReturnAllocator14 through ReturnAllocator32 return their pointer unchanged; their types aev
	/// through agd are the _Al types taken by the Destroy...Value methods, and agk, returned by
	/// ReturnAllocator33, is the _Al type of DestroyPacketValue.
	/// </summary>
	internal unsafe static std.aev* ReturnAllocator14(std.aev* a)
	{
		return a;
	}

	internal unsafe static std.aex* ReturnAllocator15(std.aex* a)
	{
		return a;
	}

	internal unsafe static std.aez* ReturnAllocator16(std.aez* a)
	{
		return a;
	}

	internal unsafe static std.afb* ReturnAllocator17(std.afb* a)
	{
		return a;
	}

	internal unsafe static std.afd* ReturnAllocator18(std.afd* a)
	{
		return a;
	}

	internal unsafe static std.aff* ReturnAllocator19(std.aff* a)
	{
		return a;
	}

	internal unsafe static std.afh* ReturnAllocator20(std.afh* a)
	{
		return a;
	}

	internal unsafe static std.afj* ReturnAllocator21(std.afj* a)
	{
		return a;
	}

	internal unsafe static std.afl* ReturnAllocator22(std.afl* a)
	{
		return a;
	}

	internal unsafe static std.afn* ReturnAllocator23(std.afn* a)
	{
		return a;
	}

	internal unsafe static std.afp* ReturnAllocator24(std.afp* a)
	{
		return a;
	}

	internal unsafe static std.afr* ReturnAllocator25(std.afr* a)
	{
		return a;
	}

	internal unsafe static std.aft* ReturnAllocator26(std.aft* a)
	{
		return a;
	}

	internal unsafe static std.afv* ReturnAllocator27(std.afv* a)
	{
		return a;
	}

	internal unsafe static std.afx* ReturnAllocator28(std.afx* a)
	{
		return a;
	}

	internal unsafe static std.afz* ReturnAllocator29(std.afz* a)
	{
		return a;
	}

	internal unsafe static std.agb* ReturnAllocator30(std.agb* a)
	{
		return a;
	}

	internal unsafe static std.agd* ReturnAllocator31(std.agd* a)
	{
		return a;
	}

	internal unsafe static std.agh* ReturnAllocator32(std.agh* a)
	{
		return a;
	}

	/// <summary>
	/// Reinterprets the list holder as ListArgA at the same address; InsertNodeAtHint makes the
	/// matching cast from IteratorB to ListHolderA when it calls fjk.
	/// </summary>
	internal unsafe static std.ListArgA* AsListArg(std.ListHolderA* a)
	{
		return (std.ListArgA*)a;
	}

	internal unsafe static std.agk* ReturnAllocator33(std.agk* a)
	{
		return a;
	}

	/// <summary>
	/// Casts agf to ListArgA at the same address.
	/// </summary>
	internal unsafe static std.ListArgA* AsListArgAlt(std.agf* a)
	{
		return (std.ListArgA*)a;
	}

	/// <summary>
	/// These forwarders return the closure or object pointer unchanged; the later Copy variants do
	/// the same.
	/// </summary>
	internal unsafe static Fenvaza.DeviceModelServices.e.__l2.wl* ForwardFirstClosure(Fenvaza.DeviceModelServices.e.__l2.wl* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Fenvaza.DeviceModelServices.f.__l2.wm* ForwardSecondClosure(Fenvaza.DeviceModelServices.f.__l2.wm* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Fenvaza.DeviceModelServices.Datatypes.External.LegacyDownloadSequence** ForwardDownloadSequence(Fenvaza.DeviceModelServices.Datatypes.External.LegacyDownloadSequence** _Arg)
	{
		return _Arg;
	}

	internal unsafe static Fenvaza.DeviceModelServices.Infrastructure.Exceptions.Exception** ForwardException(Fenvaza.DeviceModelServices.Infrastructure.Exceptions.Exception** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Writes the adapter pointer held at b into _Ptr, but only when _Ptr is non-null.
	/// </summary>
	internal unsafe static void AssignAdapterPointer(std.aes* a, Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** @_Ptr, Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** b)
	{
		if (@_Ptr != null)
			*@_Ptr = *b;
	}

	/// <summary>
	/// Behaves exactly like AssignAdapterPointer.
	/// </summary>
	internal unsafe static void AssignAdapterPointerCopy(std.aes* a, Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** @_Ptr, Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** b)
	{
		if (@_Ptr != null)
			*@_Ptr = *b;
	}

	internal unsafe static void DestroyBucketSlot(std.agh* a, std.NodeLinkA** @_Ptr)
	{
	}

	/// <summary>
	/// Returns the source slot pointer unchanged.
	/// </summary>
	internal unsafe static Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** ReturnAdapterSource(Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** @_Src)
	{
		return @_Src;
	}

	/// <summary>
	/// Copies the adapter pointers in [_First, _Last) to _Dest and returns the address just past
	/// the last pointer written, which is where the next copy would start.
	/// </summary>
	internal unsafe static Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** CopyAdapterRange(Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** @_First, Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** @_Last, Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** @_Dest, std.VectorHolderB* @_Al)
	{
		// The subtraction is taken on raw addresses, so num is a byte count, not a count of
		// elements; an empty range gives 0.
		uint num = (uint)((int)_Last - (int)@_First);
		// memmove is used because it copies correctly even when the source and destination ranges
		// overlap.
		memmove(@_Dest, @_First, num);
		// Worked example: if _Last is 24 bytes past _First and _Dest is at 500, then 24 bytes are
		// copied and the result is 524; with an empty range the result is _Dest itself.
		return (Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter**)((int)num + (nint)@_Dest);
	}

	/// <summary>
	/// Stores _Src into the slot at _Dest and returns _Dest, so the caller gets back the slot it
	/// filled.
	/// </summary>
	internal unsafe static Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter*** StoreAdapterPointer(Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter*** @_Dest, Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** @_Src)
	{
		*@_Dest = @_Src;
		return @_Dest;
	}

	/// <summary>
	/// Each Return...Pointer method in this run returns its pointer unchanged, and the
	/// Destroy...Entry that follows it calls that element type's routine.
	/// </summary>
	internal unsafe static std.NodeItemA* ReturnBufferPointer(std.NodeItemA* @_Ptr)
	{
		return @_Ptr;
	}

	/// <summary>
	/// Calls fnd on the element; DestroyBufferValue makes the same call through a different
	/// allocator type.
	/// </summary>
	internal unsafe static void DestroyBufferEntry(std.NodeAllocA* a, std.NodeItemA* @_Ptr)
	{
		fnd((std.NodeRefE*)@_Ptr);
	}

	internal unsafe static std.NodeItemB* ReturnNodePointer(std.NodeItemB* @_Ptr)
	{
		return @_Ptr;
	}

	/// <summary>
	/// Calls fnc on the element, as DestroyNodeValue does.
	/// </summary>
	internal unsafe static void DestroyNodeEntry(std.NodeAllocB* a, std.NodeItemB* @_Ptr)
	{
		fnc((std.NodeRefD*)@_Ptr);
	}

	internal unsafe static std.NodeItemC* ReturnLinkPointer(std.NodeItemC* @_Ptr)
	{
		return @_Ptr;
	}

	/// <summary>
	/// Calls fnb on the element, as DestroyLinkValue does.
	/// </summary>
	internal unsafe static void DestroyLinkEntry(std.NodeAllocC* a, std.NodeItemC* @_Ptr)
	{
		fnb((std.NodeRefC*)@_Ptr);
	}

	internal unsafe static std.NodeItemD* ReturnSlotPointer(std.NodeItemD* @_Ptr)
	{
		return @_Ptr;
	}

	/// <summary>
	/// Calls fna on the element, as DestroySlotValue does.
	/// </summary>
	internal unsafe static void DestroySlotEntry(std.NodeAllocD* a, std.NodeItemD* @_Ptr)
	{
		fna((std.NodeRefB*)@_Ptr);
	}

	internal unsafe static std.NodeItemE* ReturnRecordPointer(std.NodeItemE* @_Ptr)
	{
		return @_Ptr;
	}

	/// <summary>
	/// Calls fmz on the element, as DestroyRecordValue does.
	/// </summary>
	internal unsafe static void DestroyRecordEntry(std.NodeAllocE* a, std.NodeItemE* @_Ptr)
	{
		fmz((std.NodeRefA*)@_Ptr);
	}

	internal unsafe static std.NodeItemF* ReturnFramePointer(std.NodeItemF* @_Ptr)
	{
		return @_Ptr;
	}

	/// <summary>
	/// Calls fmy on the element, as DestroyFrameValue does.
	/// </summary>
	internal unsafe static void DestroyFrameEntry(std.NodeAllocF* a, std.NodeItemF* @_Ptr)
	{
		fmy((std.yq*)@_Ptr);
	}

	internal unsafe static std.NodeItemG* ReturnQueuePointer(std.NodeItemG* @_Ptr)
	{
		return @_Ptr;
	}

	/// <summary>
	/// Calls fmx on the element, as DestroyQueueValue does.
	/// </summary>
	internal unsafe static void DestroyQueueEntry(std.NodeAllocG* a, std.NodeItemG* @_Ptr)
	{
		fmx((std.yp*)@_Ptr);
	}

	internal unsafe static std.NodeItemH* ReturnStackPointer(std.NodeItemH* @_Ptr)
	{
		return @_Ptr;
	}

	/// <summary>
	/// Calls fmw on the element, as DestroyStackValue does.
	/// </summary>
	internal unsafe static void DestroyStackEntry(std.adg* a, std.NodeItemH* @_Ptr)
	{
		fmw((std.yo*)@_Ptr);
	}

	internal unsafe static std.NodeItemI* ReturnTablePointer(std.NodeItemI* @_Ptr)
	{
		return @_Ptr;
	}

	/// <summary>
	/// Calls fmv on the element, as DestroyTableValue does.
	/// </summary>
	internal unsafe static void DestroyTableEntry(std.adj* a, std.NodeItemI* @_Ptr)
	{
		fmv((std.yn*)@_Ptr);
	}

	internal unsafe static std.NodeItemJ* ReturnEntryPointer(std.NodeItemJ* @_Ptr)
	{
		return @_Ptr;
	}

	/// <summary>
	/// Calls fmu on one element, the routine DestroyEntryRange applies to each element, so
	/// destroying a range element by element matches the range call.
	/// </summary>
	internal unsafe static void DestroyEntryItem(std.adm* a, std.NodeItemJ* @_Ptr)
	{
		fmu((std.ym*)@_Ptr);
	}

	internal unsafe static std.NodeItemK* ReturnNodeIterator(std.NodeItemK* @_Ptr)
	{
		return @_Ptr;
	}

	/// <summary>
	/// Calls fmt on one element, which matches DestroyNodeRange.
	/// </summary>
	internal unsafe static void DestroyNodeItem(std.adp* a, std.NodeItemK* @_Ptr)
	{
		fmt((std.yl*)@_Ptr);
	}

	internal unsafe static std.NodeItemL* ReturnBlockPointer(std.NodeItemL* @_Ptr)
	{
		return @_Ptr;
	}

	/// <summary>
	/// Calls fms on one element, which matches DestroyBlockRange.
	/// </summary>
	internal unsafe static void DestroyBlockItem(std.ads* a, std.NodeItemL* @_Ptr)
	{
		fms((std.yk*)@_Ptr);
	}

	internal unsafe static std.NodeItemM* ReturnTokenPointer(std.NodeItemM* @_Ptr)
	{
		return @_Ptr;
	}

	/// <summary>
	/// Calls fmr on one element, which matches DestroyTokenRange.
	/// </summary>
	internal unsafe static void DestroyTokenItem(std.adv* a, std.NodeItemM* @_Ptr)
	{
		fmr((std.yj*)@_Ptr);
	}

	/// <summary>
	/// Calls exh on one element, which matches DestroyHandleRange.
	/// </summary>
	internal unsafe static void DestroyHandleItem(std.ady* a, std.NodeItemN* @_Ptr)
	{
		exh((std.yi*)@_Ptr);
	}

	internal unsafe static std.NodeItemO* ReturnFramePointerCopy(std.NodeItemO* @_Ptr)
	{
		return @_Ptr;
	}

	/// <summary>
	/// Calls fmq on one element, which matches DestroyFrameRange.
	/// </summary>
	internal unsafe static void DestroyFrameItem(std.aeb* a, std.NodeItemO* @_Ptr)
	{
		fmq((std.yh*)@_Ptr);
	}

	internal unsafe static std.NodeItemP* ReturnSlotIterator(std.NodeItemP* @_Ptr)
	{
		return @_Ptr;
	}

	/// <summary>
	/// Calls fmp on one element, which matches DestroySlotRange.
	/// </summary>
	internal unsafe static void DestroySlotItem(std.aee* a, std.NodeItemP* @_Ptr)
	{
		fmp((std.yf*)@_Ptr);
	}

	internal unsafe static std.NodeItemQ* ReturnRecordIterator(std.NodeItemQ* @_Ptr)
	{
		return @_Ptr;
	}

	/// <summary>
	/// Calls fmo on one element, which matches DestroyRecordRange.
	/// </summary>
	internal unsafe static void DestroyRecordItem(std.aeh* a, std.NodeItemQ* @_Ptr)
	{
		fmo((std.ye*)@_Ptr);
	}

	/// <summary>
	/// Calls exg on one element, which matches DestroyChunkRange.
	/// </summary>
	internal unsafe static void DestroyChunkItem(std.aek* a, std.NodeItemS* @_Ptr)
	{
		exg((std.yd*)@_Ptr);
	}

	internal unsafe static void DestroyKeyedValueAlt(std.agh* a, std.agi* @_Ptr)
	{
	}

	internal unsafe static std.NodeItemR* ReturnPacketPointer(std.NodeItemR* @_Ptr)
	{
		return @_Ptr;
	}

	/// <summary>
	/// Calls fne on one element, which matches DestroyPacketRange.
	/// </summary>
	internal unsafe static void DestroyPacketItem(std.aep* a, std.NodeItemR* @_Ptr)
	{
		fne((std.NodeRefF*)@_Ptr);
	}

	/// <summary>
	/// Behaves like AssignBucketSlot: it writes only when _Ptr is non-null.
	/// </summary>
	internal unsafe static void AssignBucketSlotCopy(std.agh* a, std.NodeLinkA** @_Ptr, std.NodeLinkA** b)
	{
		if (@_Ptr != null)
			*@_Ptr = *b;
	}

	internal unsafe static std.agr* ReturnStreamPointer(std.agr* a)
	{
		return a;
	}

	internal unsafe static Fenvaza.DeviceModelServices.e.__l2.wl* ForwardFirstClosureCopy(Fenvaza.DeviceModelServices.e.__l2.wl* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Fenvaza.DeviceModelServices.f.__l2.wm* ForwardSecondClosureCopy(Fenvaza.DeviceModelServices.f.__l2.wm* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns the tag pointer a.
	/// </summary>
	internal unsafe static std._Really_trivial_ptr_iterator_tag* ReturnTrivialIteratorTag(std._Really_trivial_ptr_iterator_tag* a, Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter*** A_0, Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter*** A_1)
	{
		return a;
	}

	/// <summary>
	/// Uses the same byte-count copy as CopyAdapterRange; the extra tag parameters only pick this
	/// overload.
	/// </summary>
	internal unsafe static Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** CopyAdapterRangeTrivial(Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** @_First, Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** @_Last, Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter** @_Dest, std.VectorHolderB* __unnamed003, std._Really_trivial_ptr_iterator_tag __unnamed004, std.AllocTagAlt __unnamed005)
	{
		// As in CopyAdapterRange, num is the byte distance between the two addresses, so a range
		// of zero length copies nothing and the result is _Dest.
		uint num = (uint)((int)_Last - (int)@_First);
		memmove(@_Dest, @_First, num);
		return (Fenvaza.DeviceModelServices.Managed.DeviceCommunicationAdapter**)((int)num + (nint)@_Dest);
	}

	/// <summary>
	/// The Destroy...Value methods below are the same per-element calls as the Destroy...Entry and
	/// Destroy...Item methods, taking a different allocator type for _Al.
	/// </summary>
	internal unsafe static void DestroyBufferValue(std.aev* _Al, std.NodeItemA* @_Ptr)
	{
		fnd((std.NodeRefE*)@_Ptr);
	}

	internal unsafe static void DestroyNodeValue(std.aex* _Al, std.NodeItemB* @_Ptr)
	{
		fnc((std.NodeRefD*)@_Ptr);
	}

	internal unsafe static void DestroyLinkValue(std.aez* _Al, std.NodeItemC* @_Ptr)
	{
		fnb((std.NodeRefC*)@_Ptr);
	}

	internal unsafe static void DestroySlotValue(std.afb* _Al, std.NodeItemD* @_Ptr)
	{
		fna((std.NodeRefB*)@_Ptr);
	}

	internal unsafe static void DestroyRecordValue(std.afd* _Al, std.NodeItemE* @_Ptr)
	{
		fmz((std.NodeRefA*)@_Ptr);
	}

	internal unsafe static void DestroyFrameValue(std.aff* _Al, std.NodeItemF* @_Ptr)
	{
		fmy((std.yq*)@_Ptr);
	}

	internal unsafe static void DestroyQueueValue(std.afh* _Al, std.NodeItemG* @_Ptr)
	{
		fmx((std.yp*)@_Ptr);
	}

	internal unsafe static void DestroyStackValue(std.afj* _Al, std.NodeItemH* @_Ptr)
	{
		fmw((std.yo*)@_Ptr);
	}

	internal unsafe static void DestroyTableValue(std.afl* _Al, std.NodeItemI* @_Ptr)
	{
		fmv((std.yn*)@_Ptr);
	}

	internal unsafe static void DestroyEntryValue(std.afn* _Al, std.NodeItemJ* @_Ptr)
	{
		fmu((std.ym*)@_Ptr);
	}

	internal unsafe static void DestroyNodeItemValue(std.afp* _Al, std.NodeItemK* @_Ptr)
	{
		fmt((std.yl*)@_Ptr);
	}

	internal unsafe static void DestroyBlockValue(std.afr* _Al, std.NodeItemL* @_Ptr)
	{
		fms((std.yk*)@_Ptr);
	}

	internal unsafe static void DestroyTokenValue(std.aft* _Al, std.NodeItemM* @_Ptr)
	{
		fmr((std.yj*)@_Ptr);
	}

	internal unsafe static void DestroyHandleValue(std.afv* _Al, std.NodeItemN* @_Ptr)
	{
		exh((std.yi*)@_Ptr);
	}

	internal unsafe static void DestroyFrameItemValue(std.afx* _Al, std.NodeItemO* @_Ptr)
	{
		fmq((std.yh*)@_Ptr);
	}

	internal unsafe static void DestroySlotItemValue(std.afz* _Al, std.NodeItemP* @_Ptr)
	{
		fmp((std.yf*)@_Ptr);
	}

	internal unsafe static void DestroyRecordItemValue(std.agb* _Al, std.NodeItemQ* @_Ptr)
	{
		fmo((std.ye*)@_Ptr);
	}

	internal unsafe static void DestroyChunkValue(std.agd* _Al, std.NodeItemS* @_Ptr)
	{
		exg((std.yd*)@_Ptr);
	}

	/// <summary>
	/// Calls fne, as DestroyPacketRange does for each element.
	/// </summary>
	internal unsafe static void DestroyPacketValue(std.agk* _Al, std.NodeItemR* @_Ptr)
	{
		fne((std.NodeRefF*)@_Ptr);
	}

	internal unsafe static Fenvaza.DeviceModelServices.Datatypes.External.SubscriptionId* ReturnSubscriptionIdPointer(Fenvaza.DeviceModelServices.Datatypes.External.SubscriptionId* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores the identifier pointer b into the first pointer-sized field of a and returns a.
	/// </summary>
	internal unsafe static std.ahj* AssignSubscriptionId(std.ahj* a, Fenvaza.DeviceModelServices.Datatypes.External.SubscriptionId* b)
	{
		*(Fenvaza.DeviceModelServices.Datatypes.External.SubscriptionId**)a = b;
		return a;
	}

	/// <summary>
	/// Returns the copy handle pointer unchanged.
	/// </summary>
	internal unsafe static std.NativeCopyHandle* ReturnPiecewiseArgs(std.NativeCopyHandle* a)
	{
		return a;
	}

	/// <summary>
	/// Builds a node and then links it: fjk creates the node from the piecewise arguments, and fjl
	/// inserts it at _Where, writing its result into b.
	/// </summary>
	internal unsafe static std.NodeLinkB* InsertNodeAtHint(std.IteratorB* a, std.NodeLinkB* b, std.wk _Where, std.piecewise_construct_t* i, std.ahj* s, std.NativeCopyHandle* t)
	{
		// The node has to exist before fjl runs, because fjl takes both the node and the address
		// of its value.
		std.NodeLinkA* ptr = fjk((std.ListHolderA*)a, i, s, t);
		// The value inside the node starts 16 bytes from the node's address, so ptr + 16 is passed
		// as the agi value pointer.
		fjl(a, b, _Where, (std.agi*)((nint)ptr + 16), ptr);
		return b;
	}


	/// <summary>
	/// Returns the source handle pointer unchanged.
	/// </summary>
	internal unsafe static std.NodeItemN* ReturnHandleSource(std.NodeItemN* _Src)
	{
		return _Src;
	}

	/// <summary>
	/// Writes _Src into *_Dest and returns _Dest.
	/// </summary>
	internal unsafe static std.NodeItemN** AssignHandlePointer(std.NodeItemN** _Dest, std.NodeItemN* _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	internal unsafe static std.NodeItemS* ReturnChunkSource(std.NodeItemS* _Src)
	{
		return _Src;
	}

	/// <summary>
	/// Writes _Src into *_Dest for chunk pointers and returns _Dest.
	/// </summary>
	internal unsafe static std.NodeItemS** AssignChunkPointer(std.NodeItemS** _Dest, std.NodeItemS* _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	/// <summary>
	/// The payload of an ahk record starts 4 bytes in, after a leading 32-bit field; the other
	/// accessors below use the same offset.
	/// </summary>
	internal unsafe static void* ReturnResultValueAddress(std.ahk* a)
	{
		return (void*)((nint)a + 4);
	}

	/// <summary>
	/// Forwards the VoidResult to ern together with the payload address, a + 4, viewed as a wm.
	/// </summary>
	internal unsafe static void EmplaceVoidResult(std.ahk* a, Fenvaza.DeviceModelServices.Datatypes.External.VoidResult* _Args_0)
	{
		ern((Fenvaza.DeviceModelServices.f.__l2.wm*)((nint)a + 4), _Args_0);
		return;
	}

	/// <summary>
	/// The payload of an ahl record also starts at offset 4.
	/// </summary>
	internal unsafe static void* ReturnOptionValueAddress(std.ahl* a)
	{
		return (void*)((nint)a + 4);
	}

	/// <summary>
	/// Hands the block and _Count to FreeAligned along with 12; ClearOptionRange passes the same
	/// constant for ahl records.
	/// </summary>
	internal unsafe static void ClearResultRange(std.ahm* a, std.ahk* @_Ptr, uint _Count)
	{
		FreeAligned(@_Ptr, _Count, 12u);
	}

	/// <summary>
	/// ReturnResultWrapper and ReturnResultWrapperAlt compute the same address, a + 4.
	/// </summary>
	internal unsafe static Fenvaza.DeviceModelServices.f.__l2.wm* ReturnResultWrapper(std.ahk* a)
	{
		return (Fenvaza.DeviceModelServices.f.__l2.wm*)((nint)a + 4);
	}

	internal unsafe static Fenvaza.DeviceModelServices.f.__l2.wm* ReturnResultWrapperAlt(std.ahk* a)
	{
		return (Fenvaza.DeviceModelServices.f.__l2.wm*)((nint)a + 4);
	}

	/// <summary>
	/// Views the same payload at offset 4 as an agr stream pointer; all of these accessors reach
	/// one shared region.
	/// </summary>
	internal unsafe static std.agr* ReturnResultStream(std.ahk* a)
	{
		return (std.agr*)((nint)a + 4);
	}

	/// <summary>
	/// Releases option records through FreeAligned with _Count and the same constant, 12, as
	/// ClearResultRange.
	/// </summary>
	internal unsafe static void ClearOptionRange(std.ahn* a, std.ahl* @_Ptr, uint _Count)
	{
		FreeAligned(@_Ptr, _Count, 12u);
	}


}
