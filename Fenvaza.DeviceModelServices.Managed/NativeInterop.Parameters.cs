/*
 * Provides raw-memory helpers for three kinds of contiguous buffers: 48-byte package records,
 * 56-byte parameter records, and plain bytes. Each buffer is described by three 4-byte pointer
 * slots: offset 0 holds the first element, offset 4 is one past the last constructed element, and
 * offset 8 is the end of storage. Sizes, capacities, free room and growth targets all come from
 * differences between these slots divided by the element size. Storage is obtained and released
 * through AllocateAligned and FreeAligned with that element size. Elements are built and torn down
 * through fxp/fxn for packages and fxu/fxt for parameters, and the file also converts package
 * types and parameters between the external and managed representations.
 */
using System;
using System.Runtime.InteropServices;
using Fenvaza.DeviceModelServices;

unsafe partial class NativeInterop
{

    #region Class Methods

    /// <summary>
    /// Requests room for _Count records of 48 bytes each from AllocateAligned; the allocator
    /// argument is never read, so any pointer, including null, gives the same result.
    /// </summary>
    internal static PackageAttachment* AllocatePackages(std.PackageAllocator* allocator, uint _Count)
    {
        return ((PackageAttachment*)(AllocateAligned(_Count, 48u, true)));
    }

    /// <summary>
    /// Returns the address of the slot at byte offset 8, which is the slot CountPackages measures
    /// against offset 0; writing through the returned pointer changes the vector itself.
    /// </summary>
    internal static PackageAttachment** GetPackageEndPointer(std.PackageVectorBase* vector)
    {
        return ((PackageAttachment**)(((byte*)(vector)) + 8));
    }

    /// <summary>
    /// Only reinterprets the vector's address as another type, so both views alias the same memory
    /// and nothing is copied.
    /// </summary>
    internal static std.PackageAllocator2* AsPackageVectorCore(std.PackageVectorBase* vector)
    {
        return ((std.PackageAllocator2*)(vector));
    }

    internal static std.PackageAllocator* AsPackageAllocator(std.PackageVectorBase* vector)
    {
        return ((std.PackageAllocator*)(vector));
    }

    /// <summary>
    /// Reads the slots at offsets 0 and 8 as 32-bit ints and divides their distance by 48; for
    /// example, 0x1000 and 0x1090 give 144 / 48 = 3. This relies on 4-byte pointers, and an
    /// all-zero range gives 0.
    /// </summary>
    internal static uint CountPackages(std.PackageRange* range)
    {
        return ((uint)(((*(((int*)(((byte*)(range)) + 8)))) - (*((int*)(range)))) / 48));
    }

    /// <summary>
    /// Releases storage through FreeAligned with the same 48-byte element size that
    /// AllocatePackages uses, so _Count has to match the count that was allocated.
    /// </summary>
    internal static void DeallocatePackages(std.ContainerProxyC* allocator, PackageAttachment* _Ptr, uint _Count)
    {
        FreeAligned(_Ptr, _Count, 48u);
    }

    internal static std.PackageAllocator2* AsPackageVectorCoreAlt(std.PackageVectorIterBase* vector)
    {
        return ((std.PackageAllocator2*)(vector));
    }

    internal static std.PackageAllocator* AsPackageAllocatorAlt(std.PackageVectorIterBase* vector)
    {
        return ((std.PackageAllocator*)(vector));
    }

    /// <summary>
    /// Fixed limit that does not depend on the container: 89478485 times 48 is 4294967280, so a
    /// count up to this limit keeps its byte size within the uint range.
    /// </summary>
    internal static uint GetPackageMaxSize(std.ContainerProxyC* _Al)
    {
        return 89478485u;
    }

    /// <summary>
    /// Same allocation as AllocatePackages, for callers that hold a ContainerProxyC pointer; the
    /// allocator is not read.
    /// </summary>
    internal static PackageAttachment* AllocatePackagesFor(std.ContainerProxyC* allocator, uint _Count)
    {
        return ((PackageAttachment*)(AllocateAligned(_Count, 48u, true)));
    }

    /// <summary>
    /// Same limit as GetPackageMaxSize.
    /// </summary>
    internal static uint GetPackageMaxCount(std.ContainerProxyC* allocator)
    {
        return 89478485u;
    }

    /// <summary>
    /// Returns its argument unchanged, like the other Forward helpers in this file, so calls can be
    /// nested without changing the pointer.
    /// </summary>
    internal static PackageAttachment* ForwardPackageValue(PackageAttachment* _Val)
    {
        return _Val;
    }

    internal static PackageAttachment* ForwardPackagePointer(PackageAttachment* _Ptr)
    {
        return _Ptr;
    }

