internal partial class NativeInterop
{
    /// <summary>
    /// Walks both buffers in step for at most _N chars and compares each pair as unsigned 16-bit
    /// values. It returns at the first unequal pair, so chars after it are never read. For example,
    /// 'a' (0x61) against 'b' (0x62) gives -1.
    /// </summary>
    internal static unsafe int CompareWideChars(char* _S1, char* _S2, uint _N)
    {
        // _N counts down to zero, so a count of 0 skips the loop and returns 0 without reading
        // either pointer.
        for (; 0U < _N; --_N) {    /* compare non-zero count */
            if (*(ushort*)_S1 != *(ushort*)_S2) {
                /* found difference, check which direction */
                int _Ans = -1;
                // Only -1 or +1 is returned, never the raw difference, so callers can rely only on
                // the sign.
                if (*(ushort*)_S1 >= *(ushort*)_S2)    /* negate */
                {
                    _Ans = -_Ans;
                }

                return (_Ans);
            }

            // Both pointers advance together, so char i of one buffer is always compared with char
            // i of the other.
            _S1++;
            _S2++;
        }

        // Reached only when all _N pairs matched.
        return (0);
    }
    /// <summary>
    /// Wraps CompareWideChars with an explicit zero-count shortcut, so a zero length returns 0
    /// without handing the pointers on.
    /// </summary>
    internal static unsafe int CompareChars(char* _First1, char* _First2, uint _Count)
    {
        char* _UFirst1 = _First1;
        char* _UFirst2 = _First2;

        if (_Count == 0)
        {
            return 0;
        }
        else
        {
            // A non-zero count is passed through unchanged; the result keeps CompareWideChars'
            // -1/0/+1 range.
            return NativeInterop.CompareWideChars(_UFirst1, _UFirst2, _Count);
        }
    }
    /// <summary>
    /// Zeroes the two 32-bit words at offsets 0 and 4, then stores ccy's result for this header in
    /// word 0. Word 4, read elsewhere through TreeSizeField, stays 0. The zeroing comes first so
    /// ccy receives a header with both fields cleared.
    /// </summary>
    internal static unsafe std.ListHead* InitListHeader(std.ListHead* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(std.TreeNode**)a = NativeInterop.ccy((std.TreeHead*)a);
        return a;
    }
    /// <summary>
    /// Releases the block whose address is stored in word 0 of the header, as one 64-unit element,
    /// which matches how AllocateNodes and AllocateNodeBlock request node storage.
    /// </summary>
    internal static unsafe void FreeTreeHead(std.TreeHead* a)
    {
        NativeInterop.FreeAligned(*(void**)a, 1U, 64U);
    }
    /// <summary>
    /// Same initialisation as InitListHeader: both words are cleared, then word 0 is set from ccy.
    /// _Parg is not read.
    /// </summary>
    internal static unsafe std.TreeRoot* InitTreeRoot(std.TreeRoot* a, std.ArgPlaceholder* _Parg)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(std.TreeNode**)a = NativeInterop.ccy((std.TreeHead*)a);
        return a;
    }
    /// <summary>
    /// Reinterprets the header's address, so word 0 of the header is read as a node pointer slot.
    /// </summary>
    internal static unsafe std.TreeNode** TreeHeadAsNodePtr(std.TreeHead* a)
    {
        return (std.TreeNode**)a;
    }
    /// <summary>
    /// The header argument is ignored; only the node is freed, as a single 64-unit element.
    /// </summary>
    internal static unsafe void FreeTreeNode(std.TreeHead* a, std.TreeNode* _Pnode)
    {
        NativeInterop.FreeAligned(_Pnode, 1U, 64U);
    }
    internal static unsafe std.TreeHead* InitTreeHeader(std.TreeHead* a, std.ArgPlaceholder* _Parg)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(std.TreeNode**)a = NativeInterop.ccy(a);
        return a;
    }
    /// <summary>
    /// Copies only the first pointer-sized word of the root into the iterator and returns the
    /// iterator for chaining.
    /// </summary>
    internal static unsafe std.TreeIterator* CopyRootToIterator(std.TreeRoot* a, std.TreeIterator* b)
    {
        *(std.TreeNode**)b = *(std.TreeNode**)a;
        return b;
    }
    /// <summary>
    /// Moves one container state into another. If the value in word 20 is below 8, the contents are
    /// held inline: size (word 16) + 1 chars are copied as 2-byte units. For example, size 3 moves
    /// 4 chars, which is 8 bytes. Otherwise word 0 is handed over and the source's word 0 is
    /// zeroed, so the two states no longer share it. Words 16 and 20 are then copied, and bnx is
    /// run on the source.
    /// </summary>
    internal static unsafe void MoveStringState(std.ContainerState* a, std.ContainerState* _Right)
    {
        if ((uint)(*(int*)((nint)_Right + 20)) < 8U)
        {
            // The +1 makes the copy include one char past the stored size.
            uint _Count = (uint)(*(int*)((nint)_Right + 16) + 1);
            if (_Count != 0)
            {
                // _Count << 1 turns a char count into a byte count, because each char is 2 bytes.
                NativeInterop.memmove((void*)a, (void*)_Right, _Count << 1);
            }
        }
        else
        {
            // The null check only guards the pointer hand-over. The writes to offsets 16 and 20
            // that follow still dereference a.
            if (a != null)
            {
                *(int*)a = *(int*)_Right;
            }
            *(int*)_Right = 0;
        }
        *(int*)((nint)a + 16) = *(int*)((nint)_Right + 16);
        *(int*)((nint)a + 20) = *(int*)((nint)_Right + 20);
        // Runs only after the size and threshold words have been copied into a, so bnx on _Right
        // cannot affect what a received.
        NativeInterop.bnx(_Right, false, 0U);
    }
    /// <summary>
    /// Stores the node pointer in the iterator's first word. _Plist is accepted but not read.
    /// </summary>
    internal static unsafe std.TreeIterator* MakeIterator(std.TreeIterator* a, std.TreeNode* _Pnode, std.NodeList* _Plist)
    {
        *(std.TreeNode**)a = _Pnode;
        return a;
    }
    /// <summary>
    /// Marshalled as a one-byte bool for native callers.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEquals(std.IteratorHandle* a, std.IteratorHandle* _Right)
    {
        // Compares only the first 32-bit word of each handle, which is where MakeIteratorFromNode
        // stores the node pointer. Two handles at the same node are therefore unequal only if that
        // word differs.
        return *(int*)a != *(int*)_Right;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(std.IteratorHandle* a, std.IteratorHandle* _Right)
    {
        // Logical inverse of IteratorNotEquals on the same word.
        return *(int*)a == *(int*)_Right;
    }
    /// <summary>
    /// Frees _Count elements in the 64-unit granularity used by AllocateNodes. The allocator
    /// argument is not read.
    /// </summary>
    internal static unsafe void FreeNodeBlock(std.NodeAllocator* a, std.TreeNode* _Ptr, uint _Count)
    {
        NativeInterop.FreeAligned(_Ptr, _Count, 64U);
    }
    internal static unsafe std.NodeList* TreeHeadAsList(std.TreeHead* a)
    {
        return (std.NodeList*)a;
    }
    internal static unsafe std.NodeAllocator* TreeHeadAsSentinel(std.TreeHead* a)
    {
        return (std.NodeAllocator*)a;
    }
    /// <summary>
    /// Rewrites only word 0 from ccy. The size word at offset 4 is left as it was.
    /// </summary>
    internal static unsafe void ResetTreeHeadSize(std.TreeHead* a)
    {
        *(std.TreeNode**)a = NativeInterop.ccy(a);
    }
    /// <summary>
    /// Node layout as used throughout: offset 0 left link, 4 parent link, 8 right link, bytes at 12
    /// and 13 flags, value from 16. Pointer fields sit 4 bytes apart, so this layout relies on
    /// 4-byte pointers.
    /// </summary>
    internal static unsafe std.TreeNode** NodeRightLink(std.TreeNode* _Pnode)
    {
        return (std.TreeNode**)((nint)_Pnode + 8);
    }
    internal static unsafe std.TreeNode** NodeParentLink(std.TreeNode* _Pnode)
    {
        return (std.TreeNode**)((nint)_Pnode + 4);
    }
    internal static unsafe std.TreeNode** NodeLeftLink(std.TreeNode* _Pnode)
    {
        return (std.TreeNode**)_Pnode;
    }
    /// <summary>
    /// Reads word 0 of the root, which is a node pointer, and returns it recast as a slot address;
    /// it does not return the address of word 0 itself.
    /// </summary>
    internal static unsafe std.TreeNode** RootLink(std.TreeRoot* a) {
        return (std.TreeNode**)*(std.TreeNode**)a;
    }
    /// <summary>
    /// Returns the node pointer held in the iterator's first word.
    /// </summary>
    internal static unsafe std.TreeNode* IteratorNode(std.NodeIteratorBase* a)
    {
        return *(std.TreeNode**)a;
    }
    internal static unsafe std.ListProxy* AsLinkedBase(std.ListBase* a)
    {
        return (std.ListProxy*)a;
    }
    internal static unsafe std.NodeList* AsListBase(std.ListProxy* a)
    {
        return (std.NodeList*)a;
    }
    internal static unsafe std.NodeAllocator* AsSentinelBase(std.ListProxy* a)
    {
        return (std.NodeAllocator*)a;
    }
    /// <summary>
    /// Passes the handle to cdj viewed as an iterator base and returns the same handle.
    /// </summary>
    internal static unsafe std.IteratorHandle* ResetIterator(std.IteratorHandle* a)
    {
        NativeInterop.cdj((std.NodeIteratorBase*)a);
        return a;
    }
    internal static unsafe std.IteratorHandle* MakeIteratorFromNode(std.IteratorHandle* a, std.TreeNode* _Pnode, std.NodeList* _Plist)
    {
        *(std.TreeNode**)a = _Pnode;
        return a;
    }
    /// <summary>
    /// Same offsets as NodeRightLink, NodeParentLink and NodeLeftLink; either set can be used.
    /// </summary>
    internal static unsafe std.TreeNode** NodeRightSlot(std.TreeNode* _Pnode)
    {
        return (std.TreeNode**)((nint)_Pnode + 8);
    }
    internal static unsafe std.TreeNode** NodeParentSlot(std.TreeNode* _Pnode)
    {
        return (std.TreeNode**)((nint)_Pnode + 4);
    }
    internal static unsafe std.TreeNode** NodeLeftSlot(std.TreeNode* _Pnode)
    {
        return (std.TreeNode**)_Pnode;
    }
    internal static unsafe void FreeNodeStorage(std.NodeAllocatorRef* a, std.TreeNode* _Ptr, uint _Count)
    {
        NativeInterop.FreeAligned(_Ptr, _Count, 64U);
    }

    /// <summary>
    /// The size word sits right after the head pointer, at offset 4. The init routines set it to 0.
    /// </summary>
    internal static unsafe uint* TreeSizeField(std.TreeHead* a)
    {
        return (uint*)((nint)a + 4);
    }
    internal static unsafe std.TreeNode** TreeHeadAsRootPtr(std.TreeHead* a)
    {
        return (std.TreeNode**)a;
    }
    /// <summary>
    /// The stored value starts at offset 16, after the three links and the two flag bytes.
    /// </summary>
    internal static unsafe std.NodeValueBox* NodeValueSlot(std.TreeNode* _Pnode)
    {
        return (std.NodeValueBox*)((nint)_Pnode + 16);
    }
    /// <summary>
    /// Byte 13 is the flag that DestroyTreeSubtree tests. A non-zero value stops recursion and
    /// iteration there.
    /// </summary>
    internal static unsafe sbyte* NodeColorFlag(std.TreeNode* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 13);
    }
    internal static unsafe sbyte* NodeIsBlackFlag(std.TreeNode* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 12);
    }
    /// <summary>
    /// Follows word 0 to the head node and returns the address of that node's word at offset 4.
    /// </summary>
    internal static unsafe std.TreeNode** RootLeftSlot(std.TreeRoot* a)
    {
        return (std.TreeNode**)((nint)(*(std.TreeNode**)a) + 4);
    }
    /// <summary>
    /// Follows word 0 to the head node and returns the address of that node's word at offset 8.
    /// </summary>
    internal static unsafe std.TreeNode** RootRightSlot(std.TreeRoot* a)
    {
        return (std.TreeNode**)((nint)(*(std.TreeNode**)a) + 8);
    }
    /// <summary>
    /// Frees every node below _Rootnode. Any node whose byte 13 is non-zero is a stop marker and is
    /// never freed. The right subtree (offset 8) is handled by recursion, and the walk down the
    /// left links (offset 0) is a loop, so recursion depth follows right-link chains only.
    /// </summary>
    internal static unsafe void DestroyTreeSubtree(std.TreeRoot* a, std.TreeNode* _Rootnode)
    {
        std.TreeNode* _Node = _Rootnode;
        // A stop node passed in directly frees nothing.
        if (*(sbyte*)((nint)_Rootnode + 13) == 0)
        {
            do {
                // The right subtree is cleared before this node is freed, because its link is read
                // from this node.
                NativeInterop.DestroyTreeSubtree(a, *(std.TreeNode**)((nint)_Node + 8));
                // The left link is saved before FreeAligned releases the node that holds it.
                _Node = *(std.TreeNode**)_Node;
                // cfi runs on the value at offset 16 before the node's storage is freed.
                NativeInterop.cfi((std.NodeValueBox*)((nint)_Rootnode + 16), 0U);
                NativeInterop.FreeAligned(_Rootnode, 1U, 64U);
                // _Rootnode takes over the saved left child, so the next pass frees that node.
                _Rootnode = _Node;
            } while (*(sbyte*)((nint)_Node + 13) == 0);
        }
    }
    internal static unsafe std.NodeIteratorBase* MakeNodeIterator(std.NodeIteratorBase* a, std.TreeNode* _Pnode, std.NodeList* _Plist)
    {
        *(std.TreeNode**)a = _Pnode;
        return a;
    }
    internal static unsafe std.NodeValueBox* NodeValueAddress(std.TreeNode* _Pnode)
    {
        return (std.NodeValueBox*)((nint)_Pnode + 16);
    }
    internal static unsafe sbyte* NodeColorAddress(std.TreeNode* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 13);
    }
    internal static unsafe sbyte* NodeIsBlackAddress(std.TreeNode* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 12);
    }
    /// <summary>
    /// Requests _Count elements at 64 units each. The true flag and the allocator argument are
    /// passed or ignored as written. Blocks from here are released through the FreeAligned calls
    /// using 64U.
    /// </summary>
    internal static unsafe std.TreeNode* AllocateNodes(std.NodeAllocator* a, uint _Count)
    {
        return (std.TreeNode*)(NativeInterop.AllocateAligned(_Count, 64U, true));
    }
    internal static unsafe std.NodeList* TreeHeadAsIterList(std.TreeHead* a)
    {
        return (std.NodeList*)a;
    }
    internal static unsafe std.ListProxy* LinkedAsListBase(std.ListBase* a)
    {
        return (std.ListProxy*)a;
    }
    internal static unsafe std.NodeList* ListBaseAsIter(std.ListProxy* a)
    {
        return (std.NodeList*)a;
    }
    internal static unsafe std.TreeNode* AllocateNodeBlock(std.NodeAllocatorRef* a, uint _Count)
    {
        return (std.TreeNode*)(NativeInterop.AllocateAligned(_Count, 64U, true));
    }
    /// <summary>
    /// Calls ced with false and a default NilTag. The result is written into b, and b is returned
    /// so the caller can read it from its own storage.
    /// </summary>
    internal static unsafe std.InsertResult* InsertValueAtRoot(std.TreeRoot* a, std.InsertResult* b, std.NodeValueBox* _Val)
    {
        std.NilTag _Dummy = default(std.NilTag);
        NativeInterop.ced(a, b, false, _Val, _Dummy);
        return b;
    }
    internal static unsafe std.ContainerState* StringAsSelf(std.ContainerState* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.TreeNode** NodeSlotIdentity(std.TreeNode** _Val)
    {
        return _Val;
    }
    internal static unsafe void NoOpDestroySlot(std.NodeAllocator* a, std.TreeNode** _Ptr)
    {
    }
    /// <summary>
    /// Dereferences b, so b must be non-null, even though the copy is not used afterwards. Only
    /// words 0 and 4 are zeroed; _Val1 is not read.
    /// </summary>
    internal static unsafe std.ListBase* ConstructVariadicBase(std.ListBase* a, std._One_then_variadic_args_t _Tag, std.ArgPlaceholder* _Val1, std._Zero_then_variadic_args_t* b)
    {
        std._Zero_then_variadic_args_t _Dummy = *b;
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        return a;
    }
    /// <summary>
    /// Exchanges two single bytes through a temporary. Passing the same address twice leaves the
    /// byte unchanged.
    /// </summary>
    internal static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right)
    {
        sbyte _Tmp = *_Left;
        *_Left = *_Right;
        *_Right = _Tmp;
    }
    internal static unsafe std.NodeValueBox* ValueIdentity(std.NodeValueBox* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Passes the value to cfi with 0; the allocator is not read.
    /// </summary>
    internal static unsafe void DestroyValue(std.NodeAllocator* a, std.NodeValueBox* _Ptr)
    {
        NativeInterop.cfi(_Ptr, 0U);
    }
    /// <summary>
    /// A null destination slot is skipped silently. Otherwise the pointer held in _Al is copied
    /// into the slot.
    /// </summary>
    internal static unsafe void AssignNodeSlot(std.NodeAllocator* a, std.TreeNode** _Ptr, std.TreeNode** _Al)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Al;
        }
    }
    internal static unsafe std.NodeValueBox* ValueAsSelf(std.NodeValueBox* _Arg)
    {
        return _Arg;
    }
    internal static unsafe char** CharSlotIdentity(char** _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.ContainerState* StringIdentity(std.ContainerState* _Arg)
    {
        return _Arg;
    }
    internal static unsafe void NoOpDeallocSlot(std.NodeAllocatorRef* _Al, std.TreeNode** _Ptr)
    {
    }
    internal static unsafe std.ArgPlaceholder* ArgIdentity(std.ArgPlaceholder* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std._Zero_then_variadic_args_t* ZeroTagIdentity(std._Zero_then_variadic_args_t* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Zeroes words 0 and 4 only; the tag carries no data.
    /// </summary>
    internal static unsafe std.ListProxy* InitListBaseZero(std.ListProxy* a, std._Zero_then_variadic_args_t _Tag)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        return a;
    }
    internal static unsafe sbyte* ByteIdentity(sbyte* _Arg)
    {
        return _Arg;
    }
    internal static unsafe void DestroyNodeValue(std.NodeAllocatorRef* _Al, std.NodeValueBox* _Ptr)
    {
        NativeInterop.cfi(_Ptr, 0U);
    }
    internal static unsafe std.TreeNode** NodeSlotReturn(std.TreeNode** _Arg)
    {
        return _Arg;
    }
    internal static unsafe void AssignNodeSlotAlloc(std.NodeAllocatorRef* _Al, std.TreeNode** _Ptr, std.TreeNode** _Left)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Left;
        }
    }
    internal static unsafe std.TreeIterator* ClearIterator(std.TreeIterator* a)
    {
        NativeInterop.cez((std.NodeIteratorBase*)a);
        return a;
    }
    /// <summary>
    /// Same two-word zeroing as InitListBaseZero, with no ccy call, so word 0 stays 0.
    /// </summary>
    internal static unsafe std.NodeList* InitNodeList(std.NodeList* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        return a;
    }
    internal static unsafe std.NodeAllocator* ListIdentity(std.NodeAllocator* a)
    {
        return a;
    }
    internal static unsafe std.ArgPlaceholder* TreeHeadAsHeader(std.TreeHead* a)
    {
        return (std.ArgPlaceholder*)a;
    }
    /// <summary>
    /// Returns the value address at offset 16 of _Pnode, viewed as a container state. The root
    /// argument is not read.
    /// </summary>
    internal static unsafe std.ContainerState* RootNodeValueAddress(std.TreeRoot* a, std.TreeNode* _Pnode)
    {
        return (std.ContainerState*)((nint)_Pnode + 16);
    }
    internal static unsafe std.ContainerState* ValueAsStringPtr(std.TreeRoot* a, std.NodeValueBox* _Val)
    {
        return (std.ContainerState*)_Val;
    }
    internal static unsafe void NoOpClearRoot(std.TreeRoot* a, std.NilTag _Tag)
    {
    }
    /// <summary>
    /// True only when cfk reports a negative result, so equal strings are not less than each other.
    /// The first argument is unused.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringLessThan(std.ArgPlaceholder* a, std.ContainerState* _Left, std.ContainerState* _Right)
    {
        return NativeInterop.cfk(_Left, _Right) < 0;
    }
    internal static unsafe std.ArgPlaceholder* LinkedAsHeader(std.ListBase* a)
    {
        return (std.ArgPlaceholder*)a;
    }
    /// <summary>
    /// Same as ClearIterator, but takes and returns an iterator handle.
    /// </summary>
    internal static unsafe std.IteratorHandle* ClearIteratorPtr(std.IteratorHandle* a)
    {
        NativeInterop.cez((std.NodeIteratorBase*)a);
        return a;
    }
    internal static unsafe std.NodeAllocatorRef* AllocatorIdentity(std.NodeAllocatorRef* a)
    {
        return a;
    }
    internal static unsafe void NoOpDeallocNodeSlot(std.NodeAllocatorRef* a, std.TreeNode** _Ptr)
    {
    }
    internal static unsafe void DestroyAllocValue(std.NodeAllocatorRef* a, std.NodeValueBox* _Ptr)
    {
        NativeInterop.cfi(_Ptr, 0U);
    }
    internal static unsafe void AssignAllocNodeSlot(std.NodeAllocatorRef* a, std.TreeNode** _Ptr, std.TreeNode** _Left)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Left;
        }
    }
    internal static unsafe std.ContainerState* ValueAsStringRef(std.NodeValueBox* _Val)
    {
        return (std.ContainerState*)_Val;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringLessOp(std.ContainerState* _Left, std.ContainerState* _Right)
    {
        return NativeInterop.cfk(_Left, _Right) < 0;
    }
    /// <summary>
    /// Returns a fixed limit whatever the argument; it is not read from the tree.
    /// </summary>
    internal static unsafe uint RootMaxSize(std.TreeRoot* a)
    {
        return 67108863U;
    }
    internal static unsafe uint ListMaxSize(std.NodeAllocator* a, std.NilTag _Tag)
    {
        return 67108863U;
    }
    internal static unsafe std.NodeAllocator* TreeHeadAsListBase(std.TreeHead* a)
    {
        return (std.NodeAllocator*)a;
    }
    /// <summary>
    /// Compares the common prefix first, then breaks a tie by length. For example, "abc" (3)
    /// against "ab" (2): the count is 2 and the prefix matches; the left side is longer, so the
    /// result is 1. Two empty strings give 0, because CompareChars returns 0 for a zero count.
    /// </summary>
    internal static unsafe int CompareWideStrings(char* _Left, uint _Left_size, char* _Right, uint _Right_size)
    {
        /* do three-way lexicographical comparison */
        var _Count = (_Left_size >= _Right_size ? _Right_size : _Left_size);
        // Taking the smaller size keeps the comparison within both buffers.
        int _Result = NativeInterop.CompareChars(_Left, _Right, _Count);
        if (_Result != 0)
        {
            return (_Result);
        }
        // A proper prefix sorts first: "ab" against "abc" gives -1.
        if (_Left_size < _Right_size)
        {
            return (-1);
        }
        // At this point the left size is at least the right size, so the result is 0 if they are
        // equal and 1 if the left is longer.
        return (_Left_size <= _Right_size ? 0 : 1);
    }
    internal static unsafe std.NodeAllocator* ListBaseAsList(std.ListProxy* a)
    {
        return (std.NodeAllocator*)a;
    }
    internal static unsafe uint AllocatorMaxSize(std.NodeAllocatorRef* _Al)
    {
        return 67108863U;
    }
    internal static unsafe uint AllocatorMaxCount(std.NodeAllocatorRef* a)
    {
        return 67108863U;
    }
    /// <summary>
    /// Hands the value to cft with the root recast as a tree header and returns the node cft
    /// produces. The tag is not used.
    /// </summary>
    internal static unsafe std.TreeNode* AllocateRootValue(std.TreeRoot* a, std.NilTag _Tag, std.NodeValueBox* _Val)
    {
        return NativeInterop.cft((std.TreeHead*)a, _Val);
    }
    internal static unsafe std.TreeIterator* IteratorIdentity(std.TreeIterator* _Arg)
    {
        return _Arg;
    }
    internal static unsafe bool* BoolIdentity(bool* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.TreeIterator* IteratorSelf(std.TreeIterator* _Arg)
    {
        return _Arg;
    }
    internal static unsafe void FreeTreeNodeBlock(std.TreeHead* a, std.TreeNode* _Pnode)
    {
        NativeInterop.FreeAligned(_Pnode, 1U, 64U);
    }
    /// <summary>
    /// Constructs a value in place with cfz. _Ok is set only after cfz returns. If cfz throws, the
    /// finally block calls delete on the slot before the exception continues. A null _Ptr skips
    /// construction but still counts as success.
    /// </summary>
    internal static unsafe void ConstructValueInPlace(std.NodeAllocator* a, std.NodeValueBox* _Ptr, std.NodeValueBox* _Al)
    {
        var _UPtr = _Ptr;
        var _Ok = false;
        try
        {
            if (_Ptr != null)
            {
                NativeInterop.cfz(_Ptr, _Al);
            }
            _Ok = true;
        }
        finally
        {
            if (!_Ok)
            {
                // _UPtr holds the same address as _Ptr; both are passed to delete as they stand.
                NativeInterop.delete((void*)_UPtr, (void*)_Ptr);
            }
        }
    }
    /// <summary>
    /// Same guarded construction as ConstructValueInPlace, taking its source through _Al0.
    /// </summary>
    internal static unsafe void ConstructAllocValue(std.NodeAllocatorRef* _Al, std.NodeValueBox* _Ptr, std.NodeValueBox* _Al0)
    {
        var _UPtr = _Ptr;
        var _Ok = false;
        try
        {
            if (_Ptr != null)
            {
                NativeInterop.cfz(_Ptr, _Al0);
            }
            _Ok = true;
        }
        finally
        {
            if (!_Ok)
            {
                NativeInterop.delete((void*)_UPtr, (void*)_Ptr);
            }
        }
    }
    /// <summary>
    /// Third copy of the same construct-or-delete pattern, taking the allocator-reference overload.
    /// </summary>
    internal static unsafe void ConstructAllocatedValue(std.NodeAllocatorRef* a, std.NodeValueBox* _Ptr, std.NodeValueBox* _Al)
    {
        var _UPtr = _Ptr;
        var _Ok = false;
        try
        {
            if (_Ptr != null)
            {
                NativeInterop.cfz(_Ptr, _Al);
            }
            _Ok = true;
        }
        finally
        {
            if (!_Ok)
            {
                NativeInterop.delete((void*)_UPtr, (void*)_Ptr);
            }
        }
    }
    /// <summary>
    /// A null input returns null instead of a wrapper with empty fields.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Managed.InnerErrorInfo ToManagedInnerError(Fenvaza.DeviceModelServices.Datatypes.External.InnerErrorInfo* unmanagedInnerErrorInfo)
    {
        if (unmanagedInnerErrorInfo == null) {
            return null;
        }

        // The three native fields are read through fxc, fxb and fxa before any conversion.
        var nativeMessage = NativeInterop.fxc(unmanagedInnerErrorInfo);
        var nativeDiagnostics = NativeInterop.fxb(unmanagedInnerErrorInfo);
        var nativeAdditionalInfo = NativeInterop.fxa(unmanagedInnerErrorInfo);
        // Each field goes through ToManagedString separately, so the three strings are converted
        // independently.
        var message = NativeInterop.ToManagedString(nativeMessage);
        var diagnostics = NativeInterop.ToManagedString(nativeDiagnostics);
        string additionalInfo = NativeInterop.ToManagedString(nativeAdditionalInfo);

        // Constructor order is message, diagnostics, additional info, matching the fxc, fxb, fxa
        // reads above.
        return new Fenvaza.DeviceModelServices.Managed.InnerErrorInfo(message, diagnostics, additionalInfo);
    }
    /// <summary>
    /// Skips the call when both pointers name the same state, so a value is never assigned over
    /// itself. Arguments 0U and uint.MaxValue go to bny as written.
    /// </summary>
    internal static unsafe std.ContainerState* AssignString(std.ContainerState* a, std.ContainerState* _Right)
    {
        if ((nint)a != (nint)_Right)
        {
            NativeInterop.bny(a, _Right, 0U, uint.MaxValue);
        }
        return a;
    }
    internal static unsafe void NoOpReleaseDescriptor(std.CopyDescriptor* a, std.AllocatorRef* _Al)
    {
    }
    /// <summary>
    /// Unlike AssignString, has no same-address check. It returns bny's result, not a.
    /// </summary>
    internal static unsafe std.ContainerState* ReplaceString(std.ContainerState* a, std.ContainerState* _Right)
    {
        return NativeInterop.bny(a, _Right, 0U, uint.MaxValue);
    }
    /// <summary>
    /// The result is fixed at false; neither argument is read.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ErrorIsLess(std.AllocatorRef* _Left, std.AllocatorRef* _Right)
    {
        return false;
    }
    internal static unsafe void NoOpErrorMove(std.AllocatorRef* _Left, std.AllocatorRef* _Right)
    {
    }
    /// <summary>
    /// The result is fixed at true; neither argument is read.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ErrorAlwaysLess(std.AllocatorRef* _Left, std.AllocatorRef* _Right)
    {
        return true;
    }
    internal static unsafe void NoOpErrorMoveTagged(std.AllocatorRef* _Left, std.AllocatorRef* _Right, std.AllocTag _Check)
    {
    }
    /// <summary>
    /// Reports every pair as equal without reading either argument.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AllocatorsEqual(std.AllocatorRefView* a, std.AllocatorRefView* _Right)
    {
        return true;
    }
    /// <summary>
    /// Null input throws ArgumentNullException before anything is written to a. Otherwise the Id is
    /// written with fxk and a is returned so the call can be chained.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* ToNativeMonitoredItemId(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* a, Fenvaza.DeviceModelServices.Managed.MonitoredItemId idToConvert)
    {
        if (idToConvert == null)
        {
            throw new System.ArgumentNullException(nameof(idToConvert));
        }
        NativeInterop.fxk(a, idToConvert.Id);
        return a;
    }
    internal static unsafe Fenvaza.DeviceModelServices.Managed.MonitoredItemId ToManagedMonitoredItemId(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* idToConvert)
    {
        // Builds the managed id from fxj's reading of the native struct; no null check is done
        // here.
        return new Fenvaza.DeviceModelServices.Managed.MonitoredItemId(NativeInterop.fxj(idToConvert));
    }
    /// <summary>
    /// Clears all three 32-bit words: start at 0, then the words at offsets 4 and 8.
    /// </summary>
    internal static unsafe std.ItemVector* InitItemVector(std.ItemVector* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }
    /// <summary>
    /// For item ranges the accessor names and offsets pair as written: this one returns offset 8,
    /// ItemRangeCapacitySlot returns offset 4, and the start is at offset 0.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId** ItemRangeEndSlot(std.ItemRange* a)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId**)((nint)a + 8);
    }
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId** ItemRangeCapacitySlot(std.ItemRange* a)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId**)((nint)a + 4);
    }
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId** ItemRangeStartSlot(std.ItemRange* a)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId**)a;
    }
    internal static unsafe std.ItemAllocator* ItemRangeAsPointerBase(std.ItemRange* a)
    {
        return (std.ItemAllocator*)a;
    }
    /// <summary>
    /// Same three-word zeroing as InitItemVector.
    /// </summary>
    internal static unsafe std.ItemRange* InitItemRange(std.ItemRange* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }
    internal static unsafe void NoOpItemRange(std.ItemVector* a, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _First2, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _Last2)
    {
    }
    /// <summary>
    /// True when _Ptr is at or past word 0 and strictly before word 4, which is a half-open range.
    /// A pointer equal to word 4 is outside it.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ItemInRange(std.ItemVector* a, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _Ptr)
    {
        return _Ptr < *(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId**)((nint)a + 4)
            && *(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId**)a <= _Ptr;
    }
    internal static unsafe std.ItemAllocator* ItemVectorProxyAsRange(std.ItemVectorProxy* a)
    {
        return (std.ItemAllocator*)a;
    }
    /// <summary>
    /// Same offset as ItemRangeCapacitySlot; both return offset 4.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId** ItemRangeEndAddress(std.ItemRange* a)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId**)((nint)a + 4);
    }
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId** ItemRangeStartAddress(std.ItemRange* a)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId**)a;
    }
    internal static unsafe std.ItemVectorList* ItemRangeAsPair(std.ItemRange* a)
    {
        return (std.ItemVectorList*)a;
    }
    /// <summary>
    /// Derives the current element count from the distance between word 0 and word 8 in 4-byte
    /// units. It grows that count by half, and the result is at least _Count. Example: 40 bytes
    /// gives 10, grow 5, so 15; if _Count is 20, the result is 20.
    /// </summary>
    internal static unsafe uint ComputeGrowCapacity(std.ItemVector* a, uint _Count)
    {
        // The shift by 2 divides a byte distance by the 4-byte element size.
        uint _Capacity = (uint)(*(int*)((nint)a + 8) - *(int*)a >> 2);
        uint _Grow = _Capacity >> 1;
        /* 1073741823 is underlying container's max_size */
        uint _Newcapacity = (1073741823U - _Grow < _Capacity) ? 0U : _Grow + _Capacity;
        /* return greater of _Count and _Newcapacity */
        uint _Result = (_Newcapacity < _Count) ? _Count : _Newcapacity;
        return (_Result);
    }
    internal static unsafe uint MaxItemCapacity(std.ItemVector* a)
    {
        return 1073741823U;
    }
    /// <summary>
    /// Words 4 and 0 are subtracted and shifted by 2, giving the number of 4-byte elements between
    /// them.
    /// </summary>
    internal static unsafe uint ItemVectorCapacityCount(std.ItemVector* a)
    {
        return (uint)(*(int*)((nint)a + 4) - *(int*)a >> 2);
    }
    /// <summary>
    /// Counts 4-byte elements between words 4 and 8. It is 0 when the two words are equal.
    /// </summary>
    internal static unsafe uint ItemVectorFreeCount(std.ItemVector* a)
    {
        return (uint)(*(int*)((nint)a + 8) - *(int*)((nint)a + 4) >> 2);
    }
    internal static unsafe std.ItemVectorList* ItemVectorProxyAsList(std.ItemVectorProxy* a)
    {
        return (std.ItemVectorList*)a;
    }
    internal static unsafe uint MaxAllocCount(std.ItemAllocator* a, std.NilTag _Tag)
    {
        return 1073741823U;
    }
    /// <summary>
    /// Frees in 4-unit granularity, matching AllocateItemBlock and AllocateRecords.
    /// </summary>
    internal static unsafe void FreeItemBlock(std.ItemAllocator* a, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _Ptr, uint _Count)
    {
        NativeInterop.FreeAligned(_Ptr, _Count, 4U);
    }
    /// <summary>
    /// Requests _Count elements of 4 units each; the allocator argument is not read.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* AllocateItemBlock(std.ItemAllocator* a, uint _Count)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId*)(NativeInterop.AllocateAligned(_Count, 4U, true));
    }
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId** ItemRangeEndPointer(std.ItemRange* a)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId**)((nint)a + 8);
    }
    internal static unsafe std.ItemVectorList* ItemRangeAsList(std.ItemRange* a)
    {
        return (std.ItemVectorList*)a;
    }
    internal static unsafe std.ItemAllocator* ItemRangeAsAllocator(std.ItemRange* a)
    {
        return (std.ItemAllocator*)a;
    }
    internal static unsafe void NoOpClearItemRange(std.ItemRange* a)
    {
    }
    internal static unsafe void NoOpClearItemSpan(std.ItemVector* a, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _First1, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _Last1)
    {
    }
    /// <summary>
    /// Same word 8 minus word 0 distance as ComputeGrowCapacity uses. For example, 0x1028 minus
    /// 0x1000 is 40 bytes, so 10 elements.
    /// </summary>
    internal static unsafe uint ItemVectorSpanCount(std.ItemVector* a)
    {
        return (uint)(*(int*)((nint)a + 8) - *(int*)a >> 2);
    }
    internal static unsafe std.ItemVectorList* ItemVectorProxyAsListAlt(std.ItemVectorProxy* a)
    {
        return (std.ItemVectorList*)a;
    }
    internal static unsafe std.ItemAllocator* ItemVectorProxyAsAllocator(std.ItemVectorProxy* a)
    {
        return (std.ItemAllocator*)a;
    }
    internal static unsafe uint MaxRecordCount(std.ItemRecordAllocator* _Al)
    {
        return 1073741823U;
    }
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* AllocateRecords(std.ItemRecordAllocator* a, uint _Count)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId*)(NativeInterop.AllocateAligned(_Count, 4U, true));
    }
    internal static unsafe void FreeRecords(std.ItemRecordAllocator* a, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _Ptr, uint _Count)
    {
        NativeInterop.FreeAligned(_Ptr, _Count, 4U);
    }
    internal static unsafe uint RecordMaxCount(std.ItemRecordAllocator* a)
    {
        return 1073741823U;
    }
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* ItemIdentity(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _Val)
    {
        return _Val;
    }
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* ItemPointerIdentity(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _Ptr)
    {
        return _Ptr;
    }
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* ItemArgIdentity(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.ItemVectorProxy* InitItemProxyZero(std.ItemVectorProxy* a, std._Zero_then_variadic_args_t _Tag)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }
    /// <summary>
    /// Passes default tag values to cif and returns cif's result. The vector is recast as the
    /// allocator view cif takes.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* UninitCopyItems(std.ItemVector* a, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _First, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _Last, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _Dest)
    {
        std._Any_tag _AnyTag = default(std._Any_tag);
        std._General_ptr_iterator_tag _IterTag = default(std._General_ptr_iterator_tag);
        return NativeInterop.cif(_First, _Last, _Dest, (std.ItemAllocator*)a, _IterTag, _AnyTag);
    }
    /// <summary>
    /// Body is empty; the range and allocator are not touched.
    /// </summary>
    internal static unsafe void DestroyItemRange(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _First, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _Last, std.ItemAllocator* _Al)
    {
    }
    internal static unsafe std.ItemVectorList* InitItemVectorList(std.ItemVectorList* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }
    internal static unsafe std.ItemAllocator* ItemAllocatorIdentity(std.ItemAllocator* a)
    {
        return a;
    }
    internal static unsafe std.ItemRecordAllocator* RecordAllocatorIdentity(std.ItemRecordAllocator* a)
    {
        return a;
    }
    /// <summary>
    /// Same cif call as UninitCopyItems, with the allocator passed in directly.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* CopyItemRange(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _First1, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _Last1, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _Dest, std.ItemAllocator* _Al)
    {
        std._Any_tag _AnyTag = default(std._Any_tag);
        std._General_ptr_iterator_tag _IterTag = default(std._General_ptr_iterator_tag);
        return NativeInterop.cif(_First1, _Last1, _Dest, _Al, _IterTag, _AnyTag);
    }
    /// <summary>
    /// Body is empty; nothing in the range is moved or changed.
    /// </summary>
    internal static unsafe void MoveItemRange(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _First1, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _Last1, std.ItemAllocator* _Al, std.AllocTagAlt _At)
    {
    }
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* ItemSourceIdentity(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _Src)
    {
        return _Src;
    }
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* CopyItemRangeAlt(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _First, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _Last, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _Dest, std.ItemAllocator* _Al)
    {
        std._Any_tag _AnyTag = default(std._Any_tag);
        std._General_ptr_iterator_tag _IterTag = default(std._General_ptr_iterator_tag);
        return NativeInterop.cif(_First, _Last, _Dest, _Al, _IterTag, _AnyTag);
    }
    /// <summary>
    /// Stores _Src in the slot and returns the slot, so calls can be chained.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId** AssignItemSlot(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId** _Dest, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }
    internal static unsafe std._Trivially_copyable_ptr_iterator_tag* TrivialCopyTagIdentity(std._Trivially_copyable_ptr_iterator_tag* a, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId** _First, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId** _Last)
    {
        return a;
    }
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* ItemArgIdentityAlt(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemId* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Appends one 40-byte specifier. Word 0 is the start, word 4 the end and word 8 the limit.
    /// When the end equals the limit, ciq is called with 1 first. The new element is built with fxl
    /// at the old end, and the end advances by 40 bytes only if fxl returns.
    /// </summary>
    internal static unsafe void AddSpecifier(std.MonitoredItemVector* a, Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier* _Val)
    {
        var _Last = *(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier**)((nint)a + 4);
        // Tests whether _Val points into the stored elements, from start up to but not including
        // end. Such a source needs its position saved, because ciq may run before it is read.
        if (_Val < _Last && *(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier**)a <= _Val)
        {
            /* push_back from within container, expand LIFO */
            var _Idx = ((nint)_Val - (nint)(*(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier**)a)) / 40; /* 0 <= _Idx */
            if (_Last == *(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier**)((nint)a + 8))
            { /* container full, make room */
                NativeInterop.ciq(a, 1U);
            }

            // The end is read again here, because the call to ciq may have changed word 4.
            var _Ptr = *(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier**)((nint)a + 4);
            // The source is rebuilt from the index and the current start word, not taken from the
            // earlier _Val pointer.
            var _Val1 = (Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier*)(_Idx * 40 + (nint)(*(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier**)a));
            var _UPtr = _Ptr;
            var _Ok = false;
            try
            {
                if (_Ptr != null)
                {
                    NativeInterop.fxl(_Ptr, _Val1);
                }
                _Ok = true;
            }
            finally
            {
                if (!_Ok)
                {
                    // If fxl throws, delete is called on the slot and the end is not advanced,
                    // because the exception leaves before the increment.
                    NativeInterop.delete((void*)_UPtr, (void*)_Ptr);
                }
            }
            *(int*)((nint)a + 4) = *(int*)((nint)a + 4) + 40;/* increment end */
        }
        else
        {
            // In this branch _Val is outside the stored elements, so it is used directly after any
            // growth.
            if (_Last == *(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier**)((nint)a + 8))
            { /* container full, make room */
                NativeInterop.ciq(a, 1U);
            }

            var _Ptr = *(Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier**)((nint)a + 4);
            var _UPtr = _Ptr;
            var _Ok = false;
            try
            {
                if (_Ptr != null)
                {
                    // Constructs the copy from _Val at the current end.
                    NativeInterop.fxl(_Ptr, _Val);
                }
                _Ok = true;
            }
            finally
            {
                if (!_Ok)
                {
                    NativeInterop.delete((void*)_UPtr, (void*)_Ptr);
                }
            }

            *(int*)((nint)a + 4) = *(int*)((nint)a + 4) + 40;/* increment end */
        }
    }
    /// <summary>
    /// Zeroes start, end and limit, so a new list holds no elements.
    /// </summary>
    internal static unsafe std.MonitoredItemVector* InitSpecifierList(std.MonitoredItemVector* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }
    /// <summary>
    /// For the specifier vector, this returns offset 8 and SpecifierStartSlot returns offset 4, as
    /// written.
    /// </summary>
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier** SpecifierEndSlot(std.SpecifierVector* a)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier**)((nint)a + 8);
    }
    internal static unsafe Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier** SpecifierStartSlot(std.SpecifierVector* a)
    {
        return (Fenvaza.DeviceModelServices.Datatypes.External.MonitoredItemSpecifier**)((nint)a + 4);
    }
}
