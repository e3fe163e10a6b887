/*
 * Provides the raw memory, string-buffer and vector helpers the interop layer runs on native data,
 * and converts native browse, change-notification, failed-parameter, call-identifier and
 * subscription records into managed objects. All sized allocation goes through AllocateAligned and
 * all sized release through FreeAligned. Blocks of 4096 bytes or more carry a hidden header
 * holding the raw address, so every free must pass the same element count and size that the
 * allocation used. Element vectors are three-pointer spans (_Myfirst, _Mylast, _Myend) of 8-byte
 * slots, and each slot may hold a block that must be released before the slot array itself.
 * Iterators over native result vectors are a single element pointer that the matching helpers set,
 * advance, compare and dereference, while many other members are plain casts, identities or empty
 * bodies that keep the native call shape.
 */
using System;
using System.Runtime.InteropServices;
using Fenvaza.DeviceModelServices.Managed;
using Datatypes = Fenvaza.DeviceModelServices.Datatypes;
using Managed = Fenvaza.DeviceModelServices.Managed;

internal unsafe partial class NativeInterop
{
    /// <summary>
    /// Shifting _N left by one turns a count of 2-byte characters into bytes, so moving 5
    /// characters moves 10 bytes. Because memmove is used, the source and destination ranges may
    /// overlap. The return value is whatever memmove returns, cast back to char*.
    /// </summary>
    internal static char* wmemmove(char* _S1, char* _S2, uint _N) { return (char*)memmove(_S1, _S2, _N << 1); }
    /// <summary>
    /// All destruction work is handed to __ExceptionPtrDestroy, and this wrapper adds no checks of
    /// its own.
    /// </summary>
    internal static void DestroyExceptionPtr(std.exception_ptr* self) { __ExceptionPtrDestroy(self); }
    internal static std.exception_ptr* AssignExceptionPtr(std.exception_ptr* self, std.exception_ptr* _Rhs)
    {
        // The copy goes into self from _Rhs, and self is returned afterwards so that assignments
        // can be chained.
        __ExceptionPtrCopy(self, _Rhs);
        return self;
    }
    /// <summary>
    /// No memory is allocated here. _Size is ignored, and the caller-supplied address _Where is
    /// returned unchanged as the storage for the object.
    /// </summary>
    internal static void* PlacementNew(uint _Size, void* _Where) { return _Where; }
    internal static char* MoveChars(char* _First1, char* _First2, uint _Count)
    {
        char* _UFirst1;
        // A zero count skips memmove and returns the destination as given. Otherwise the count is
        // doubled into bytes, so 3 characters move 6 bytes.
        if (_Count == 0) _UFirst1 = _First1;
        else _UFirst1 = (char*)memmove(_First1, _First2, _Count << 1);
        return _UFirst1;
    }
    /// <summary>
    /// One 2-byte character is copied by reading and writing it as a ushort, so no character
    /// conversion takes place.
    /// </summary>
    internal static void CopyChar(char* _Left, char* _Right) { *(ushort*)_Left = *(ushort*)_Right; }
    internal static sbyte* MoveBytes(sbyte* _First1, sbyte* _First2, uint _Count)
    {
        sbyte* _UFirst1;
        // This works like MoveChars, except that _Count is already a byte count and is passed to
        // memmove without scaling. A zero count returns _First1 without calling memmove.
        if (_Count == 0) _UFirst1 = _First1;
        else _UFirst1 = (sbyte*)memmove(_First1, _First2, _Count);
        return _UFirst1;
    }
    internal static void CopyByte(sbyte* _Left, sbyte* _Right) { *_Left = *_Right; }
    internal static void ReleaseContainerBase(std._Container_base0* self)
    {
    }
    /// <summary>
    /// Assignment does not take the proxy from right. It clears self's proxy to null, so the
    /// assigned container shares no iterator proxy with the source.
    /// </summary>
    internal static std._Container_base12* AssignContainerBase(std._Container_base12* self, std._Container_base12* right)
    {
        self->_Myproxy = null;
        return self;
    }
    /// <summary>
    /// The iterator copies its parent's proxy pointer. A null parent leaves self-&gt;_Myproxy
    /// exactly as it was, and does not reset it.
    /// </summary>
    internal static void InitIteratorFromContainer(std._Iterator_base12* self, std._Container_base12* _Parent) { if (_Parent != null) self->_Myproxy = _Parent->_Myproxy; }
    /// <summary>
    /// Allocates _Count elements of _Sz bytes each. Returns null when _Count is 0, and throws
    /// bad_alloc when the product would not fit in 32 bits.
    /// </summary>
    internal static void* AllocateAligned(uint _Count, uint _Sz, [MarshalAs(UnmanagedType.U1)] bool _Try_aligned_allocation)
    {
        void* _Ptr;
        uint _Bytes;
        if (_Count == 0) return null;
        // Checks for overflow before multiplying. With _Sz 8 the limit is 4294967295 / 8 =
        // 536870911 elements, and any count above that throws.
        if (uint.MaxValue / _Sz < _Count) ThrowBadAlloc();
        // The overflow check above guarantees this product fits, so 3 elements of 2 bytes give 6
        // bytes and 2048 such elements give exactly 4096.
        _Bytes = _Count * _Sz;
        // Only blocks of 4096 bytes or more take the over-aligned path, and FreeAligned uses the
        // same 4096 threshold. The element count and size passed to free must therefore match the
        // ones used here, or the wrong branch runs.
        if (_Try_aligned_allocation && 4096 <= _Bytes)
        {
            uint _Al;
            // Adds 35 bytes of slack: 31 bytes to round up to a 32-byte boundary plus 4 bytes to
            // store the raw pointer. If the addition wraps around, the sum comes out no larger
            // than _Bytes and the next check throws.
            uint _Actual_bytes = _Bytes + 35;
            if (_Actual_bytes <= _Bytes) ThrowBadAlloc();
            // The raw address is kept as a uint so that the alignment arithmetic below can add to
            // it and mask it. The stored header later lets FreeAligned recover this exact value.
            _Al = (uint)@new(_Actual_bytes);
            // A zero address is passed to _invalid_parameter_noinfo_noreturn rather than being
            // rounded into a bogus aligned pointer.
            if (_Al == 0) _invalid_parameter_noinfo_noreturn();
            // Rounds up to 32 past the raw address, always leaving at least 4 bytes for the
            // header. For example, raw 0x1004 becomes (0x1004 + 35) & ~31 = 0x1020, an offset of
            // 28. Raw 0x1000 gives 0x1020, an offset of 32.
            _Ptr = (void*)((_Al + 35) & ~31u);
            *((int*)_Ptr - 1) = (int)_Al;
        }
        else
        {
            // Blocks under 4096 bytes, or requests made with _Try_aligned_allocation false, get a
            // plain block with no header. Every allocator in this class passes true, so their
            // large blocks always take the header path that FreeAligned expects.
            _Ptr = @new(_Bytes);
            if (_Ptr == null) { _invalid_parameter_noinfo_noreturn(); }
        }
        // The caller receives either the rounded address or the plain block. It must release it
        // through FreeAligned with the same count and element size, not through delete alone.
        return _Ptr;
    }
    /// <summary>
    /// Undoes AllocateAligned. _Count and _Sz must match the allocation so that the 4096-byte test
    /// picks the same branch.
    /// </summary>
    internal static void FreeAligned(void* _Ptr, uint _Count, uint _Sz)
    {
        // A product that overflows could never have come from AllocateAligned, so it is rejected
        // before the multiply below.
        if (_Count > uint.MaxValue / _Sz) _invalid_parameter_noinfo_noreturn();
        else if (4096 <= _Count * _Sz)
        {
            // Large blocks must sit on a 32-byte boundary, because they came from the rounded
            // address.
            if (((uint)_Ptr & (32 - 1)) != 0) _invalid_parameter_noinfo_noreturn();
            else
            {
                // Reads back the raw pointer that AllocateAligned stored in the 4 bytes just below
                // the aligned block.
                uint _Al = (uint)*((int*)_Ptr - 1);
                // The stored raw address must lie strictly below the aligned pointer. An equal or
                // higher value means the 4 bytes below the block do not hold a header written by
                // AllocateAligned.
                if (_Al >= (uint)_Ptr) _invalid_parameter_noinfo_noreturn();
                else
                {
                    // AllocateAligned always produces an offset between 4 and 35. A value outside
                    // that range means the header was corrupted or the pointer was never from the
                    // aligned path.
                    uint _Off = (uint)_Ptr - _Al;
                    if (_Off < 4) _invalid_parameter_noinfo_noreturn();
                    else if (_Off > 32 + 3) _invalid_parameter_noinfo_noreturn();
                    else _Ptr = (void*)_Al;
                }
            }
        }
        // By this point _Ptr holds the recovered raw address for a large block, or the caller's
        // pointer for a small one. For example, aligned 0x1020 with header 0x1004 gives offset 28,
        // which passes the range check, so 0x1004 is what delete receives.
        delete(_Ptr);
    }
    /// <summary>
    /// Assignment leaves self unchanged and returns it.
    /// </summary>
    internal static std.BaseAllocator* AssignBs(std.BaseAllocator* self, std.BaseAllocator* right) { return self; }
    /// <summary>
    /// Assignment leaves self unchanged and returns it, just like AssignBs.
    /// </summary>
    internal static std.NativeCopyHandle* AssignCf(std.NativeCopyHandle* self, std.NativeCopyHandle* right) { return self; }
    /// <summary>
    /// Releasing the vector is handed to FreeClBuffers, which frees the held blocks and then the
    /// slot array.
    /// </summary>
    internal static void ReleaseClBuffers(std.ElementVector* self) { FreeClBuffers(self); }
    /// <summary>
    /// Only the three pointers are cleared, and nothing they referred to is released. A vector that
    /// owns slots should go through FreeClBuffers instead.
    /// </summary>
    internal static std.ElementVector* ZeroCl(std.ElementVector* self)
    {
        self->_Myfirst = null;
        self->_Mylast = null;
        self->_Myend = null;
        return self;
    }
    /// <summary>
    /// This destructor and the five that follow have empty bodies, so destroying these descriptor,
    /// value and buffer objects releases nothing by itself.
    /// </summary>
    internal static void DestroyDp(std.CopyDescriptor* self)
    {
    }
    internal static void DestroyDq(std.ByteCopyDescriptor* self)
    {
    }
    internal static void DestroyDt(std.CharStringValue* self)
    {
    }
    internal static void DestroyDu(std.ByteStringValue* self)
    {
    }
    internal static void DestroyDx(std.CharStringBuffer* self)
    {
    }
    internal static void DestroyDy(std.ByteStringBuffer* self)
    {
    }
    /// <summary>
    /// Same as ZeroCl but for ElementNode: the three pointers are nulled and no memory is freed.
    /// </summary>
    internal static std.ElementNode* ZeroDz(std.ElementNode* self)
    {
        self->_Myfirst = null;
        self->_Mylast = null;
        self->_Myend = null;
        return self;
    }
    /// <summary>
    /// Releases the block held by every slot in [_Myfirst, _Mylast), then frees the slot array
    /// itself and nulls all three pointers. An empty vector with null _Myfirst is left untouched.
    /// </summary>
    internal static void FreeClBuffers(std.ElementVector* self)
    {
        std.ElementSlot* _Pnext = self->_Myfirst;
        // A null _Myfirst means no slot array was ever allocated, so the whole release is skipped
        // and the pointers stay as they are.
        if (_Pnext != null)
        {
            std.ElementSlot* _Ptr;
            std.ElementSlot* _Plast = self->_Mylast;
            // The loop stops at _Mylast, not _Myend, so spare capacity slots between _Mylast and
            // _Myend are never read for held blocks.
            for (_Ptr = _Pnext; _Ptr != _Plast; ++_Ptr)
            {
                // The field 4 bytes into each 8-byte slot is a held block pointer, and 0 means
                // nothing is held.
                uint _Held = *(uint*)((byte*)_Ptr + 4);
                if (_Held != 0)
                    DeleteBlock((void*)_Held);
            }
            _Pnext = self->_Myfirst;
            // The capacity in slots comes from the byte span divided by 8, e.g. a span of 64 bytes
            // gives 8 slots. That count must match what was allocated so FreeAligned chooses the
            // same branch.
            FreeAligned(_Pnext, ((uint)self->_Myend - (uint)_Pnext) >> 3, 8);
            // Nulling all three pointers makes a second call see an empty vector and do nothing,
            // instead of freeing the same array twice.
            self->_Myfirst = null;
            self->_Mylast = null;
            self->_Myend = null;
        }
    }
    /// <summary>
    /// Empty body; destroying the _Bxty member releases nothing.
    /// </summary>
    internal static void DestroyDxBxty(std.CharStringBuffer._Bxty* self) { }
    /// <summary>
    /// This returns other rather than self, and self is left unchanged.
    /// </summary>
    internal static std.AllocatorRef* AssignEa(std.AllocatorRef* self, std.AllocatorRef* other, std.NilTag nil) { return other; }
    internal static std.AllocatorRef* DpAsEa(std.CopyDescriptor* self) { return (std.AllocatorRef*)self; }
    /// <summary>
    /// Empty body, matching DestroyDxBxty for the byte-string buffer.
    /// </summary>
    internal static void DestroyDyBxty(std.ByteStringBuffer._Bxty* self) { }
    /// <summary>
    /// Like AssignEa, this returns other and leaves self unchanged.
    /// </summary>
    internal static std.ByteAllocatorRef* AssignEc(std.ByteAllocatorRef* self, std.ByteAllocatorRef* other, std.NilTag nil) { return other; }
    /// <summary>
    /// The returned pointer addresses the uint 16 bytes into the descriptor. DqSizeFieldAlt and the
    /// Dp size accessors use the same offset, so all of them see one field.
    /// </summary>
    internal static uint* DqSizeField(std.ByteCopyDescriptor* self) { return (uint*)((byte*)self + 16); }
    internal static std.ByteAllocatorRef* DqAsEc(std.ByteCopyDescriptor* self) { return (std.ByteAllocatorRef*)self; }
    internal static std.ByteAllocatorRef* DqAsEcAlt(std.ByteCopyDescriptor* self) { return (std.ByteAllocatorRef*)self; }
    /// <summary>
    /// The slot array is released with an element size of 8. _Count must be the capacity used at
    /// allocation so that FreeAligned picks the matching 4096-byte branch, for example 512 slots
    /// for the header path.
    /// </summary>
    internal static void FreeEjRange(std.ElementAllocator* self, std.ElementSlot* _Ptr, uint _Count) { FreeAligned(_Ptr, _Count, 8); }
    /// <summary>
    /// These three accessors return the addresses of the pointer fields, so callers can update
    /// _Myend, _Mylast and _Myfirst in place.
    /// </summary>
    internal static std.ElementSlot** DzTailPointer(std.ElementNode* self) { return &self->_Myend; }
    internal static std.ElementSlot** DzMidPointer(std.ElementNode* self) { return &self->_Mylast; }
    internal static std.ElementSlot** DzHeadPointer(std.ElementNode* self) { return &self->_Myfirst; }
    /// <summary>
    /// The node is reinterpreted as an allocator with no conversion, so both types must share the
    /// same starting layout.
    /// </summary>
    internal static std.ElementAllocator* DzAsEh(std.ElementNode* self) { return (std.ElementAllocator*)self; }
    internal static void DestroyDz(std.ElementNode* self) { }
    /// <summary>
    /// Releases held blocks only. The slot storage stays allocated, and the caller still owns it.
    /// </summary>
    internal static void FreeEjBlocks(std.ElementVector* self, std.ElementSlot* _First, std.ElementSlot* _Last)
    {
        std.ElementSlot* _Ptr;
        // An empty range with _First equal to _Last does nothing. _Last must be reachable from
        // _First in whole 8-byte steps, or the loop runs past the range.
        for (_Ptr = _First; _Ptr != _Last; ++_Ptr)
        {
            uint _Held = *(uint*)((byte*)_Ptr + 4);
            if (_Held != 0)
                DeleteBlock((void*)_Held);
        }
    }
    internal static std.AllocatorRef* DtAsEa(std.CharStringValue* self) { return (std.AllocatorRef*)self; }
    /// <summary>
    /// Assignment leaves self unchanged and returns it.
    /// </summary>
    internal static std.AllocatorRefView* AssignEs(std.AllocatorRefView* self, std.AllocatorRefView* _Al) { return self; }
    /// <summary>
    /// Characters are freed with element size 2, matching AllocChars, so the header path applies
    /// from 2048 characters (4096 bytes) upward.
    /// </summary>
    internal static void FreeChars(std.AllocatorRef* self, char* _Ptr, uint _Count) { FreeAligned(_Ptr, _Count, 2); }
    /// <summary>
    /// The returned pointer addresses the uint at offset 20, the 4 bytes just after the size field
    /// at offset 16.
    /// </summary>
    internal static uint* DpTailField(std.CopyDescriptor* self) { return (uint*)((byte*)self + 20); }
    internal static uint* DpSizeField(std.CopyDescriptor* self) { return (uint*)((byte*)self + 16); }
    internal static std.CharStringBuffer._Bxty* DpAsDxBxty(std.CopyDescriptor* self) { return (std.CharStringBuffer._Bxty*)self; }
    internal static std.CharStringBuffer* DpAsDx(std.CopyDescriptor* self) { return (std.CharStringBuffer*)self; }
    internal static std.AllocatorRef* DpAsEaAlt(std.CopyDescriptor* self) { return (std.AllocatorRef*)self; }
    internal static std.ByteAllocatorRef* DuAsEc(std.ByteStringValue* self) { return (std.ByteAllocatorRef*)self; }
    internal static std.ByteAllocatorRef* DuAsEcAlt(std.ByteStringValue* self) { return (std.ByteAllocatorRef*)self; }
    internal static std.ByteAllocatorRefView* AssignEu(std.ByteAllocatorRefView* self, std.ByteAllocatorRefView* _Al) { return self; }
    /// <summary>
    /// Bytes are freed with element size 1, matching AllocSBytes, so the header path applies from
    /// 4096 bytes upward.
    /// </summary>
    internal static void FreeSBytes(std.ByteAllocatorRef* self, sbyte* _Ptr, uint _Count) { FreeAligned(_Ptr, _Count, 1); }
    /// <summary>
    /// Offset 20 here matches DpTailField, placing this field right after the size field at offset
    /// 16.
    /// </summary>
    internal static uint* DqTailField(std.ByteCopyDescriptor* self) { return (uint*)((byte*)self + 20); }
    internal static uint* DqSizeFieldAlt(std.ByteCopyDescriptor* self) { return (uint*)((byte*)self + 16); }
    internal static std.ByteStringBuffer._Bxty* DqAsDyBxty(std.ByteCopyDescriptor* self) { return (std.ByteStringBuffer._Bxty*)self; }
    internal static std.ByteStringBuffer* DqAsDy(std.ByteCopyDescriptor* self) { return (std.ByteStringBuffer*)self; }
    internal static std.ByteStringBuffer* DqAsDyAlt(std.ByteCopyDescriptor* self) { return (std.ByteStringBuffer*)self; }
    /// <summary>
    /// Sets the length and writes a terminating zero. Strings with _Myres under 8 keep their
    /// characters inline in the object; larger ones use the heap pointer in _Bx.
    /// </summary>
    internal static void SetStringLength(std.ContainerState* self, uint _Newsize)
    {
        // The new size is stored before the terminator is written. _Newsize must already fit
        // within the reserved capacity.
        self->_Mysize = (int)_Newsize;
        // Pointer arithmetic on char* scales by 2, so a new size of 5 writes the zero at byte
        // offset 10 of the buffer. The buffer must therefore have room for _Newsize + 1
        // characters.
        char* _Myptr = (self->_Myres < 8) ? (char*)self : self->_Bx._Ptr;
        *(ushort*)(_Myptr + _Newsize) = 0;
    }
    /// <summary>
    /// Limits a requested count to the characters left after _Off. _Off must not exceed _Mysize, or
    /// the unsigned subtraction wraps to a huge value. For example, size 10, offset 7 and request 5
    /// gives 3.
    /// </summary>
    internal static uint ClampCnCount(std.ContainerState* self, uint _Off, uint _Size)
    {
        uint _Left = (uint)self->_Mysize - _Off;
        return _Size > _Left ? _Left : _Size;
    }
    /// <summary>
    /// This is the byte-string version of ClampCnCount, with the same offset rule. For example,
    /// size 4, offset 4 and request 2 gives 0.
    /// </summary>
    internal static uint ClampBtCount(std.ByteContainerState* self, uint _Off, uint _Size)
    {
        uint _Left = (uint)self->_Mysize - _Off;
        return _Size > _Left ? _Left : _Size;
    }
    internal static std.ElementAllocator* ExAsEh(std.ElementAllocatorRef* self) { return (std.ElementAllocator*)self; }
    internal static std.ElementNodeRef* DzAsEy(std.ElementNode* self) { return (std.ElementNodeRef*)self; }
    internal static void FreeFcEjRange(std.ElementAllocatorHandle* self, std.ElementSlot* _Ptr, uint _Count) { FreeAligned(_Ptr, _Count, 8); }
    internal static std.CharStringBuffer* DtAsDx(std.CharStringValue* self) { return (std.CharStringBuffer*)self; }
    internal static std.AllocatorRef* DtAsEaAlt(std.CharStringValue* self) { return (std.AllocatorRef*)self; }
    /// <summary>
    /// Offset 16 is the same one used by DpSizeField, so both accessors reach one field.
    /// </summary>
    internal static uint* DpSizeFieldAlt2(std.CopyDescriptor* self) { return (uint*)((byte*)self + 16); }
    internal static std.CharStringBuffer* DpAsDxAlt(std.CopyDescriptor* self) { return (std.CharStringBuffer*)self; }
    internal static std.ByteStringBuffer* DuAsDy(std.ByteStringValue* self) { return (std.ByteStringBuffer*)self; }
    internal static std.ByteStringBuffer* DuAsDyAlt(std.ByteStringValue* self) { return (std.ByteStringBuffer*)self; }
    /// <summary>
    /// Reserves one character for the terminator from the 2-byte element limit.
    /// </summary>
    internal static uint CnMaxSize(std.ContainerState* self) { return uint.MaxValue / 2 - 1; }
    /// <summary>
    /// Reserves one byte for the terminator.
    /// </summary>
    internal static uint BtMaxSize(std.ByteContainerState* self) { return uint.MaxValue - 1; }
    /// <summary>
    /// This matches FreeChars: element size 2 and the same count as used at allocation.
    /// </summary>
    internal static void FreeEsChars(std.AllocatorRefView* self, char* _Ptr, uint _Count) { FreeAligned(_Ptr, _Count, 2); }
    internal static std.AllocatorRefView* AssignEsAlt(std.AllocatorRefView* self, std.AllocatorRefView* _Al) { return self; }
    internal static void FreeEuBytes(std.ByteAllocatorRefView* self, sbyte* _Ptr, uint _Count) { FreeAligned(_Ptr, _Count, 1); }
    internal static std.ByteAllocatorRefView* AssignEuAlt(std.ByteAllocatorRefView* self, std.ByteAllocatorRefView* _Al) { return self; }
    internal static std.ElementNodeRef* ExAsEy(std.ElementAllocatorRef* self) { return (std.ElementNodeRef*)self; }
    internal static std.CharStringBuffer* DtAsDxAlt(std.CharStringValue* self) { return (std.CharStringBuffer*)self; }
    /// <summary>
    /// uint.MaxValue / 2 is 2147483647, the largest count of 2-byte elements whose byte size still
    /// fits in 32 bits. One more element would make AllocateAligned throw.
    /// </summary>
    internal static uint EaMaxSize(std.AllocatorRef* self, std.NilTag nil) { return uint.MaxValue / 2; }
    /// <summary>
    /// Allocation always requests the aligned path, so 2048 or more characters get a
    /// 32-byte-aligned block with a header.
    /// </summary>
    internal static char* AllocChars(std.AllocatorRef* self, uint _Count) { return (char*)AllocateAligned(_Count, 2, true); }
    /// <summary>
    /// For 1-byte elements the count limit equals the byte limit, so the full 32-bit range is
    /// allowed.
    /// </summary>
    internal static uint EcMaxSize(std.ByteAllocatorRef* self, std.NilTag nil) { return uint.MaxValue; }
    /// <summary>
    /// Allocation always requests the aligned path, so blocks of 4096 bytes or more carry the
    /// header that FreeSBytes relies on.
    /// </summary>
    internal static sbyte* AllocSBytes(std.ByteAllocatorRef* self, uint _Count) { return (sbyte*)AllocateAligned(_Count, 1, true); }
    internal static uint EsMaxSize(std.AllocatorRefView* _Al) { return uint.MaxValue / 2; }
    internal static uint EuMaxSize(std.ByteAllocatorRefView* _Al) { return uint.MaxValue; }
    /// <summary>
    /// These match AllocChars and AllocSBytes, using the same element sizes and the aligned flag
    /// set to true.
    /// </summary>
    internal static char* AllocEsChars(std.AllocatorRefView* self, uint _Count) { return (char*)AllocateAligned(_Count, 2, true); }
    internal static sbyte* AllocEuBytes(std.ByteAllocatorRefView* self, uint _Count) { return (sbyte*)AllocateAligned(_Count, 1, true); }
    internal static uint EsMaxSizeAlt(std.AllocatorRefView* self) { return uint.MaxValue / 2; }
    internal static uint EuMaxSizeAlt(std.ByteAllocatorRefView* self) { return uint.MaxValue; }
    internal static std.ByteAllocatorRef* EcIdentity(std.ByteAllocatorRef* _Arg) { return _Arg; }
    /// <summary>
    /// The tag only selects this overload. All three pointers are nulled, leaving an empty vector
    /// that owns nothing.
    /// </summary>
    internal static std.ElementAllocatorRef* ZeroInitEx(std.ElementAllocatorRef* self, std._Zero_then_variadic_args_t tag)
    {
        self->_Myfirst = null;
        self->_Mylast = null;
        self->_Myend = null;
        return self;
    }
    /// <summary>
    /// Assignment from the view type leaves self unchanged and returns it.
    /// </summary>
    internal static std.AllocatorRef* AssignEaFromEs(std.AllocatorRef* self, std.AllocatorRefView* _Right) { return self; }
    internal static std.ByteAllocatorRef* AssignEcFromEu(std.ByteAllocatorRef* self, std.ByteAllocatorRefView* _Right) { return self; }
    internal static char** CharPtrIdentity(char** _Val) { return _Val; }
    /// <summary>
    /// Release helpers of this kind have empty bodies, so the pointer slot is left as it is.
    /// </summary>
    internal static void ReleaseCharPtr(std.AllocatorRef* self, char** _Ptr) { }
    internal static char* CharIdentity(char* _Ptr) { return _Ptr; }
    internal static sbyte** SBytePtrIdentity(sbyte** _Val) { return _Val; }
    internal static void ReleaseSBytePtr(std.ByteAllocatorRef* self, sbyte** _Ptr) { }
    internal static sbyte* SByteIdentity(sbyte* _Ptr) { return _Ptr; }
    /// <summary>
    /// A null destination is skipped, so nothing is written.
    /// </summary>
    internal static void CopySBytePtr(std.ByteAllocatorRef* self, sbyte** _Ptr, sbyte** _Value)
    {
        // _Value is dereferenced whenever _Ptr is non-null, so it must point to a readable pointer
        // in that case.
        if (_Ptr != null) *_Ptr = *_Value;
    }
    /// <summary>
    /// The loop matches FreeEjBlocks: each slot's held block is released and the slots themselves
    /// stay allocated.
    /// </summary>
    internal static void FreeEjRangeAlt(std.ElementSlot* _First, std.ElementSlot* _Last, std.ElementAllocator* _Al)
    {
        std.ElementSlot* _Ptr;
        for (_Ptr = _First; _Ptr != _Last; ++_Ptr)
        {
            uint _Held = *(uint*)((byte*)_Ptr + 4);
            if (_Held != 0)
                DeleteBlock((void*)_Held);
        }
    }
    /// <summary>
    /// This is the char-pointer version of CopySBytePtr, with the same null-destination rule.
    /// </summary>
    internal static void CopyCharPtr(std.AllocatorRef* self, char** _Ptr, char** _Value)
    {
        if (_Ptr != null) *_Ptr = *_Value;
    }
    internal static std.AllocatorRef* EaIdentity(std.AllocatorRef* _Arg) { return _Arg; }
    /// <summary>
    /// The three pointers are nulled without freeing anything, as in ZeroCl.
    /// </summary>
    internal static std.ElementNodeRef* ZeroEy(std.ElementNodeRef* self)
    {
        self->_Myfirst = null;
        self->_Mylast = null;
        self->_Myend = null;
        return self;
    }
    internal static std.ElementAllocator* EhIdentity(std.ElementAllocator* self) { return self; }
    internal static std.ElementAllocatorHandle* FcIdentity(std.ElementAllocatorHandle* self) { return self; }
    internal static std.CharStringBuffer._Bxty* DxBxtyIdentity(std.CharStringBuffer._Bxty* self) { return self; }
    internal static std.ByteStringBuffer._Bxty* DyBxtyIdentity(std.ByteStringBuffer._Bxty* self) { return self; }
    internal static std.AllocatorRef* EaArgIdentity(std.AllocatorRef* _Arg) { return _Arg; }
    internal static std.ByteAllocatorRef* EcArgIdentity(std.ByteAllocatorRef* _Arg) { return _Arg; }
    internal static std.AllocatorRefView* EsArgIdentity(std.AllocatorRefView* _Arg) { return _Arg; }
    internal static std.ByteAllocatorRefView* EuArgIdentity(std.ByteAllocatorRefView* _Arg) { return _Arg; }
    internal static void ReleaseEsPtr(std.AllocatorRefView* _Al, char** _Ptr) { }
    internal static void ReleaseEuPtr(std.ByteAllocatorRefView* _Al, sbyte** _Ptr) { }
    internal static sbyte** SBytePtrArgIdentity(sbyte** _Arg) { return _Arg; }
    /// <summary>
    /// This follows CopySBytePtr: the value is copied only when the destination is non-null.
    /// </summary>
    internal static void CopyEuSBytePtr(std.ByteAllocatorRefView* _Al, sbyte** _Ptr, sbyte** _Value)
    {
        if (_Ptr != null) *_Ptr = *_Value;
    }
    /// <summary>
    /// It walks [_First, _Last) just like FreeEjRangeAlt, releasing held blocks and leaving the
    /// slots allocated.
    /// </summary>
    internal static void FreeEjRangeWithTag(std.ElementSlot* _First, std.ElementSlot* _Last, std.ElementAllocator* _Al, std.AllocTag tag)
    {
        std.ElementSlot* _Ptr;
        for (_Ptr = _First; _Ptr != _Last; ++_Ptr)
        {
            uint _Held = *(uint*)((byte*)_Ptr + 4);
            if (_Held != 0)
                DeleteBlock((void*)_Held);
        }
    }
    internal static char** CharPtrArgIdentity(char** _Arg) { return _Arg; }
    /// <summary>
    /// This is the char-pointer copy with a null-destination skip, the same as CopyCharPtr.
    /// </summary>
    internal static void CopyEsCharPtr(std.AllocatorRefView* _Al, char** _Ptr, char** _Value)
    {
        if (_Ptr != null) *_Ptr = *_Value;
    }
    /// <summary>
    /// Assignment leaves self unchanged and returns it.
    /// </summary>
    internal static std.AllocatorRef* AssignEaAlt(std.AllocatorRef* self, std.AllocatorRef* _Right) { return self; }
    internal static std.ByteAllocatorRef* AssignEcAlt(std.ByteAllocatorRef* self, std.ByteAllocatorRef* _Right) { return self; }
    internal static void ReleaseEsPtrAlt(std.AllocatorRefView* self, char** _Ptr) { }
    internal static void ReleaseEuPtrAlt(std.ByteAllocatorRefView* self, sbyte** _Ptr) { }
    internal static void CopyEuSBytePtrAlt(std.ByteAllocatorRefView* self, sbyte** _Ptr, sbyte** _Value)
    {
        if (_Ptr != null) *_Ptr = *_Value;
    }
    internal static std.ElementSlot* EjIdentity(std.ElementSlot* _Ptr) { return _Ptr; }
    /// <summary>
    /// Only one slot's held block is released, and the slot itself stays. _Ptr must be non-null
    /// because offset 4 is read unconditionally.
    /// </summary>
    internal static void FreeEjBuffer(std.ElementAllocator* self, std.ElementSlot* _Ptr)
    {
        uint _Held = *(uint*)((byte*)_Ptr + 4);
        if (_Held != 0)
            DeleteBlock((void*)_Held);
    }
    internal static void CopyEsCharPtrAlt(std.AllocatorRefView* self, char** _Ptr, char** _Value)
    {
        if (_Ptr != null) *_Ptr = *_Value;
    }
    /// <summary>
    /// This matches FreeEjBuffer for a single slot: the block at offset 4 is released when
    /// non-zero.
    /// </summary>
    internal static void FreeFcBuffer(std.ElementAllocatorHandle* _Al, std.ElementSlot* _Ptr)
    {
        uint _Held = *(uint*)((byte*)_Ptr + 4);
        if (_Held != 0)
            DeleteBlock((void*)_Held);
    }
    internal static void FreeFcBufferAlt(std.ElementAllocatorHandle* self, std.ElementSlot* _Ptr)
    {
        uint _Held = *(uint*)((byte*)_Ptr + 4);
        if (_Held != 0)
            DeleteBlock((void*)_Held);
    }
    /// <summary>
    /// The lowest bit of _Mode also frees the 8-byte slot itself. Without it, only the held block
    /// is released.
    /// </summary>
    internal static void* ReleaseEjBlock(std.ElementSlot* self, uint _Mode)
    {
        uint _Held = *(uint*)((byte*)self + 4);
        if (_Held != 0)
            DeleteBlock((void*)_Held);
        // Only the lowest bit is tested, so modes 1 and 3 free the slot while 0 and 2 do not.
        if ((_Mode & 1) != 0)
            delete(self, 8);
        // self is returned even after the slot has been freed, so a caller that passed an odd
        // _Mode must not use the result.
        return self;
    }
    /// <summary>
    /// Only the held block is released. This is the same as ReleaseEjBlock with mode 0, but returns
    /// nothing.
    /// </summary>
    internal static void FreeEjBlock(std.ElementSlot* self)
    {
        uint _Held = *(uint*)((byte*)self + 4);
        if (_Held != 0)
            DeleteBlock((void*)_Held);
    }
    /// <summary>
    /// The same offset-4 read is applied to a ResponseHandle, so that type must keep its held block
    /// pointer at offset 4, just like a slot.
    /// </summary>
    internal static void FreeGbBuffer(std.ResponseHandle* self)
    {
        uint _Held = *(uint*)((byte*)self + 4);
        if (_Held != 0)
            DeleteBlock((void*)_Held);
    }
    internal static void InitIteratorBase0(std._Iterator_base0* self, void* container) { }
    /// <summary>
    /// Maps the native enumerator values 0 to 21 in order. Values outside that range throw
    /// ArgumentException rather than produce a default type.
    /// </summary>
    internal static Managed.NodeType ConvertNodeType(Datatypes.External.BrowseResult.NodeType* unmanagedNodeType)
    {
        // The enum is read as a 4-byte int, so the native field must have that width.
        int value = *(int*)unmanagedNodeType;
        switch (value)
        {
            case 0: return NodeType.Property;
            case 1: return NodeType.UidContainer;
            case 2: return NodeType.BaseObject;
            case 3: return NodeType.Folder;
            case 4: return NodeType.FunctionalGroup;
            case 5: return NodeType.Attachment;
            case 6: return NodeType.Block;
            case 7: return NodeType.Action;
            case 8: return NodeType.Image;
            case 9: return NodeType.Menu;
            case 10: return NodeType.Variable;
            case 11: return NodeType.ItemArray;
            case 12: return NodeType.Collection;
            case 13: return NodeType.Record;
            case 14: return NodeType.Array;
            case 15: return NodeType.File;
            case 16: return NodeType.List;
            case 17: return NodeType.Component;
            case 18: return NodeType.ComponentFolder;
            case 19: return NodeType.ComponentRelation;
            case 20: return NodeType.ComponentReference;
            case 21: return NodeType.SemanticMap;
        }
        // For example, a native value of 22 ends here with the message "Unknown node type: 22".
        throw new ArgumentException(string.Format("Unknown node type: {0}", value));
    }
    internal static Managed.BrowseResult ConvertBrowseResult(Datatypes.External.BrowseResult* unmanagedBrowseResult)
    {
        // The three strings are converted in the order objectId, name, uid, before the node type
        // is checked.
        String objectId = convertNativeString(unmanagedBrowseResult->objectId);
        String name = convertNativeString(unmanagedBrowseResult->name);
        String uid = convertNativeString(unmanagedBrowseResult->uid);
        // The field's address is passed to ConvertNodeType, so an out-of-range node type throws
        // here and no BrowseResult is built.
        NodeType nodeType = ConvertNodeType(&unmanagedBrowseResult->nodeType);
        VariableDataType variableDataType = null;
        // A data type where both variableType and elementType are 0 means there is none, and the
        // result then carries null.
        if ((int)unmanagedBrowseResult->dataType.variableType != 0 || (int)unmanagedBrowseResult->dataType.elementType != 0)
        {
            variableDataType = CreateManagedVariableDataType(&unmanagedBrowseResult->dataType);
        }
        // Both strings and the optional data type are handed to the managed constructor in the
        // order it expects.
        return new Managed.BrowseResult(objectId, name, uid, nodeType, variableDataType);
    }
    /// <summary>
    /// Iterators compare only their element pointers, so two iterators over different vectors are
    /// equal when they hold the same address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IteratorNotEqual(std.BrowseIterator* self, std.BrowseIterator* _Right) { return !(*(Datatypes.External.BrowseResult**)self == *(Datatypes.External.BrowseResult**)_Right); }
    /// <summary>
    /// Adding 1 to a typed pointer advances by one whole BrowseResult, not by one byte.
    /// </summary>
    internal static std.BrowseIterator* AdvanceBrowseIterator(std.BrowseIterator* self)
    {
        *(Datatypes.External.BrowseResult**)self = *(Datatypes.External.BrowseResult**)self + 1;
        return self;
    }
    /// <summary>
    /// The current element is returned with no bounds check, so this must not be called on an end
    /// iterator.
    /// </summary>
    internal static Datatypes.External.BrowseResult* BrowseIteratorCurrent(std.BrowseIterator* self) { return *(Datatypes.External.BrowseResult**)self; }
    /// <summary>
    /// A zeroed iterator holds null and compares equal only to other null iterators.
    /// </summary>
    internal static std.BrowseIterator* ZeroBrowseIterator(std.BrowseIterator* self)
    {
        *(Datatypes.External.BrowseResult**)self = null;
        return self;
    }
    /// <summary>
    /// The end iterator points one past the last element, so it must not be dereferenced.
    /// </summary>
    internal static std.BrowseIterator* BrowseRangeEnd(std.BrowseRange* self, std.BrowseIterator* _Pnode)
    {
        *(Datatypes.External.BrowseResult**)_Pnode = *(Datatypes.External.BrowseResult**)&self->_Mylast;
        return _Pnode;
    }
    /// <summary>
    /// For an empty range _Myfirst equals _Mylast, so begin equals end and a loop that runs while
    /// IteratorNotEqual returns true makes no passes.
    /// </summary>
    internal static std.BrowseIterator* BrowseRangeBegin(std.BrowseRange* self, std.BrowseIterator* _Pnode)
    {
        *(Datatypes.External.BrowseResult**)_Pnode = *(Datatypes.External.BrowseResult**)&self->_Myfirst;
        return _Pnode;
    }
    /// <summary>
    /// Equality is plain pointer comparison, the exact inverse of IteratorNotEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IteratorEqual(std.BrowseIterator* self, std.BrowseIterator* _Right) { return *(Datatypes.External.BrowseResult**)self == *(Datatypes.External.BrowseResult**)_Right; }
    /// <summary>
    /// The container argument is ignored because these iterators keep only the element pointer.
    /// </summary>
    internal static std.BrowseIterator* InitBrowseIterator(std.BrowseIterator* self, Datatypes.External.BrowseResult* _Parg, std._Container_base0* _Pvector)
    {
        *(Datatypes.External.BrowseResult**)self = _Parg;
        return self;
    }
    /// <summary>
    /// These return the addresses of the range fields, reinterpreted as element-pointer slots, so
    /// callers can read or update them in place.
    /// </summary>
    internal static Datatypes.External.BrowseResult** BrowseVectorEnd(std.BrowseVectorData* self) { return (Datatypes.External.BrowseResult**)&self->_Mylast; }
    internal static Datatypes.External.BrowseResult** BrowseVectorBegin(std.BrowseVectorData* self) { return (Datatypes.External.BrowseResult**)&self->_Myfirst; }
    /// <summary>
    /// Both casts reinterpret the storage as the vector value type without any conversion.
    /// </summary>
    internal static std.BrowseVectorValue* IuAsIv(std.BrowseVectorData* self) { return (std.BrowseVectorValue*)self; }
    internal static std.BrowseVectorValue* IwAsIv(std.BrowseVectorStorage* self) { return (std.BrowseVectorValue*)self; }
    /// <summary>
    /// Empty body; releasing a browse iterator does nothing.
    /// </summary>
    internal static void ReleaseBrowseIterator(std.BrowseIterator* self, std.BrowseIterator* _Right)
    {
    }
    /// <summary>
    /// Only the topic string is read from the native record.
    /// </summary>
    internal static Managed.CallIdentifier ConvertCallIdentifier(Datatypes.External.CallIdentifier* unmanagedCallIdentifier)
    {
        return new Managed.CallIdentifier(convertNativeString(unmanagedCallIdentifier->topic));
    }
    /// <summary>
    /// The value and the inner error info are passed by address, while the status code is passed by
    /// value. The time field goes to the constructor unconverted.
    /// </summary>
    internal static Managed.ChangeNotificationData ConvertChangeNotification(Datatypes.External.ChangeNotificationData* changeNotificationData)
    {
        Managed.Value value = ToManagedValue(&changeNotificationData->value);
        Managed.StatusCode statusCode = ToManagedStatusCode(changeNotificationData->statusCode);
        Managed.InnerErrorInfo innerErrorInfo = ToManagedInnerError(&changeNotificationData->innerErrorInfo);
        return new Managed.ChangeNotificationData(value, statusCode, changeNotificationData->time, innerErrorInfo);
    }
    /// <summary>
    /// The change-notification iterators follow the browse iterator pattern: a single element
    /// pointer that is compared, advanced and dereferenced.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ChangeIteratorNotEqual(std.ChangeIterator* self, std.ChangeIterator* _Right) { return !(*(Datatypes.External.ChangeNotificationData**)self == *(Datatypes.External.ChangeNotificationData**)_Right); }
    internal static Datatypes.External.ChangeNotificationData* ChangeIteratorCurrent(std.ChangeIterator* self) { return *(Datatypes.External.ChangeNotificationData**)self; }
    /// <summary>
    /// Zeroing sets the element pointer to null, so the iterator equals only other null iterators.
    /// </summary>
    internal static std.ChangeIterator* ZeroChangeIterator(std.ChangeIterator* self)
    {
        *(Datatypes.External.ChangeNotificationData**)self = null;
        return self;
    }
    /// <summary>
    /// Pointer subtraction gives the element count, not the byte count.
    /// </summary>
    internal static uint ChangeVectorCount(std.ChangeRange* self) { return (uint)(*(Datatypes.External.ChangeNotificationData**)&self->_Mylast - *(Datatypes.External.ChangeNotificationData**)&self->_Myfirst); }
    /// <summary>
    /// The end position is _Mylast, one past the final notification, and must not be dereferenced.
    /// </summary>
    internal static std.ChangeIterator* ChangeRangeEnd(std.ChangeRange* self, std.ChangeIterator* _Pnode)
    {
        *(Datatypes.External.ChangeNotificationData**)_Pnode = *(Datatypes.External.ChangeNotificationData**)&self->_Mylast;
        return _Pnode;
    }
    /// <summary>
    /// On an empty vector this yields the same pointer as ChangeRangeEnd.
    /// </summary>
    internal static std.ChangeIterator* ChangeRangeBegin(std.ChangeRange* self, std.ChangeIterator* _Pnode)
    {
        *(Datatypes.External.ChangeNotificationData**)_Pnode = *(Datatypes.External.ChangeNotificationData**)&self->_Myfirst;
        return _Pnode;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ChangeIteratorEqual(std.ChangeIterator* self, std.ChangeIterator* _Right) { return *(Datatypes.External.ChangeNotificationData**)self == *(Datatypes.External.ChangeNotificationData**)_Right; }
    /// <summary>
    /// Advancing moves by one ChangeNotificationData element through pointer arithmetic.
    /// </summary>
    internal static std.ChangeIterator* AdvanceChangeIterator(std.ChangeIterator* self)
    {
        *(Datatypes.External.ChangeNotificationData**)self = *(Datatypes.External.ChangeNotificationData**)self + 1;
        return self;
    }
    /// <summary>
    /// Only _Parg is stored, and the iterator keeps no reference to the container.
    /// </summary>
    internal static std.ChangeIterator* InitChangeIterator(std.ChangeIterator* self, Datatypes.External.ChangeNotificationData* _Parg, std._Container_base0* _Pvector)
    {
        *(Datatypes.External.ChangeNotificationData**)self = _Parg;
        return self;
    }
    internal static Datatypes.External.ChangeNotificationData** ChangeVectorEnd(std.ChangeVectorData* self) { return (Datatypes.External.ChangeNotificationData**)&self->_Mylast; }
    internal static Datatypes.External.ChangeNotificationData** ChangeVectorBegin(std.ChangeVectorData* self) { return (Datatypes.External.ChangeNotificationData**)&self->_Myfirst; }
    internal static std.ChangeVectorValue* JaAsJb(std.ChangeVectorData* self) { return (std.ChangeVectorValue*)self; }
    internal static std.ChangeVectorValue* JcAsJb(std.ChangeVectorStorage* self) { return (std.ChangeVectorValue*)self; }
    /// <summary>
    /// Empty body; releasing a change iterator does nothing.
    /// </summary>
    internal static void ReleaseChangeIterator(std.ChangeIterator* self, std.ChangeIterator* _Right)
    {
    }
    /// <summary>
    /// The three strings and the status code are converted field by field and passed to the
    /// constructor in declaration order.
    /// </summary>
    internal static Managed.FailedParameter ConvertFailedParameter(Datatypes.External.FailedParameter* commitResult)
    {
        String uniqueId = convertNativeString(commitResult->uniqueId);
        String tagName = convertNativeString(commitResult->tagName);
        Managed.StatusCode statusCode = ToManagedStatusCode(commitResult->statusCode);
        String additionalDiagnostic = convertNativeString(commitResult->additionalDiagnostic);
        return new Managed.FailedParameter(uniqueId, tagName, statusCode, additionalDiagnostic);
    }
    /// <summary>
    /// The failed-parameter iterators use the same single-pointer pattern as the browse and change
    /// iterators.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool FailedIteratorNotEqual(std.FailedIterator* self, std.FailedIterator* _Right) { return !(*(Datatypes.External.FailedParameter**)self == *(Datatypes.External.FailedParameter**)_Right); }
    internal static Datatypes.External.FailedParameter* FailedIteratorCurrent(std.FailedIterator* self) { return *(Datatypes.External.FailedParameter**)self; }
    internal static std.FailedIterator* FailedRangeEnd(std.FailedRange* self, std.FailedIterator* _Pnode)
    {
        *(Datatypes.External.FailedParameter**)_Pnode = *(Datatypes.External.FailedParameter**)&self->_Mylast;
        return _Pnode;
    }
    /// <summary>
    /// For an empty vector begin and end hold the same pointer, so iteration makes no passes.
    /// </summary>
    internal static std.FailedIterator* FailedRangeBegin(std.FailedRange* self, std.FailedIterator* _Pnode)
    {
        *(Datatypes.External.FailedParameter**)_Pnode = *(Datatypes.External.FailedParameter**)&self->_Myfirst;
        return _Pnode;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool FailedIteratorEqual(std.FailedIterator* self, std.FailedIterator* _Right) { return *(Datatypes.External.FailedParameter**)self == *(Datatypes.External.FailedParameter**)_Right; }
    /// <summary>
    /// Each advance moves by one FailedParameter element.
    /// </summary>
    internal static std.FailedIterator* AdvanceFailedIterator(std.FailedIterator* self)
    {
        *(Datatypes.External.FailedParameter**)self = *(Datatypes.External.FailedParameter**)self + 1;
        return self;
    }
    internal static std.FailedIterator* InitFailedIterator(std.FailedIterator* self, Datatypes.External.FailedParameter* _Parg, std._Container_base0* _Pvector)
    {
        *(Datatypes.External.FailedParameter**)self = _Parg;
        return self;
    }
    internal static Datatypes.External.FailedParameter** FailedVectorEnd(std.FailedVectorData* self) { return (Datatypes.External.FailedParameter**)&self->_Mylast; }
    internal static Datatypes.External.FailedParameter** FailedVectorBegin(std.FailedVectorData* self) { return (Datatypes.External.FailedParameter**)&self->_Myfirst; }
    internal static std.FailedVectorValue* JfAsJg(std.FailedVectorData* self) { return (std.FailedVectorValue*)self; }
    internal static std.FailedVectorValue* JhAsJg(std.FailedVectorStorage* self) { return (std.FailedVectorValue*)self; }
    /// <summary>
    /// Empty body; releasing a failed-parameter iterator does nothing.
    /// </summary>
    internal static void ReleaseFailedIterator(std.FailedIterator* self, std.FailedIterator* _Right)
    {
    }
    /// <summary>
    /// The subscription id is converted from the nested result by address. revisedSubscriptionCycle
    /// is passed through unchanged.
    /// </summary>
    internal static Managed.CreateSubscriptionResult ConvertCreateSubscriptionResult(Datatypes.External.CreateSubscriptionResult* resultToConvert)
    {
        return new Managed.CreateSubscriptionResult(ToManagedSubscriptionId(&resultToConvert->result), resultToConvert->revisedSubscriptionCycle);
    }
    /// <summary>
    /// Counts 2-byte characters up to the first zero, and _First must not be null. For example,
    /// "ab" followed by 0 returns 2.
    /// </summary>
    internal static uint StringLength(char* _First)
    {
        // An empty string returns 0 at once, so the loop below can start at the second character.
        if (*(ushort*)_First == 0)
            return 0;
        char* _Ptr = _First;
        // The scan starts one past _First because the first character is already known to be
        // non-zero. For a single "x" it stops at index 1.
        for (++_Ptr; *(ushort*)_Ptr != 0; ++_Ptr)
            ;
        // Pointer subtraction on char* counts characters, not bytes, so "x" gives 1 and not 2.
        return (uint)(_Ptr - _First);
    }
}