    internal static PackageAttachment* ForwardPackageArg(PackageAttachment* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copy-constructs *source into _Ptr through fxp; a null _Ptr is skipped silently, with nothing
    /// written and no error raised.
    /// </summary>
    internal static void ConstructPackageAt(std.PackageAllocator* allocator, PackageAttachment* _Ptr, PackageAttachment* source)
    {
        if ((_Ptr != null))
        {
            fxp(_Ptr, source);
        }
    }

    /// <summary>
    /// Hands the copy to cmb, passing the range reinterpreted as a package allocator, and returns
    /// whatever cmb returns.
    /// </summary>
    internal static PackageAttachment* CopyPackagesForward(std.PackageRange* range, PackageAttachment* _First, PackageAttachment* _Last, PackageAttachment* _Ptr)
    {
        return cmb(_First, _Last, _Ptr, ((std.PackageAllocator*)(range)));
    }

    /// <summary>
    /// Runs fxn on each 48-byte record from _First up to but not including _Last. The outer check
    /// is needed because the loop is do-while: with equal pointers it would otherwise destroy _Last
    /// and step past it. _Last must be reachable from _First in 48-byte steps or the loop never
    /// ends; for example, 0x1000 to 0x1060 destroys 0x1000 and 0x1030.
    /// </summary>
    internal static void DestroyPackageRange(PackageAttachment* _First, PackageAttachment* _Last, std.PackageAllocator* _Al)
    {
        PackageAttachment* _UFirst = _First;
        if ((_First != _Last))
        {
            do
            {
                fxn(_UFirst);
                _UFirst = ((PackageAttachment*)(((byte*)(_UFirst)) + 48));
            }
            while ((_UFirst != _Last));
        }
    }

    /// <summary>
    /// Same null-guarded copy construction through fxp as ConstructPackageAt; the allocator
    /// argument is ignored.
    /// </summary>
    internal static void ConstructPackageAtAlt(std.ContainerProxyC* _Al, PackageAttachment* _Ptr, PackageAttachment* source)
    {
        if ((_Ptr != null))
        {
            fxp(_Ptr, source);
        }
    }

    /// <summary>
    /// Same walk as DestroyPackageRange, but it advances the _First parameter directly; the
    /// allocator and tag are not read.
    /// </summary>
    internal static void DestroyPackageRangeTagged(PackageAttachment* _First, PackageAttachment* _Last, std.PackageAllocator* _Al, std.AllocTag tag)
    {
        if ((_First != _Last))
        {
            do
            {
                fxn(_First);
                _First = ((PackageAttachment*)(((byte*)(_First)) + 48));
            }
            while ((_First != _Last));
        }
    }

    /// <summary>
    /// Same null-guarded construction through fxp as ConstructPackageAt.
    /// </summary>
    internal static void ConstructPackageAtBare(std.ContainerProxyC* allocator, PackageAttachment* _Ptr, PackageAttachment* source)
    {
        if ((_Ptr != null))
        {
            fxp(_Ptr, source);
        }
    }

    internal static PackageAttachment* ForwardPackageSource(PackageAttachment* _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Stores _Src into *_Dest and hands back _Dest, so the result can feed another call.
    /// </summary>
    internal static PackageAttachment** AssignPackagePointer(PackageAttachment** _Dest, PackageAttachment* _Src)
    {
        *(_Dest) = _Src;
        return _Dest;
    }

    /// <summary>
    /// Runs fxn on a single record without freeing its memory; releasing storage is left to
    /// DeallocatePackages.
    /// </summary>
    internal static void DestroyPackage(std.PackageAllocator* allocator, PackageAttachment* _Ptr)
    {
        fxn(_Ptr);
    }

    internal static void DestroyPackageAlt(std.ContainerProxyC* _Al, PackageAttachment* _Ptr)
    {
        fxn(_Ptr);
    }

    internal static PackageAttachment* ForwardPackageTarget(PackageAttachment* _Arg)
    {
        return _Arg;
    }

    internal static void DestroyPackageBare(std.ContainerProxyC* allocator, PackageAttachment* _Ptr)
    {
        fxn(_Ptr);
    }

    /// <summary>
    /// Always runs fxn on the record, and frees its 48 bytes only when bit 0 of flags is set. For
    /// example, flags 0 or 2 keep the memory, while 1 or 3 free it. The same address is returned
    /// either way, so after a freeing call the result must not be dereferenced.
    /// </summary>
    internal static void* ReleasePackage(PackageAttachment* package, uint flags)
    {
        fxn(package);
        if (((flags & 1u) 
                    != 0u))
        {
            delete(((void*)(package)), 48u);
        }
        return ((void*)(package));
    }

    /// <summary>
    /// Dereferences the pointer, so it must not be null. It maps each of the three listed external
    /// values to the managed value of the same name. Any other value throws
    /// ArgumentOutOfRangeException with the parameter name PackageType.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Managed.PackageType ToManagedPackageType(Fenvaza.DeviceModelServices.Datatypes.External.PackageType.Type* unmanagedPackageType)
    {
        switch (*(unmanagedPackageType))
        {
            case Fenvaza.DeviceModelServices.Datatypes.External.PackageType.Type.DevicePackage:
                return Fenvaza.DeviceModelServices.Managed.PackageType.DevicePackage;
            case Fenvaza.DeviceModelServices.Datatypes.External.PackageType.Type.CommunicationPackage:
                return Fenvaza.DeviceModelServices.Managed.PackageType.CommunicationPackage;
            case Fenvaza.DeviceModelServices.Datatypes.External.PackageType.Type.LegacyPackage:
                return Fenvaza.DeviceModelServices.Managed.PackageType.LegacyPackage;
        }
        throw new System.ArgumentOutOfRangeException("PackageType");
    }

    /// <summary>
    /// Inverse of ToManagedPackageType over the same three values, so a valid value survives a
    /// round trip unchanged; anything else throws the same exception.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.PackageType.Type ToExternalPackageType(Fenvaza.DeviceModelServices.Managed.PackageType managedPackageType)
    {
        switch (managedPackageType)
        {
            case Fenvaza.DeviceModelServices.Managed.PackageType.DevicePackage:
                return Fenvaza.DeviceModelServices.Datatypes.External.PackageType.Type.DevicePackage;
            case Fenvaza.DeviceModelServices.Managed.PackageType.CommunicationPackage:
                return Fenvaza.DeviceModelServices.Datatypes.External.PackageType.Type.CommunicationPackage;
            case Fenvaza.DeviceModelServices.Managed.PackageType.LegacyPackage:
                return Fenvaza.DeviceModelServices.Datatypes.External.PackageType.Type.LegacyPackage;
        }
        throw new System.ArgumentOutOfRangeException("PackageType");
    }

    /// <summary>
    /// Has an empty body, so calls have no effect on either container.
    /// </summary>
    internal static void NoOpContainerSwap(std._Container_base0* container, std._Container_base0* other)
    {
    }

    /// <summary>
    /// Reads six fields of the external record through fxv, fxw, fxx, fxy, fxz and fya and converts
    /// each one. C# evaluates arguments left to right, so the conversions run in that order. An
    /// exception in any conversion means no Parameter is constructed.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Managed.Parameter ToManagedParameter(Fenvaza.DeviceModelServices.Datatypes.External.Parameter* parameter)
    {
        return new Fenvaza.DeviceModelServices.Managed.Parameter(ToManagedString(fxv(parameter)), ToManagedStatusCode(fxw(parameter)), ToManagedValue(fxx(parameter)), cms(fxy(parameter)), ToManagedDataType(fxz(parameter)), ToManagedEDDClass(fya(parameter)));
    }

    /// <summary>
    /// An iterator is a single pointer stored at offset 0, and two iterators differ exactly when
    /// those pointers differ; nothing checks that both belong to the same vector.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ParameterIteratorNotEquals(std.ParameterIterator* iterator, std.ParameterIterator* _Right)
    {
        return ((bool)((((*(((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(iterator))) 
                    == (*((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(_Right)))) 
                    == false))));
    }

    /// <summary>
    /// Moves the stored pointer forward one 56-byte parameter in place and returns the same
    /// iterator. There is no bound check, so loops compare against GetParameterEndIterator before
    /// dereferencing.
    /// </summary>
    internal static std.ParameterIterator* AdvanceParameterIterator(std.ParameterIterator* iterator)
    {
        *(((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(iterator))) = ((Fenvaza.DeviceModelServices.Datatypes.External.Parameter*)(((byte*)((*((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(iterator))))) + 56));
        return iterator;
    }

    /// <summary>
    /// Returns the element the iterator points at; this is meaningful only while the iterator is
    /// before the end slot.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.Parameter* DereferenceParameterIterator(std.ParameterIterator* iterator)
    {
        return *(((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(iterator)));
    }

    /// <summary>
    /// Copies *_Val into the slot at offset 4 and then advances that slot by 56. If _Val lies
    /// inside the vector's own elements, its position is first saved as an index, and the source is
    /// rebuilt from the current slot 0 after the capacity step. For example, slot 0 = 0x1000 and
    /// _Val = 0x1070 give index 112 / 56 = 2, so the source is read from slot 0 plus 112, whatever
    /// slot 0 holds after cnu.
    /// </summary>
    internal static void AppendParameter(std.ParameterVector* vector, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _Val)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _UOld = *(((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(((byte*)(vector)) + 4)));
        bool _UInside;
        // Casts addresses to uint, so the test relies on 32-bit pointers. The range is half-open:
        // a pointer equal to slot 4 counts as outside.
        if (((((uint)(_Val)) < ((uint)(_UOld))) 
                    && (((uint)(*(((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(vector))))) <= ((uint)(_Val)))))
        {
            _UInside = true;
        }
        else
        {
            _UInside = false;
        }
        if (_UInside)
        {
            Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _UFirst = *(((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(vector)));
            long _UIndex = ((((byte*)(_Val)) - ((byte*)(_UFirst))) 
                        / 56);
            // Slots 4 and 8 are equal only when no unused room remains, and that is when
            // cnu(vector, 1) runs. The next line re-reads slot 4 instead of reusing _UOld, so any
            // change cnu makes to the vector is picked up.
            if ((_UOld == *(((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(((byte*)(vector)) + 8))))) {
                cnu(vector, 1u);
            }
            Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _ULast = *(((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(((byte*)(vector)) + 4)));
            Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _USource = ((Fenvaza.DeviceModelServices.Datatypes.External.Parameter*)(((byte*)(*(((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(vector))))) + (_UIndex * 56)));
            Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _UMemory = _ULast;
            // If fxu throws, constructed stays false and the finally passes the target slot to
            // delete. The exception then propagates before slot 4 is advanced, so the element
            // count does not change.
            bool constructed = false;
            try
            {
                if ((_ULast != null)) {
                    fxu(_ULast, _USource);
                }
                constructed = true;
            }
            finally
            {
                if ((constructed == false)) {
                    delete(((void*)(_UMemory)), ((void*)(_ULast)));
                }
            }
            *(((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(((byte*)(vector)) + 4))) = ((Fenvaza.DeviceModelServices.Datatypes.External.Parameter*)(((byte*)(*(((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(((byte*)(vector)) + 4))))) + 56));
        }
        else
        {
            // Path for a source outside the vector: the same capacity check and guarded
            // construction, but copying straight from _Val, since _Val does not point into the
            // vector's buffer.
            if ((_UOld == *(((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(((byte*)(vector)) + 8))))) {
                cnu(vector, 1u);
            }
            Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _ULast = *(((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(((byte*)(vector)) + 4)));
            Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _UMemory = _ULast;
            bool constructed = false;
            try
            {
                if ((_ULast != null)) {
                    fxu(_ULast, _Val);
                }
                constructed = true;
            }
            finally
            {
                if ((constructed == false)) {
                    delete(((void*)(_UMemory)), ((void*)(_ULast)));
                }
            }
            *(((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(((byte*)(vector)) + 4))) = ((Fenvaza.DeviceModelServices.Datatypes.External.Parameter*)(((byte*)(*(((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(((byte*)(vector)) + 4))))) + 56));
        }
    }

    /// <summary>
    /// Number of constructed parameters, computed as (slot 4 - slot 0) / 56; for example, 0x2000
    /// and 0x20A8 give 168 / 56 = 3, and an all-zero vector gives 0.
    /// </summary>
    internal static uint CountParameters(std.ParameterVector* vector)
    {
        return ((uint)(((*(((int*)(((byte*)(vector)) + 4)))) 
                    - (*((int*)(vector)))) 
                    / 56));
    }

    /// <summary>
    /// Copies slot 4 into the iterator, producing the position that AdvanceParameterIterator loops
    /// stop at.
    /// </summary>
    internal static std.ParameterIterator* GetParameterEndIterator(std.ParameterVector* vector, std.ParameterIterator* result)
    {
        *(((int*)(result))) = *(((int*)(((byte*)(vector)) + 4)));
        return result;
    }

    /// <summary>
    /// Copies slot 0 into the iterator; for an empty vector this equals the end iterator, so a
    /// begin-to-end loop runs zero times.
    /// </summary>
    internal static std.ParameterIterator* GetParameterBeginIterator(std.ParameterVector* vector, std.ParameterIterator* result)
    {
        *(((int*)(result))) = *(((int*)(vector)));
        return result;
    }

    /// <summary>
    /// Zeroes all three slots without destroying elements or freeing storage. Anything the vector
    /// owned has to be released, for example through FreeAligned, or moved out before this call.
    /// </summary>
    internal static std.ParameterVector* ResetParameterVector(std.ParameterVector* vector)
    {
        *(((int*)(vector))) = 0;
        *(((int*)(((byte*)(vector)) + 4))) = 0;
        *(((int*)(((byte*)(vector)) + 8))) = 0;
        return vector;
    }

    /// <summary>
    /// Returns the address _Pos bytes past slot 0 with no bounds check, so callers keep _Pos below
    /// ByteVectorSize.
    /// </summary>
    internal static byte* ByteVectorAt(std.ByteVector* vector, uint _Pos)
    {
        return ((byte*)(((byte*)((*(((byte**)(vector)))))) + (int)_Pos));
    }

    /// <summary>
    /// With a one-byte element size, the used length is simply slot 4 minus slot 0.
    /// </summary>
    internal static uint ByteVectorSize(std.ByteVector* vector)
    {
        return ((uint)((*(((byte**)(((byte*)(vector)) + 4)))) - (*(((byte**)(vector))))));
    }

    /// <summary>
    /// Delegates to FreeByteVector, which returns early when the vector has no storage.
    /// </summary>
    internal static void ReleaseByteVector(std.ByteVector* vector)
    {
        FreeByteVector(vector);
    }

    /// <summary>
    /// Transfers ownership by copying all three slots from _Right and then nulling _Right's slots,
    /// so only vector refers to the buffer afterwards and freeing _Right does nothing. Storage that
    /// vector held before the call is overwritten, not freed.
    /// </summary>
    internal static std.ByteVector* MoveByteVector(std.ByteVector* vector, std.ByteVector* _Right)
    {
        *(((byte**)(vector))) = *(((byte**)(_Right)));
        *(((byte**)(((byte*)(vector)) + 4))) = *(((byte**)(((byte*)(_Right)) + 4)));
        *(((byte**)(((byte*)(vector)) + 8))) = *(((byte**)(((byte*)(_Right)) + 8)));
        *(((byte**)(_Right))) = ((byte*)(0));
        *(((byte**)(((byte*)(_Right)) + 4))) = ((byte*)(0));
        *(((byte**)(((byte*)(_Right)) + 8))) = ((byte*)(0));
        return vector;
    }

    /// <summary>
    /// Sets all three slots to null without freeing anything.
    /// </summary>
    internal static std.ByteVector* ResetByteVector(std.ByteVector* vector)
    {
        *(((byte**)(vector))) = ((byte*)(0));
        *(((byte**)(((byte*)(vector)) + 4))) = ((byte*)(0));
        *(((byte**)(((byte*)(vector)) + 8))) = ((byte*)(0));
        return vector;
    }

    /// <summary>
    /// Compares the same stored pointers as ParameterIteratorNotEquals; the detour through 1u/0u
    /// and != 0u yields the plain equality result.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ParameterIteratorEqual(std.ParameterIterator* iterator, std.ParameterIterator* _Right)
    {
        return ((bool)((((*(((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(iterator))) 
                    == (*((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(_Right)))) 
                    ? 1u 
                    : 0u) 
                    != 0u)));
    }

    /// <summary>
    /// Stores _Parg as the current position; _Pvector is not read, so the iterator keeps no link to
    /// its vector.
    /// </summary>
    internal static std.ParameterIterator* InitParameterIterator(std.ParameterIterator* iterator, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _Parg, std._Container_base0* _Pvector)
    {
        *(((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(iterator))) = _Parg;
        return iterator;
    }

    /// <summary>
    /// Slot at offset 8, which CountParameterVector and GetParameterFreeCount treat as the end of
    /// storage.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.Parameter** GetParameterVectorEndSlot(std.ParameterVectorBase* vector)
    {
        return ((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(((byte*)(vector)) + 8));
    }

    /// <summary>
    /// Slot at offset 4, the one-past-last-element position that CountParameters and
    /// AppendParameter use.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.Parameter** GetParameterVectorBeginSlot(std.ParameterVectorBase* vector)
    {
        return ((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(((byte*)(vector)) + 4));
    }

    internal static Fenvaza.DeviceModelServices.Datatypes.External.Parameter** GetParameterVectorBeginSlotAlt(std.ParameterVectorBase* vector)
    {
        return ((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(((byte*)(vector)) + 4));
    }

    /// <summary>
    /// Slot at offset 0, the first element and the base of every size computation.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.Parameter** GetParameterVectorFirstSlot(std.ParameterVectorBase* vector)
    {
        return ((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(vector));
    }

    internal static Fenvaza.DeviceModelServices.Datatypes.External.Parameter** GetParameterVectorFirstSlotAlt(std.ParameterVectorBase* vector)
    {
        return ((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(vector));
    }

    /// <summary>
    /// Pointer reinterpretations: the returned view shares the vector's memory.
    /// </summary>
    internal static std.ParameterVectorProxy* AsParameterVectorProxy(std.ParameterVectorBase* vector)
    {
        return ((std.ParameterVectorProxy*)(vector));
    }

    internal static std.ParameterAllocator* AsParameterAllocator(std.ParameterVectorBase* vector)
    {
        return ((std.ParameterAllocator*)(vector));
    }

    /// <summary>
    /// Zeroes the three slots, giving an empty vector with no storage.
    /// </summary>
    internal static std.ParameterVectorBase* ResetParameterVectorBase(std.ParameterVectorBase* vector)
    {
        *(((int*)(vector))) = 0;
        *(((int*)(((byte*)(vector)) + 4))) = 0;
        *(((int*)(((byte*)(vector)) + 8))) = 0;
        return vector;
    }

    /// <summary>
    /// Has an empty body; nothing is inserted and the arguments are not read.
    /// </summary>
    internal static void NoOpParameterRangeInsert(std.ParameterVector* vector, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* first, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* last)
    {
    }

    /// <summary>
    /// True when _Ptr lies in the half-open range [slot 0, slot 4), the same test AppendParameter
    /// uses to detect a source taken from the vector itself. For an empty vector the slots are
    /// equal, so the result is always false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ParameterInVectorRange(std.ParameterVector* vector, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _Ptr)
    {
        return ((((uint)(_Ptr)) < ((uint)(*(((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(((byte*)(vector)) + 4)))))) 
                    && (((uint)(*(((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(vector))))) <= ((uint)(_Ptr))));
    }

    /// <summary>
    /// Byte vectors use the same slot layout as parameter vectors: offset 8 is the end of storage.
    /// </summary>
    internal static byte** GetByteVectorEndSlot(std.ByteVectorBase* vector)
    {
        return ((byte**)(((byte*)(vector)) + 8));
    }

    /// <summary>
    /// Slot at offset 4, one past the last used byte.
    /// </summary>
    internal static byte** GetByteVectorBeginSlot(std.ByteVectorBase* vector)
    {
        return ((byte**)(((byte*)(vector)) + 4));
    }

    internal static byte** GetByteVectorBeginSlotAlt(std.ByteVectorBase* vector)
    {
        return ((byte**)(((byte*)(vector)) + 4));
    }

    /// <summary>
    /// Slot at offset 0, the start of the byte buffer.
    /// </summary>
    internal static byte** GetByteVectorFirstSlot(std.ByteVectorBase* vector)
    {
        return ((byte**)(vector));
    }

    internal static byte** GetByteVectorFirstSlotAlt(std.ByteVectorBase* vector)
    {
        return ((byte**)(vector));
    }

    internal static std.ByteAllocator* AsByteAllocator(std.ByteVectorBase* vector)
    {
        return ((std.ByteAllocator*)(vector));
    }

    /// <summary>
    /// Zeroes the three slots without freeing.
    /// </summary>
    internal static std.ByteVectorBase* ResetByteVectorBase(std.ByteVectorBase* vector)
    {
        *(((int*)(vector))) = 0;
        *(((int*)(((byte*)(vector)) + 4))) = 0;
        *(((int*)(((byte*)(vector)) + 8))) = 0;
        return vector;
    }

    internal static void NoOpByteRangeInsert(std.ByteVector* vector, byte* first, byte* last)
    {
    }

    /// <summary>
    /// Returns immediately when slot 0 is null, so zeroed or moved-from vectors are left untouched.
    /// Otherwise it frees (slot 8 - slot 0) bytes with element size 1 and zeroes every slot, which
    /// makes a second call a no-op. No per-element teardown runs first, matching the empty
    /// byte-destroy helpers.
    /// </summary>
    internal static void FreeByteVector(std.ByteVector* vector)
    {
        byte* _UStart = *(((byte**)(vector)));
        if ((_UStart == null)) {
            return;
        }
        FreeAligned(((void*)(_UStart)), ((uint)(((*(((byte**)(((byte*)(vector)) + 8)))) 
                                - _UStart))), 1u);
        *(((int*)(vector))) = 0;
        *(((int*)(((byte*)(vector)) + 4))) = 0;
        *(((int*)(((byte*)(vector)) + 8))) = 0;
    }

    /// <summary>
    /// Half-open membership test like ParameterInVectorRange, applied to byte addresses.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ByteInVectorRange(std.ByteVector* vector, byte* _Ptr)
    {
        return ((((uint)(_Ptr)) < ((uint)(*(((byte**)(((byte*)(vector)) + 4)))))) 
                    && (((uint)(*(((byte**)(vector))))) <= ((uint)(_Ptr))));
    }

    /// <summary>
    /// The byte limit is uint.MaxValue, the same bound GrowByteCapacity checks against.
    /// </summary>
    internal static uint GetByteVectorMaxSize(std.ByteVector* vector)
    {
        return uint.MaxValue;
    }

    /// <summary>
    /// Capacity in bytes, computed as slot 8 minus slot 0; for an all-zero vector this is 0.
    /// </summary>
    internal static uint GetByteVectorCapacity(std.ByteVector* vector)
    {
        return ((uint)((*(((byte**)(((byte*)(vector)) + 8)))) - (*(((byte**)(vector))))));
    }

    /// <summary>
    /// Same ownership transfer as MoveByteVector, without a return value; the tag is not read.
    /// </summary>
    internal static void MoveByteVectorTagged(std.ByteVector* vector, std.ByteVector* _Right, std.AllocTagAlt tag)
    {
        *(((byte**)(vector))) = *(((byte**)(_Right)));
        *(((byte**)(((byte*)(vector)) + 4))) = *(((byte**)(((byte*)(_Right)) + 4)));
        *(((byte**)(((byte*)(vector)) + 8))) = *(((byte**)(((byte*)(_Right)) + 8)));
        *(((byte**)(_Right))) = ((byte*)(0));
        *(((byte**)(((byte*)(_Right)) + 4))) = ((byte*)(0));
        *(((byte**)(((byte*)(_Right)) + 8))) = ((byte*)(0));
    }

    internal static std.ParameterVectorProxy* AsParameterVectorProxyAlt(std.ParameterVectorHolder* holder)
    {
        return ((std.ParameterVectorProxy*)(holder));
    }

    internal static std.ParameterAllocator* AsParameterAllocatorAlt(std.ParameterVectorHolder* holder)
    {
        return ((std.ParameterAllocator*)(holder));
    }

    internal static void NoOpParameterIteratorSwap(std.ParameterIterator* iterator, std.ParameterIterator* other)
    {
    }

    internal static std.ParameterVectorProxy* AsParameterVectorProxyBase(std.ParameterVectorBase* vector)
    {
        return ((std.ParameterVectorProxy*)(vector));
    }

    /// <summary>
    /// New capacity is the old capacity plus half of it, rounded down, then raised to _Count if
    /// that is larger. If the sum would exceed 76695844, the same limit GetParameterMaxCount
    /// returns, the first result is 0, so _Count alone decides. For example, capacity 10 gives 15,
    /// or 20 when _Count is 20; capacity 0 always gives _Count. Capacity 60000000 fails the check,
    /// because 76695844 - 30000000 is less than 60000000.
    /// </summary>
    internal static uint GrowParameterCapacity(std.ParameterVector* vector, uint _Count)
    {
        uint _UOldCapacity = ((uint)(((*(((int*)(((byte*)(vector)) + 8)))) - (*((int*)(vector)))) / 56));
        uint _UHalf = _UOldCapacity >> 1;
        uint _Ucount;
        if (((76695844u - _UHalf) < _UOldCapacity))
        {
            _Ucount = 0u;
        }
        else
        {
            _Ucount = _UHalf + _UOldCapacity;
        }
        if ((_Ucount < _Count))
        {
            _Ucount = _Count;
        }
        return _Ucount;
    }

    /// <summary>
    /// 76695844 times 56 is 4294967264, so counts up to this limit keep their byte size within the
    /// uint range.
    /// </summary>
    internal static uint GetParameterMaxCount(std.ParameterVector* vector)
    {
        return 76695844u;
    }

    /// <summary>
    /// Unused element slots, computed as (slot 8 - slot 4) / 56; a result of 0 is the case in which
    /// AppendParameter calls cnu.
    /// </summary>
    internal static uint GetParameterFreeCount(std.ParameterVector* vector)
    {
        return ((uint)(((*(((int*)(((byte*)(vector)) + 8)))) 
                    - (*(((int*)(((byte*)(vector)) + 4))))) 
                    / 56));
    }

    internal static std.ByteAllocator* AsByteAllocatorHolder(std.ByteVectorHolder* holder)
    {
        return ((std.ByteAllocator*)(holder));
    }

    /// <summary>
    /// Byte allocations use element size 1, so the limit is the full uint range.
    /// </summary>
    internal static uint GetByteMaxCount(std.ByteAllocator* allocator, std.NilTag tag)
    {
        return uint.MaxValue;
    }

    /// <summary>
    /// Frees through FreeAligned with element size 1, matching AllocateBytes.
    /// </summary>
    internal static void DeallocateBytes(std.ByteAllocator* allocator, byte* _Ptr, uint _Count)
    {
        FreeAligned(_Ptr, _Count, 1u);
    }

    /// <summary>
    /// Requests _Count bytes from AllocateAligned with element size 1.
    /// </summary>
    internal static byte* AllocateBytes(std.ByteAllocator* allocator, uint _Count)
    {
        return ((byte*)(AllocateAligned(_Count, 1u, true)));
    }

    internal static byte** GetByteVectorEndSlotAlt(std.ByteVectorBase* vector)
    {
        return ((byte**)(((byte*)(vector)) + 8));
    }

    internal static std.ByteVectorIter* AsByteVectorIter(std.ByteVectorBase* vector)
    {
        return ((std.ByteVectorIter*)(vector));
    }

    internal static std.ByteVectorIter* AsByteVectorIterAlt(std.ByteVectorBase* vector)
    {
        return ((std.ByteVectorIter*)(vector));
    }

    internal static std.ByteAllocator* AsByteAllocatorAlt(std.ByteVectorBase* vector)
    {
        return ((std.ByteAllocator*)(vector));
    }

    internal static void NoOpByteVectorSwap(std.ByteVectorBase* vector, std.ByteVectorBase* _Right)
    {
    }

    internal static void NoOpByteVectorClear(std.ByteVectorBase* vector)
    {
    }

    /// <summary>
    /// Same growth rule as GrowParameterCapacity, with uint.MaxValue as the limit. For example,
    /// capacity 7 gives 7 + 3 = 10. Capacity 3000000000 has half 1500000000, and uint.MaxValue
    /// minus that half is 2794967295, which is less than the capacity, so the result falls back to
    /// _Count.
    /// </summary>
    internal static uint GrowByteCapacity(std.ByteVector* vector, uint _Count)
    {
        uint _UOldCapacity = ((uint)((*(((byte**)(((byte*)(vector)) + 8)))) 
                    - (*(((byte**)(vector))))));
        uint _UHalf = _UOldCapacity >> 1;
        uint _Ucount;
        if (((uint.MaxValue - _UHalf) < _UOldCapacity))
        {
            _Ucount = 0u;
        }
        else
        {
            _Ucount = _UHalf + _UOldCapacity;
        }
        if ((_Ucount < _Count))
        {
            _Ucount = _Count;
        }
        return _Ucount;
    }

    internal static void NoOpByteVectorRangeErase(std.ByteVector* vector, byte* _First, byte* _Last)
    {
    }

    /// <summary>
    /// Unused bytes, computed as slot 8 minus slot 4.
    /// </summary>
    internal static uint GetByteVectorFreeCount(std.ByteVector* vector)
    {
        return ((uint)((*(((byte**)(((byte*)(vector)) + 8)))) 
                    - (*(((byte**)(((byte*)(vector)) + 4))))));
    }

    internal static std.ParameterVectorProxy* AsParameterVectorBaseHolder(std.ParameterVectorHolder* holder)
    {
        return ((std.ParameterVectorProxy*)(holder));
    }

    internal static uint GetParameterMaxCountAlt(std.ParameterAllocator* allocator, std.NilTag tag)
    {
        return 76695844u;
    }

    /// <summary>
    /// Frees through FreeAligned with the 56-byte element size used by AllocateParameters.
    /// </summary>
    internal static void DeallocateParameters(std.ParameterAllocator* allocator, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _Ptr, uint _Count)
    {
        FreeAligned(_Ptr, _Count, 56u);
    }

    /// <summary>
    /// Requests room for _Count parameters of 56 bytes each; the allocator is not read.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.Parameter* AllocateParameters(std.ParameterAllocator* allocator, uint _Count)
    {
        return ((Fenvaza.DeviceModelServices.Datatypes.External.Parameter*)(AllocateAligned(_Count, 56u, true)));
    }

    internal static Fenvaza.DeviceModelServices.Datatypes.External.Parameter** GetParameterVectorEndSlotAlt(std.ParameterVectorBase* vector)
    {
        return ((Fenvaza.DeviceModelServices.Datatypes.External.Parameter**)(((byte*)(vector)) + 8));
    }

    internal static std.ParameterAllocator* AsParameterAllocatorBase(std.ParameterVectorBase* vector)
    {
        return ((std.ParameterAllocator*)(vector));
    }

    internal static void NoOpParameterVectorClear(std.ParameterVectorBase* vector)
    {
    }

    /// <summary>
    /// Runs fxt on each 56-byte parameter in [_First, _Last). The outer check keeps the do-while
    /// from running on an empty range, and _Last must be reachable in 56-byte steps. The vector
    /// argument is not read.
    /// </summary>
    internal static void DestroyParameterRange(std.ParameterVector* vector, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _First, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _Last)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _UFirst = _First;
        if ((_First != _Last))
        {
            do
            {
                fxt(_UFirst);
                _UFirst = ((Fenvaza.DeviceModelServices.Datatypes.External.Parameter*)(((byte*)(_UFirst)) + 56));
            }
            while ((_UFirst != _Last));
        }
    }

    /// <summary>
    /// Divides the distance from slot 0 to slot 8 by 56, giving the capacity in elements, the same
    /// figure GrowParameterCapacity starts from; CountParameters uses slot 4 instead.
    /// </summary>
    internal static uint CountParameterVector(std.ParameterVector* vector)
    {
        return ((uint)(((*(((int*)(((byte*)(vector)) + 8)))) 
                    - (*((int*)(vector)))) 
                    / 56));
    }

    internal static std.ByteVectorIter* AsByteVectorIterBase(std.ByteVectorHolder* holder)
    {
        return ((std.ByteVectorIter*)(holder));
    }

    internal static std.ByteVectorIter* AsByteVectorIterBaseAlt(std.ByteVectorHolder* holder)
    {
        return ((std.ByteVectorIter*)(holder));
    }

    internal static std.ByteAllocator* AsByteAllocatorBase(std.ByteVectorHolder* holder)
    {
        return ((std.ByteAllocator*)(holder));
    }

    internal static uint GetByteAllocatorMaxCount(std.ByteAllocator2* _Al)
    {
        return uint.MaxValue;
    }

    /// <summary>
    /// Same one-byte allocation as AllocateBytes, for ByteAllocator2 callers.
    /// </summary>
    internal static byte* AllocateByteBuffer(std.ByteAllocator2* allocator, uint _Count)
    {
        return ((byte*)(AllocateAligned(_Count, 1u, true)));
    }

    internal static void DeallocateByteBuffer(std.ByteAllocator2* allocator, byte* _Ptr, uint _Count)
    {
        FreeAligned(_Ptr, _Count, 1u);
    }

    internal static std.ParameterAllocator* AsParameterAllocatorHolder(std.ParameterVectorHolder* holder)
    {
        return ((std.ParameterAllocator*)(holder));
    }

    internal static uint GetParameterAllocatorMaxCount(std.ParameterAllocator2* _Al)
    {
        return 76695844u;
    }

    /// <summary>
    /// Same 56-byte allocation as AllocateParameters, for ParameterAllocator2 callers.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.Parameter* AllocateParameterBuffer(std.ParameterAllocator2* allocator, uint _Count)
    {
        return ((Fenvaza.DeviceModelServices.Datatypes.External.Parameter*)(AllocateAligned(_Count, 56u, true)));
    }

    internal static void DeallocateParameterBuffer(std.ParameterAllocator2* allocator, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _Ptr, uint _Count)
    {
        FreeAligned(_Ptr, _Count, 56u);
    }

    internal static uint GetByteAllocatorMaxCountAlt(std.ByteAllocator2* allocator)
    {
        return uint.MaxValue;
    }

    internal static uint GetParameterAllocatorMaxCountAlt(std.ParameterAllocator2* allocator)
    {
        return 76695844u;
    }

    internal static Fenvaza.DeviceModelServices.Datatypes.External.Parameter* IdentityParameter(Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _Val)
    {
        return _Val;
    }

    internal static Fenvaza.DeviceModelServices.Datatypes.External.Parameter* ForwardParameterPointer(Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Copy-constructs *source into _Ptr through fxu, skipping a null target. If fxu throws, the
    /// finally passes the target address to delete before the exception continues; the allocator
    /// argument is not read.
    /// </summary>
    internal static void ConstructParameter(std.ParameterAllocator* allocator, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* source)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _UPtr = _Ptr;
        bool constructed = false;
        try
        {
            if ((_Ptr != null)) {
                fxu(_Ptr, source);
            }
            constructed = true;
        }
        finally
        {
            if ((constructed == false)) {
                delete(((void*)(_UPtr)), ((void*)(_Ptr)));
            }
        }
    }

    /// <summary>
    /// Same guarded construction as ConstructParameter.
    /// </summary>
    internal static void ConstructParameterAlt(std.ParameterAllocator* allocator, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* source)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _UPtr = _Ptr;
        bool constructed = false;
        try
        {
            if ((_Ptr != null)) {
                fxu(_Ptr, source);
            }
            constructed = true;
        }
        finally
        {
            if ((constructed == false)) {
                delete(((void*)(_UPtr)), ((void*)(_Ptr)));
            }
        }
    }

    internal static byte* ForwardBytePointer(byte* _Val)
    {
        return _Val;
    }

    internal static byte* ForwardBytePointerAlt(byte* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Copies one byte; source is read only when _Ptr is non-null, so a null target leaves both
    /// untouched.
    /// </summary>
    internal static void AssignByte(std.ByteAllocator* allocator, byte* _Ptr, byte* source)
    {
        if ((_Ptr != null))
        {
            *(_Ptr) = *(source);
        }
    }

    internal static void AssignByteAlt(std.ByteAllocator* allocator, byte* _Ptr, byte* source)
    {
        if ((_Ptr != null))
        {
            *(_Ptr) = *(source);
        }
    }

    internal static std.ByteAllocator* ForwardByteAllocator(std.ByteAllocator* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Zeroes the slots; the allocator argument is not stored, because the vector has no slot for
    /// it.
    /// </summary>
    internal static std.ByteVectorBase* ResetByteVectorWithAlloc(std.ByteVectorBase* vector, std.ByteAllocator* _Al)
    {
        *(((int*)(vector))) = 0;
        *(((int*)(((byte*)(vector)) + 4))) = 0;
        *(((int*)(((byte*)(vector)) + 8))) = 0;
        return vector;
    }

    internal static std.ByteVector* ForwardByteVector(std.ByteVector* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Zeroes the holder's three slots; the tag argument only selects this overload and is not
    /// read.
    /// </summary>
    internal static std.ParameterVectorHolder* ResetParameterVectorHolder(std.ParameterVectorHolder* holder, std._Zero_then_variadic_args_t tag)
    {
        *(((int*)(holder))) = 0;
        *(((int*)(((byte*)(holder)) + 4))) = 0;
        *(((int*)(((byte*)(holder)) + 8))) = 0;
        return holder;
    }

    internal static std.ByteVectorHolder* ResetByteVectorHolder(std.ByteVectorHolder* holder, std._Zero_then_variadic_args_t tag)
    {
        *(((int*)(holder))) = 0;
        *(((int*)(((byte*)(holder)) + 4))) = 0;
        *(((int*)(((byte*)(holder)) + 8))) = 0;
        return holder;
    }

    /// <summary>
    /// Copies with memmove, so the source and destination may overlap, and returns the address one
    /// past the last byte written. For example, copying 5 bytes to 0x3000 returns 0x3005. _Last
    /// must not be before _First.
    /// </summary>
    internal static byte* CopyBytesForward(std.ByteVector* vector, byte* _First, byte* _Last, byte* _Ptr)
    {
        uint _UCount = ((uint)(_Last - _First));
        memmove(((void*)(_Ptr)), ((void*)(_First)), _UCount);
        return _Ptr + _UCount;
    }

    /// <summary>
    /// Hands the copy to cqz, passing the vector reinterpreted as a parameter allocator.
    /// </summary>
    internal static Fenvaza.DeviceModelServices.Datatypes.External.Parameter* CopyParametersForward(std.ParameterVector* vector, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _First, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _Last, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _Ptr)
    {
        return cqz(_First, _Last, _Ptr, ((std.ParameterAllocator*)(vector)));
    }

    /// <summary>
    /// Has an empty body because bytes need no per-element teardown, which is consistent with
    /// FreeByteVector releasing storage without walking elements.
    /// </summary>
    internal static void NoOpByteRangeDestroy(byte* _First, byte* _Last, std.ByteAllocator* _Al)
    {
    }

    /// <summary>
    /// Same fxt walk as DestroyParameterRange; the allocator is not read.
    /// </summary>
    internal static void DestroyParameterRangeAlt(Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _First, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _Last, std.ParameterAllocator* _Al)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _UFirst = _First;
        if ((_First != _Last))
        {
            do
            {
                fxt(_UFirst);
                _UFirst = ((Fenvaza.DeviceModelServices.Datatypes.External.Parameter*)(((byte*)(_UFirst)) + 56));
            }
            while ((_UFirst != _Last));
        }
    }

    /// <summary>
    /// Zeroes the proxy's three slots.
    /// </summary>
    internal static std.ParameterVectorProxy* ResetParameterProxy(std.ParameterVectorProxy* proxy)
    {
        *(((int*)(proxy))) = 0;
        *(((int*)(((byte*)(proxy)) + 4))) = 0;
        *(((int*)(((byte*)(proxy)) + 8))) = 0;
        return proxy;
    }

    internal static std.ParameterAllocator* ForwardParameterAllocator(std.ParameterAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Zeroes the iterator view's three slots.
    /// </summary>
    internal static std.ByteVectorIter* ResetByteIter(std.ByteVectorIter* iterator)
    {
        *(((int*)(iterator))) = 0;
        *(((int*)(((byte*)(iterator)) + 4))) = 0;
        *(((int*)(((byte*)(iterator)) + 8))) = 0;
        return iterator;
    }

    internal static std.ByteAllocator* ForwardByteAllocatorAlt(std.ByteAllocator* allocator)
    {
        return allocator;
    }

    internal static std.ParameterAllocator2* ForwardParameterAllocatorAlt(std.ParameterAllocator2* allocator)
    {
        return allocator;
    }

    internal static std.ByteAllocator2* ForwardByteAllocatorRef(std.ByteAllocator2* allocator)
    {
        return allocator;
    }

    internal static Fenvaza.DeviceModelServices.Datatypes.External.Parameter* ForwardParameterArg(Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same null-guarded, exception-guarded construction through fxu as ConstructParameter.
    /// </summary>
    internal static void ConstructParameterBuffer(std.ParameterAllocator2* _Al, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* source)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _UPtr = _Ptr;
        bool constructed = false;
        try
        {
            if ((_Ptr != null)) {
                fxu(_Ptr, source);
            }
            constructed = true;
        }
        finally
        {
            if ((constructed == false)) {
                delete(((void*)(_UPtr)), ((void*)(_Ptr)));
            }
        }
    }

    internal static Fenvaza.DeviceModelServices.Datatypes.External.Parameter* ForwardParameterArgAlt(Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _Arg)
    {
        return _Arg;
    }

    internal static void ConstructParameterBufferAlt(std.ParameterAllocator2* _Al, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* source)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _UPtr = _Ptr;
        bool constructed = false;
        try
        {
            if ((_Ptr != null)) {
                fxu(_Ptr, source);
            }
            constructed = true;
        }
        finally
        {
            if ((constructed == false)) {
                delete(((void*)(_UPtr)), ((void*)(_Ptr)));
            }
        }
    }

    internal static byte* ForwardByteArg(byte* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies one byte when the target is non-null, as AssignByte does.
    /// </summary>
    internal static void AssignByteBuffer(std.ByteAllocator2* _Al, byte* _Ptr, byte* source)
    {
        if ((_Ptr != null))
        {
            *(_Ptr) = *(source);
        }
    }

    internal static byte* ForwardByteArgAlt(byte* _Arg)
    {
        return _Arg;
    }

    internal static void AssignByteBufferAlt(std.ByteAllocator2* _Al, byte* _Ptr, byte* source)
    {
        if ((_Ptr != null))
        {
            *(_Ptr) = *(source);
        }
    }

    internal static std.ByteAllocator* ForwardByteAllocatorArg(std.ByteAllocator* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Zeroes the holder's slots; _Val1 and the tag are not read.
    /// </summary>
    internal static std.ByteVectorHolder* ResetByteVectorHolderWithAlloc(std.ByteVectorHolder* holder, std._One_then_variadic_args_t tag, std.ByteAllocator* _Val1)
    {
        *(((int*)(holder))) = 0;
        *(((int*)(((byte*)(holder)) + 4))) = 0;
        *(((int*)(((byte*)(holder)) + 8))) = 0;
        return holder;
    }

    /// <summary>
    /// Same memmove copy as CopyBytesForward, returning _Dest plus the byte count; the allocator is
    /// ignored.
    /// </summary>
    internal static byte* CopyBytesForwardAlloc(byte* _First, byte* _Last, byte* _Dest, std.ByteAllocator* _Al)
    {
        uint _UCount = ((uint)(_Last - _First));
        memmove(((void*)(_Dest)), ((void*)(_First)), _UCount);
        return _Dest + _UCount;
    }

    internal static void NoOpByteRangeDestroyTagged(byte* first, byte* last, std.ByteAllocator* allocator, std.AllocTagAlt tag)
    {
    }

    /// <summary>
    /// Runs fxt across [_First, _Last) by advancing _First itself; the allocator and tag are not
    /// read.
    /// </summary>
    internal static void DestroyParameterRangeTagged(Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _First, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _Last, std.ParameterAllocator* _Al, std.AllocTag tag)
    {
        if ((_First != _Last))
        {
            do
            {
                fxt(_First);
                _First = ((Fenvaza.DeviceModelServices.Datatypes.External.Parameter*)(((byte*)(_First)) + 56));
            }
            while ((_First != _Last));
        }
    }

    /// <summary>
    /// Returns the first allocator; _Right is not read.
    /// </summary>
    internal static std.ByteAllocator* ForwardByteAllocatorPair(std.ByteAllocator* allocator, std.ByteAllocator* _Right)
    {
        return allocator;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static std.ByteAllocator2* ForwardByteAllocatorSelf(std.ByteAllocator2* allocator, std.ByteAllocator2* other)
    {
        return allocator;
    }

    /// <summary>
    /// Same guarded construction through fxu as ConstructParameterBuffer.
    /// </summary>
    internal static void ConstructParameterBufferTagged(std.ParameterAllocator2* allocator, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _Ptr, Fenvaza.DeviceModelServices.Datatypes.External.Parameter* source)
    {
        Fenvaza.DeviceModelServices.Datatypes.External.Parameter* _UPtr = _Ptr;
        bool constructed = false;
        try
        {
            if ((_Ptr != null)) {
                fxu(_Ptr, source);
            }
            constructed = true;
        }
        finally
        {
            if ((constructed == false)) {
                delete(((void*)(_UPtr)), ((void*)(_Ptr)));
            }
        }
    }
    #endregion
}
