// Stand-in for the C++ standard library types (std::) that 003's NativeInterop uses: compile-only, opaque
// declarations with the fields NativeInterop touches. The library itself is not here.
#pragma warning disable CS0649, CS0169
using System.Runtime.InteropServices;

namespace std
{
    public struct _Any_tag { }
    public struct _Container_base0 { }
    public unsafe struct _Container_base12
    {
        public void* _Myproxy;
    }
    public struct _General_ptr_iterator_tag { }
    public struct _Iterator_base0 { }
    /// <summary>
    /// _Iterator_base12 holds only _Myproxy in this stub. MSVC's _Iterator_base12 also has a
    /// _Mynextiter pointer that chains a container's iterators together, so this struct is one
    /// pointer smaller than the real one.
    /// </summary>
    public unsafe struct _Iterator_base12
    {
        public void* _Myproxy;
    }
    public struct _One_then_variadic_args_t { }
    public struct _Really_trivial_ptr_iterator_tag { }
    /// <summary>
    /// This struct is empty in this stub. MSVC's _Ref_count_base is a polymorphic base that holds
    /// the _Uses and _Weaks reference counts, so neither its size nor its layout is matched here.
    /// </summary>
    public struct _Ref_count_base { }
    public struct _Trivially_copyable_ptr_iterator_tag { }
    public struct _Zero_then_variadic_args_t { }
    public struct aat { }
    public struct aau { }
    public struct aav { }
    public struct aaw { }
    public struct aax { }
    public struct aay { }
    public struct aaz { }
    public struct aba { }
    public struct abb { }
    public struct abc { }
    public struct abd { }
    public struct abe { }
    public struct abf { }
    public struct abg { }
    public struct AdapterAllocator { }
    public struct adg { }
    public struct adi { }
    public struct adj { }
    public struct adl { }
    public struct adm { }
    public struct ado { }
    public struct adp { }
    public struct adr { }
    public struct ads { }
    public struct adu { }
    public struct adv { }
    public struct adx { }
    public struct ady { }
    public struct aea { }
    public struct aeb { }
    public struct aed { }
    public struct aee { }
    public struct aeg { }
    public struct aeh { }
    public struct aej { }
    public struct aek { }
    public struct aem { }
    public struct aen { }
    public struct aeo { }
    public struct aep { }
    public struct aer { }
    public struct aes { }
    public struct aeu { }
    public struct aev { }
    public struct aew { }
    public struct aex { }
    public struct aey { }
    public struct aez { }
    public struct afa { }
    public struct afb { }
    public struct afc { }
    public struct afd { }
    public struct afe { }
    public struct aff { }
    public struct afg { }
    public struct afh { }
    public struct afi { }
    public struct afj { }
    public struct afk { }
    public struct afl { }
    public struct afm { }
    public struct afn { }
    public struct afo { }
    public struct afp { }
    public struct afq { }
    public struct afr { }
    public struct afs { }
    public struct aft { }
    public struct afu { }
    public struct afv { }
    public struct afw { }
    public struct afx { }
    public struct afy { }
    public struct afz { }
    public struct aga { }
    public struct agb { }
    public struct agc { }
    public struct agd { }
    public struct agf { }
    public struct agh { }
    public struct agi { }
    public struct agj { }
    public struct agk { }
    public struct agp { }
    public struct agr { }
    public struct ahj { }
    public struct ahk { }
    public struct ahl { }
    public struct ahm { }
    public struct ahn { }
    public struct AllocatorBase { }
    public struct AllocatorRef { }
    public struct AllocatorRef2 { }
    public struct AllocatorRefView { }
    public struct AllocTag { }
    public struct AllocTagAlt { }
    public struct ArgPlaceholder { }
    public struct ArgumentAllocator { }
    public struct ArgumentAllocatorBase { }
    public struct ArgumentAllocatorRef { }
    public struct ArgumentIterator { }
    public struct ArgumentStorage { }
    public struct ArgumentStorageView { }
    public struct BaseAllocator { }
    public struct BlockInstanceSpan { }
    public struct BrowseIterator { }
    public struct BrowseRange
    {
        public int _Myfirst;
        public int _Mylast;
    }
    public struct BrowseVectorData
    {
        public int _Myfirst;
        public int _Mylast;
    }
    public struct BrowseVectorStorage { }
    public struct BrowseVectorValue { }
    public struct ByteAllocator { }
    public struct ByteAllocator2 { }
    public struct ByteAllocatorRef { }
    public struct ByteAllocatorRefView { }
    public struct ByteContainerState
    {
        public int _Mysize;
    }
    public struct ByteCopyDescriptor { }
    public struct ByteStringBuffer
    {
        public struct _Bxty { }
    }
    public struct ByteStringValue { }
    public struct ByteVector { }
    public struct ByteVectorBase { }
    public struct ByteVectorHolder { }
    public struct ByteVectorIter { }
    public struct CapacityHolder { }
    public struct ChangeIterator { }
    public struct ChangeRange
    {
        public int _Myfirst;
        public int _Mylast;
    }
    public struct ChangeVectorData
    {
        public int _Myfirst;
        public int _Mylast;
    }
    public struct ChangeVectorStorage { }
    public struct ChangeVectorValue { }
    public struct CharStringBuffer
    {
        public struct _Bxty { }
    }
    public struct CharStringValue { }
    public struct ComparePredicate { }
    public struct ConstIterator { }
    public struct ContainerBase { }
    public struct ContainerBase2 { }
    public struct ContainerBuffer { }
    public struct ContainerHandle { }
    public struct ContainerHeaderA { }
    public struct ContainerHeaderB { }
    public struct ContainerHeaderC { }
    public struct ContainerHeaderD { }
    public struct ContainerMarker { }
    public struct ContainerProxyA { }
    public struct ContainerProxyB { }
    public struct ContainerProxyC { }
    public struct ContainerProxyD { }
    /// <summary>
    /// std::wstring as NativeInterop lays it out: the characters sit inline in _Bx while the capacity
    /// _Myres is below 8, else on the heap at _Bx._Ptr; the length is at offset 16, the capacity at 20.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    public unsafe struct ContainerState
    {
        [FieldOffset(0)] public WStringBx _Bx;
        /// <summary>
        /// _Mysize and _Myres are 4 bytes each here and the whole struct is 24 bytes. That matches
        /// MSVC's basic_string only in a 32-bit build. In a 64-bit build both fields are 8-byte
        /// size_t values, at offsets 16 and 24, and the string is 32 bytes.
        /// </summary>
        [FieldOffset(16)] public int _Mysize;
        [FieldOffset(20)] public uint _Myres;

        /// <summary>
        /// The zero-terminated characters, wherever the capacity puts them.
        /// </summary>
        public char* c_str()
        {
            fixed (WStringBx* bx = &_Bx)
            {
                return _Myres < 8 ? bx->_Buf : bx->_Ptr;
            }
        }
    }
    public struct ContainerViewRef { }
    public struct CopyDescriptor { }
    public struct DownloadItemAllocator { }
    public struct DownloadItemAllocatorHandle { }
    public struct DownloadItemIterator { }
    public struct DownloadItemVector { }
    public struct DownloadItemVectorCore { }
    public struct DownloadItemVectorHolder { }
    public struct DownloadItemVectorProxy { }
    public struct EddFileIterator { }
    public struct EddFileVector { }
    public struct EddFileVectorCore { }
    public struct EddFileVectorHolder { }
    public struct EddFileVectorProxy { }
    public struct ElementAllocator { }
    public struct ElementAllocatorHandle { }
    public unsafe struct ElementAllocatorRef
    {
        public void* _Myend;
        public void* _Myfirst;
        public void* _Mylast;
    }
    public unsafe struct ElementNode
    {
        public ElementSlot* _Myend;
        public ElementSlot* _Myfirst;
        public ElementSlot* _Mylast;
    }
    public unsafe struct ElementNodeRef
    {
        public void* _Myend;
        public void* _Myfirst;
        public void* _Mylast;
    }
    public struct ElementSlot { }
    public unsafe struct ElementVector
    {
        public void* _Myend;
        public ElementSlot* _Myfirst;
        public ElementSlot* _Mylast;
    }
    public struct EnumValuesHolder { }
    public struct EnumValuesType { }
    public struct EUInfo { }
    public struct EuInfoHolder { }
    /// <summary>
    /// This struct is empty in this stub, so C# gives it a size of one byte. MSVC's
    /// std::exception_ptr holds two pointers, _Data1 and _Data2.
    /// </summary>
    public struct exception_ptr { }
    public struct FailedIterator { }
    public struct FailedRange
    {
        public int _Myfirst;
        public int _Mylast;
    }
    public struct FailedVectorData
    {
        public int _Myfirst;
        public int _Mylast;
    }
    public struct FailedVectorStorage { }
    public struct FailedVectorValue { }
    public struct InsertResult { }
    public struct ItemAllocator { }
    public struct ItemRange { }
    public struct ItemRecordAllocator { }
    public struct ItemVector { }
    public struct ItemVectorList { }
    public struct ItemVectorProxy { }
    public struct IteratorA { }
    public struct IteratorB { }
    public class IteratorFactoryTag { }
    public struct IteratorHandle { }
    public struct IteratorPointer { }
    public struct ListArgA { }
    public struct ListBase { }
    public struct ListHead { }
    public struct ListHolderA { }
    public struct ListPairA { }
    public struct ListPairB { }
    public struct ListProxy { }
    public struct ListWrapper { }
    public struct MonitoredItemAllocator { }
    public struct MonitoredItemRebindAllocator { }
    public struct MonitoredItemVector { }
    public struct MonitoredItemVectorPair { }
    public struct NativeCallbackHandle { }
    public struct NativeChoiceCallback { }
    public struct NativeCopyHandle { }
    public struct NativeDebugInfoCallback { }
    public struct NativeElementSlots { }
    public struct NativeElementSlotsBase { }
    public struct NativeElementSlotsProxy { }
    public struct NativeElementVector { }
    public struct NativeInputCallback { }
    public struct NativePointer { }
    public struct NativeRange { }
    public struct NativeResultVector { }
    public struct NativeResultVectorBase { }
    public struct NativeResultVectorProxy { }
    public struct NativeSubscribeIterator { }
    public struct NativeSubscribeRange { }
    public struct NativeSubscribeSlots { }
    public struct NativeSubscribeSlotsBase { }
    public struct NativeSubscribeSlotsProxy { }
    public struct NativeVoidCallback { }
    public struct NilTag { }
    public struct NodeAllocA { }
    public struct NodeAllocator { }
    public struct NodeAllocatorRef { }
    public struct NodeAllocB { }
    public struct NodeAllocC { }
    public struct NodeAllocD { }
    public struct NodeAllocE { }
    public struct NodeAllocF { }
    public struct NodeAllocG { }
    public struct NodeAllocH { }
    public struct NodeAllocI { }
    public struct NodeAllocJ { }
    public struct NodeAllocK { }
    public struct NodeAllocL { }
    public struct NodeAllocM { }
    public struct NodeAllocN { }
    public struct NodeAllocO { }
    public struct NodeAllocP { }
    public struct NodeAllocQ { }
    public struct NodeAllocR { }
    public struct NodeAllocRebindN { }
    public struct NodeAllocRebindS { }
    public struct NodeAllocS { }
    public struct NodeAllocT { }
    public struct NodeAllocWrapperN { }
    public struct NodeAllocWrapperS { }
    public struct NodeBlockA { }
    public struct NodeBlockB { }
    public struct NodeBlockC { }
    public struct NodeBlockD { }
    public struct NodeBlockE { }
    public struct NodeBlockF { }
    public struct NodeBlockG { }
    public struct NodeBlockH { }
    public struct NodeBlockI { }
    public struct NodeBlockJ { }
    public struct NodeBlockK { }
    public struct NodeBlockL { }
    public struct NodeBlockM { }
    public struct NodeBlockN { }
    public struct NodeBlockO { }
    public struct NodeBlockP { }
    public struct NodeBlockQ { }
    public struct NodeBlockR { }
    public struct NodeBlockS { }
    public struct NodeBlockT { }
    public struct NodeCastA { }
    public struct NodeCastB { }
    public struct NodeCastC { }
    public struct NodeCastD { }
    public struct NodeCastE { }
    public struct NodeCastF { }
    public struct NodeCastG { }
    public struct NodeCastH { }
    public struct NodeCastI { }
    public struct NodeCastJ { }
    public struct NodeCastK { }
    public struct NodeCastL { }
    public struct NodeConstructorA { }
    public struct NodeItemA { }
    public struct NodeItemB { }
    public struct NodeItemC { }
    public struct NodeItemD { }
    public struct NodeItemE { }
    public struct NodeItemF { }
    public struct NodeItemG { }
    public struct NodeItemH { }
    public struct NodeItemI { }
    public struct NodeItemJ { }
    public struct NodeItemK { }
    public struct NodeItemL { }
    public struct NodeItemM { }
    public struct NodeItemN { }
    public struct NodeItemO { }
    public struct NodeItemP { }
    public struct NodeItemQ { }
    public struct NodeItemR { }
    public struct NodeItemS { }
    public struct NodeIteratorBase { }
    public struct NodeLinkA { }
    public struct NodeLinkB { }
    public struct NodeList { }
    public struct NodeRefA { }
    public struct NodeRefB { }
    public struct NodeRefC { }
    public struct NodeRefD { }
    public struct NodeRefE { }
    public struct NodeRefF { }
    public struct NodeRefG { }
    public struct NodeRefH { }
    public struct NodeRefI { }
    public struct NodeRefJ { }
    public struct NodeRefK { }
    public struct NodeRefL { }
    public struct NodeRefM { }
    public struct NodeRefN { }
    public struct NodeRefO { }
    public struct NodeRefP { }
    public struct NodeRefQ { }
    public struct NodeRefR { }
    public struct NodeRefS { }
    public struct NodeValueBox { }
    public struct NodeVectorA { }
    public struct NodeVectorB { }
    public struct NodeVectorC { }
    public struct NodeVectorD { }
    public struct NodeVectorE { }
    public struct NodeVectorF { }
    public struct NodeVectorG { }
    public struct NodeVectorH { }
    public struct NodeVectorI { }
    public struct NodeVectorJ { }
    public struct NodeVectorK { }
    public struct NodeVectorL { }
    public struct NodeVectorM { }
    public struct NodeVectorN { }
    public struct NodeVectorO { }
    public struct NodeVectorP { }
    public struct NodeVectorQ { }
    public struct NodeVectorR { }
    public struct NodeVectorS { }
    public struct OffsetPair { }
    public struct PackageAllocator { }
    public struct PackageAllocator2 { }
    public struct PackageRange { }
    public struct PackageVectorBase { }
    public struct PackageVectorIterBase { }
    public struct ParameterAllocator { }
    public struct ParameterAllocator2 { }
    public struct ParameterIterator { }
    public struct ParameterVector { }
    public struct ParameterVectorBase { }
    public struct ParameterVectorHolder { }
    public struct ParameterVectorProxy { }
    public struct ParentLinkR { }
    public struct ParentLinkS { }
    public struct piecewise_construct_t { }
    public struct Range { }
    public struct RangeHolder { }
    public struct ReadAllocatorRef { }
    public struct ReadItemAllocator { }
    public struct ReadSpecifierVector { }
    public struct RecordVector28 { }
    /// <summary>
    /// std::vector of the native transaction requests handed to the device communication.
    /// </summary>
    public unsafe struct RequestVector
    {
        public Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionRequest** _Myfirst;
        /// <summary>
        /// Only _Myfirst and _Mylast are declared. MSVC's std::vector also keeps a _Myend capacity
        /// pointer after them, so this struct is one pointer shorter than the real vector.
        /// </summary>
        public Fenvaza.DeviceModelServices.Datatypes.External.Communication.TransactionRequest** _Mylast;
    }
    public struct ResponseHandle { }
    public struct SequenceView { }
    public struct SpecifierVector { }
    public struct StreamBuffer { }
    public struct StreamBufferBase { }
    public struct StreamBufferCore { }
    public struct StreamBufferState { }
    public struct StreamIo
    {
        public struct sentry { }
    }
    public struct SubscriptionNodeValue { }
    public struct TemplateVector { }
    public struct TreeHead { }
    public struct TreeIterator { }
    public struct TreeIteratorA { }
    public struct TreeNode { }
    public struct TreeRoot { }
    public struct TripleWordBuffer { }
    public struct ValueIterator { }
    public struct ValueNodeStorage { }
    public struct ValueRangeBuffer { }
    public struct VariableDataHolder { }
    public struct VariableDataType
    {
        public int elementType;
        public int variableType;
    }
    public struct VectorCore { }
    public struct VectorHolderA { }
    public struct VectorHolderB { }
    public struct vl { }
    public struct vm { }
    public struct vn { }
    public struct vo { }
    public struct vp { }
    public struct wk { }
    public struct wq { }
    public struct WriteAllocatorRef { }
    public struct WriteItemAllocator { }
    public struct WriteSpecifierAllocator { }
    public struct WriteSpecifierAllocatorHandle { }
    public struct WriteSpecifierHolder { }
    public struct WriteSpecifierIteratorBase { }
    public struct WriteSpecifierList { }
    public struct WriteSpecifierVectorBase { }
    /// <summary>
    /// The wide string's buffer: 8 inline characters or the pointer to the heap block.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 16)]
    public unsafe struct WStringBx
    {
        [FieldOffset(0)] public char* _Ptr;
        [FieldOffset(0)] public fixed char _Buf[8];
    }
    public struct wu { }
    public struct xh { }
    public struct xm { }
    public struct yd { }
    public struct ye { }
    public struct yf { }
    public struct yh { }
    public struct yi { }
    public struct yj { }
    public struct yk { }
    public struct yl { }
    public struct ym { }
    public struct yn { }
    public struct yo { }
    public struct yp { }
    public struct yq { }
}
