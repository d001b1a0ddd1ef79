/*
 * Implements raw-memory helpers for several containers: a vector of 184-byte resolver entries, a
 * vector of 4-byte detector pointers, shared pointers, and the plumbing behind a foreach over
 * detector lists. Each vector is read through fixed offsets: the allocator at +8, the first
 * element at +12, one past the last element at +16, and the end of reserved storage at +20.
 * Checked iterators are bound to their owning container and keep their element pointer at +4. Any
 * failed check calls _invalid_parameter_noinfo. The deleting destructors run a destructor and then
 * free the memory only when bit 1 of their flags is set.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Reserves storage for _Capacity entries. All three pointers are zeroed first, so the vector
    /// is empty on every path that does not allocate. It returns false only for a zero request. A
    /// request above ResolverEntryVectorMaxSize calls dyb() and still returns true, with the
    /// pointers left zero. Example: _Capacity 3 sets first = last = the new block and end = first +
    /// 552 bytes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ResolverEntryVectorBuy(std.uq* vector, uint _Capacity)
    {
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
        bool result;
        if (_Capacity == 0U)
        {
            result = false;
        }
        else
        {
            // The limit comes from the allocator at +8; see ResolverEntryAllocatorMaxSize for the
            // value it returns.
            if (ResolverEntryVectorMaxSize(vector) < _Capacity)
            {
                dyb();
            }
            else
            {
                *(int*)((byte*)vector + 12) = (int)ResolverEntryAllocate((std.uu*)((byte*)vector + 8), _Capacity);
                *(int*)((byte*)vector + 16) = *(int*)((byte*)vector + 12);
                *(int*)((byte*)vector + 20) = *(int*)((byte*)vector + 12) + (int)_Capacity * 184;
            }
            result = true;
        }
        return result;
    }
    /// <summary>
    /// Builds _Count copies of *_Val in raw storage starting at _Ptr, using ead and the allocator
    /// at +8.
    /// </summary>
    internal static unsafe boost.asio.ip.tz* ResolverEntryVectorUfill(std.uq* vector, boost.asio.ip.tz* _Ptr, uint _Count, boost.asio.ip.tz* _Val)
    {
        ead(_Ptr, _Count, _Val, (std.uu*)((byte*)vector + 8));
        // Returns the slot just past the filled block. Example: _Count 2 returns _Ptr + 368 bytes.
        return (boost.asio.ip.tz*)((byte*)_Ptr + (int)(_Count * 184U));
    }
    /// <summary>
    /// Nothing is written; the allocator pointer is returned unchanged.
    /// </summary>
    internal static unsafe std.uu* ResolverEntryAllocatorCtor(std.uu* allocator)
    {
        return allocator;
    }
    /// <summary>
    /// Ignores other and returns the target unchanged, so copying an allocator has no effect.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.uu* ResolverEntryAllocatorCopy(std.uu* allocator, std.uu* other)
    {
        return allocator;
    }
    /// <summary>
    /// Wraps the first-element pointer (+12) in a checked iterator bound to this vector. The
    /// iterator constructor then range-checks it against the vector's first and last pointers.
    /// </summary>
    internal static unsafe std.uz* ResolverEntryVectorBegin(std.uq* vector, std.uz* iterator)
    {
        ResolverEntryIteratorCtor(iterator, *(boost.asio.ip.tz**)((byte*)vector + 12), (std._Container_base_aux*)vector);
        return iterator;
    }
    internal static unsafe uint ResolverEntryVectorMaxSize(std.uq* vector)
    {
        return ResolverEntryAllocatorMaxSize((std.uu*)((byte*)vector + 8));
    }
    /// <summary>
    /// The allocator argument is unused; storage for _Count entries comes from eai.
    /// </summary>
    internal static unsafe boost.asio.ip.tz* ResolverEntryAllocate(std.uu* allocator, uint _Count)
    {
        return eai(_Count, 0U);
    }
    /// <summary>
    /// The mutable iterator shares the const iterator's layout, so construction is forwarded as-is.
    /// </summary>
    internal static unsafe std.uz* ResolverEntryIteratorCtor(std.uz* iterator, boost.asio.ip.tz* _Ptr, std._Container_base_aux* _Pvector)
    {
        ResolverEntryConstIteratorCtor((std.tk*)iterator, _Ptr, _Pvector);
        return iterator;
    }
    /// <summary>
    /// Returns how many entries separate two iterators. It first requires cex to pass for this
    /// iterator and cew to pass for the pair. It then divides the byte distance between the
    /// pointers at +4 by the 184-byte stride. Example: a gap of 736 bytes gives 4.
    /// </summary>
    internal static unsafe int ResolverEntryIteratorDifference(std.tk* iterator, std.tk* _Right)
    {
        if (!cex((std._Iterator_base_aux*)iterator) || !cew((std._Iterator_base_aux*)iterator, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        return (*(int*)((byte*)iterator + 4) - *(int*)((byte*)_Right + 4)) / 184;
    }
    /// <summary>
    /// Runs each entry's destructor in [_First, _Last) through eaj, using the allocator at +8. The
    /// memory itself is not freed here.
    /// </summary>
    internal static unsafe void ResolverEntryVectorDestroy(std.uq* vector, boost.asio.ip.tz* _First, boost.asio.ip.tz* _Last)
    {
        eaj(_First, _Last, (std.uu*)((byte*)vector + 8));
    }
    /// <summary>
    /// Both count and allocator are ignored; the block goes to delete as a single pointer.
    /// </summary>
    internal static unsafe void ResolverEntryDeallocate(std.uu* allocator, boost.asio.ip.tz* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Always returns the fixed limit 23342213. The constant is nonzero, so the fallback to 1 is
    /// never reached.
    /// </summary>
    internal static unsafe uint ResolverEntryAllocatorMaxSize(std.uu* allocator)
    {
        uint result = 23342213U;
        uint result2;
        if (0U < result)
        {
            result2 = result;
        }
        else
        {
            result2 = 1U;
        }
        return result2;
    }
    /// <summary>
    /// Moves the iterator by _Off whole entries through the const version, which performs the
    /// bounds checks.
    /// </summary>
    internal static unsafe std.uz* ResolverEntryIteratorAdvance(std.uz* iterator, int _Off)
    {
        ResolverEntryConstIteratorAdvance((std.tk*)iterator, _Off);
        return iterator;
    }
    /// <summary>
    /// Binds an iterator to a vector. _Pvector must be non-null, and _Ptr must lie between first
    /// (+12) and last (+16) inclusive, so an end iterator is accepted.
    /// </summary>
    internal static unsafe std.tk* ResolverEntryConstIteratorCtor(std.tk* iterator, boost.asio.ip.tz* _Ptr, std._Container_base_aux* _Pvector)
    {
        ResolverEntryRanitCtor((std.vb*)iterator);
        if (_Pvector == null || *(boost.asio.ip.tz**)((byte*)_Pvector + 12) > _Ptr || !(_Ptr <= *(boost.asio.ip.tz**)((byte*)_Pvector + 16)))
        {
            _invalid_parameter_noinfo();
        }
        // The iterator is attached to its container through ceu before the element pointer is
        // stored at +4.
        ceu((std._Iterator_base_aux*)iterator, _Pvector);
        *(boost.asio.ip.tz**)((byte*)iterator + 4) = _Ptr;
        return iterator;
    }
    /// <summary>
    /// Initialization runs in layers: the random-access base first, then the iterator base, then
    /// the owning container.
    /// </summary>
    internal static unsafe std.vb* ResolverEntryRanitCtor(std.vb* iterator)
    {
        ResolverEntryIteratorBaseCtor((std.vc*)iterator);
        return iterator;
    }
    internal static unsafe std.vc* ResolverEntryIteratorBaseCtor(std.vc* iterator)
    {
        cet((std._Iterator_base_aux*)iterator);
        return iterator;
    }
    /// <summary>
    /// Moves the pointer by _Off × 184 bytes. The new position, compared as unsigned addresses,
    /// must stay within [first, last] of the owning container. Example: an iterator at first + 184
    /// moved by -1 lands on first and is accepted, while -2 falls below first and triggers
    /// _invalid_parameter_noinfo.
    /// </summary>
    internal static unsafe std.tk* ResolverEntryConstIteratorAdvance(std.tk* iterator, int _Off)
    {
        if (!cex((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)((byte*)iterator + 4) + _Off * 184) > (uint)(*(int*)((byte*)cev((std._Iterator_base_aux*)iterator) + 16)) || (uint)(*(int*)((byte*)iterator + 4) + _Off * 184) < (uint)(*(int*)((byte*)cev((std._Iterator_base_aux*)iterator) + 12)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((byte*)iterator + 4) = *(int*)((byte*)iterator + 4) + _Off * 184;
        return iterator;
    }
    /// <summary>
    /// This foreach type-trait helper and the ones after it up to ForeachEncodeTypeConst return
    /// null and carry no data; only their parameter and return types differ.
    /// </summary>
    internal static unsafe boost.ve* ForeachIsArray(std.ua* collection)
    {
        return null;
    }
    internal static unsafe boost.mpl.vf* ForeachNot(boost.ve* condition)
    {
        return null;
    }
    internal static unsafe boost.mpl.gi* ForeachIsRvalue(std.ua* collection, int probe)
    {
        return null;
    }
    internal static unsafe boost.mpl.vg* ForeachAnd(boost.mpl.vf* left, boost.mpl.gi* right)
    {
        return null;
    }
    internal static unsafe boost.@foreach.vh* ForeachIsNoncopyable(std.ua** collection, boost_foreach_argument_dependent_lookup_hack hack)
    {
        return null;
    }
    internal static unsafe boost.mpl.vi* ForeachNotNoncopyable(boost.@foreach.vh* condition)
    {
        return null;
    }
    internal static unsafe boost.@foreach.vj* ForeachIsLightweightProxy(std.ua** collection, boost_foreach_argument_dependent_lookup_hack hack)
    {
        return null;
    }
    internal static unsafe boost.mpl.vk* ForeachOr(boost.mpl.vi* left, boost.@foreach.vj* right)
    {
        return null;
    }
    internal static unsafe boost.mpl.vl* ForeachCombine(boost.mpl.vg* left, boost.mpl.vk* right)
    {
        return null;
    }
    internal static unsafe boost.vn* ForeachEncodeType(std.ua* collection)
    {
        return null;
    }
    internal static unsafe boost.foreach_detail_.vo* ForeachEncodeTypeConst(std.ua* collection, boost.mpl.gi* isConst)
    {
        return null;
    }
    /// <summary>
    /// The foreach loop ends when the current and end holders, read as detector iterators, point at
    /// the same slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ForeachDone(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.vo* typeTag)
    {
        return DetectorConstIteratorEquals((std.tg*)AutoAnyCastIterator(cur), (std.tg*)AutoAnyCastIterator(end));
    }
    /// <summary>
    /// Advances the iterator stored in the cur holder by one detector pointer.
    /// </summary>
    internal static unsafe void ForeachNext(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.vo* typeTag)
    {
        DetectorIteratorIncrement(AutoAnyCastIterator(cur));
    }
    /// <summary>
    /// Returns the address of the detector slot the current iterator points at. The range check
    /// happens in DetectorConstIteratorDeref.
    /// </summary>
    internal static unsafe BeltaTro.IProxyDetector** ForeachDeref(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.vo* typeTag)
    {
        return DetectorIteratorDeref(AutoAnyCastIterator(cur));
    }
    /// <summary>
    /// A null pointer is ignored. Otherwise flag 1 makes the deleting destructor both destroy and
    /// free the io_service.
    /// </summary>
    internal static unsafe void DeleteIoService(boost.asio.io_service* x)
    {
        if (x != null)
        {
            IoServiceScalarDeletingDtor(x, 1U);
        }
    }
    internal static unsafe void DeleteIoServiceWork(boost.asio.io_service.work* x)
    {
        if (x != null)
        {
            IoServiceWorkScalarDeletingDtor(x, 1U);
        }
    }
    /// <summary>
    /// Passes the int field at +4 of the io_service to ebi and returns its result as the resolver
    /// service.
    /// </summary>
    internal static unsafe boost.asio.ip.ty* UseResolverService(boost.asio.io_service* ios)
    {
        return ebi(*(int*)((byte*)ios + 4));
    }
    /// <summary>
    /// The body is empty, so destroying a node-pointer slot does nothing.
    /// </summary>
    internal static unsafe void ListNodePointerDestroy(std.ui._Node** _Ptr)
    {
    }
    /// <summary>
    /// Moves detector pointers [_First, _Last) into raw storage at _Ptr through ebl, using the
    /// allocator at +8.
    /// </summary>
    internal static unsafe BeltaTro.IProxyDetector** DetectorVectorUmove(std.ua* vector, BeltaTro.IProxyDetector** _First, BeltaTro.IProxyDetector** _Last, BeltaTro.IProxyDetector** _Ptr)
    {
        return ebl(_First, _Last, _Ptr, (std.ud*)((byte*)vector + 8));
    }
    /// <summary>
    /// Conversion ignores other and returns the target unchanged.
    /// </summary>
    internal static unsafe std.lj* DetectorAllocatorConvert(std.lj* allocator, std.ud* other)
    {
        return allocator;
    }
    /// <summary>
    /// The swap is skipped when both pointers name the same byte.
    /// </summary>
    internal static unsafe void SwapChars(sbyte* _Left, sbyte* _Right)
    {
        if (_Left != _Right)
        {
            sbyte v = *_Left;
            *_Left = *_Right;
            *_Right = v;
        }
    }
    /// <summary>
    /// Flag 0 runs the node destructor but does not free the node's memory.
    /// </summary>
    internal static unsafe void ListNodeDestroy(std.ui._Node* _Ptr)
    {
        ListNodeScalarDeletingDtor(_Ptr, 0U);
    }
    /// <summary>
    /// Moves resolver entries [_First, _Last) into raw storage at _Ptr through ebu, using the
    /// allocator at +8.
    /// </summary>
    internal static unsafe boost.asio.ip.tz* ResolverEntryVectorUmove(std.uq* vector, boost.asio.ip.tz* _First, boost.asio.ip.tz* _Last, boost.asio.ip.tz* _Ptr)
    {
        return ebu(_First, _Last, _Ptr, (std.uu*)((byte*)vector + 8));
    }
    internal static unsafe std.lj* ResolverEntryAllocatorConvert(std.lj* allocator, std.uu* other)
    {
        return allocator;
    }
    /// <summary>
    /// Destroys the service with civ and frees it only when bit 1 of flags is set. The same pointer
    /// is returned either way.
    /// </summary>
    internal static unsafe void* IoServiceScalarDeletingDtor(boost.asio.io_service* ioService, uint flags)
    {
        civ(ioService);
        if ((flags & 1U) != 0U)
        {
            delete((void*)ioService);
        }
        return ioService;
    }
    /// <summary>
    /// Same pattern as above: dro destroys the work object, and bit 1 of flags decides whether it
    /// is also freed.
    /// </summary>
    internal static unsafe void* IoServiceWorkScalarDeletingDtor(boost.asio.io_service.work* work, uint flags)
    {
        dro(work);
        if ((flags & 1U) != 0U)
        {
            delete((void*)work);
        }
        return work;
    }
    internal static unsafe void* ListNodeScalarDeletingDtor(std.ui._Node* node, uint flags)
    {
        ListNodeDtor(node);
        if ((flags & 1U) != 0U)
        {
            delete((void*)node);
        }
        return node;
    }
    /// <summary>
    /// Only the value stored at +12 inside the node is destroyed, via eao.
    /// </summary>
    internal static unsafe void ListNodeDtor(std.ui._Node* node)
    {
        eao((std.vq*)((byte*)node + 12));
    }
    internal static unsafe ushort EndpointPort(boost.asio.ip.jq* endpoint)
    {
        return drw((boost.asio.ip.detail.endpoint*)endpoint);
    }
    /// <summary>
    /// The address is written into the caller's buffer, and that buffer is returned.
    /// </summary>
    internal static unsafe boost.asio.ip.address* EndpointAddress(boost.asio.ip.jq* endpoint, boost.asio.ip.address* address)
    {
        drx((boost.asio.ip.detail.endpoint*)endpoint, address);
        return address;
    }
    /// <summary>
    /// Swaps the raw pointer at offset 0 and the shared count at +4. Both halves must move together
    /// so each pointer stays paired with its own count.
    /// </summary>
    internal static unsafe void SharedPtrSwap(boost.tt* pointer, boost.tt* other)
    {
        SwapVectorPointers((std.uq**)pointer, (std.uq**)other);
        cka((boost.detail.shared_count*)((byte*)pointer + 4), (boost.detail.shared_count*)((byte*)other + 4));
    }
    /// <summary>
    /// Copies the collection pointer into the holder, so the holder refers to the list and does not
    /// copy it.
    /// </summary>
    internal static unsafe boost.foreach_detail_.vm* AutoAnyCtor(boost.foreach_detail_.vm* holder, std.ua** t)
    {
        *(std.ua**)holder = *t;
        return holder;
    }
    internal static unsafe BeltaTro.IProxyDetector** DetectorIteratorDeref(std.ul* iterator)
    {
        return DetectorConstIteratorDeref((std.tg*)iterator);
    }
    internal static unsafe std.ul* DetectorIteratorIncrement(std.ul* iterator)
    {
        DetectorConstIteratorIncrement((std.tg*)iterator);
        return iterator;
    }
    /// <summary>
    /// Requires cex to pass for this iterator and cew for the pair, then reports equality when the
    /// pointers at +4 match.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DetectorConstIteratorEquals(std.tg* iterator, std.tg* _Right)
    {
        if (!cex((std._Iterator_base_aux*)iterator) || !cew((std._Iterator_base_aux*)iterator, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        int result;
        if (*(int*)((byte*)iterator + 4) == *(int*)((byte*)_Right + 4))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result != 0;
    }
    /// <summary>
    /// Rejects an iterator at or past the container's last pointer (+16), so an end iterator cannot
    /// be dereferenced. It returns the slot address, not the detector pointer stored there.
    /// </summary>
    internal static unsafe BeltaTro.IProxyDetector** DetectorConstIteratorDeref(std.tg* iterator)
    {
        if (!cex((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)((byte*)iterator + 4)) >= (uint)(*(int*)((byte*)cev((std._Iterator_base_aux*)iterator) + 16)))
        {
            _invalid_parameter_noinfo();
        }
        return *(BeltaTro.IProxyDetector***)((byte*)iterator + 4);
    }
    /// <summary>
    /// Applies the same end check as Deref, then steps one 4-byte detector slot forward.
    /// </summary>
    internal static unsafe std.tg* DetectorConstIteratorIncrement(std.tg* iterator)
    {
        if (!cex((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)((byte*)iterator + 4)) >= (uint)(*(int*)((byte*)cev((std._Iterator_base_aux*)iterator) + 16)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((byte*)iterator + 4) = *(int*)((byte*)iterator + 4) + 4;
        return iterator;
    }
    /// <summary>
    /// Both format helpers hand the value's address to eck or ecl and return that call's result.
    /// </summary>
    internal static unsafe boost.mx* FormatArgUShort(boost.mx* format, ushort* x)
    {
        return eck(format, x);
    }
    internal static unsafe boost.mx* FormatArgUInt(boost.mx* format, uint* x)
    {
        return ecl(format, x);
    }
    /// <summary>
    /// The holder's storage is reinterpreted in place as the collection pointer; nothing is copied.
    /// </summary>
    internal static unsafe std.ua** AutoAnyCastDetectorList(boost.foreach_detail_.auto_any_base* holder)
    {
        return (std.ua**)holder;
    }
    internal static unsafe std.ua* ForeachToPtr(std.ua* t)
    {
        return t;
    }
    /// <summary>
    /// Begin and end iterators are written into caller storage through dvo and duu.
    /// </summary>
    internal static unsafe std.ul* ForeachBegin(std.ul* iterator, std.ua* collection)
    {
        DetectorVectorBeginInto(iterator, collection);
        return iterator;
    }
    internal static unsafe std.ul* ForeachEnd(std.ul* iterator, std.ua* collection)
    {
        DetectorVectorEndInto(iterator, collection);
        return iterator;
    }
    internal static unsafe std.ul* AutoAnyCastIterator(boost.foreach_detail_.auto_any_base* holder)
    {
        return (std.ul*)holder;
    }
    /// <summary>
    /// This tag helper and the similar ones below return a default tag value and read neither
    /// argument.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag DetectorPtrCategory(BeltaTro.IProxyDetector*** first, BeltaTro.IProxyDetector*** second)
    {
        return default;
    }
    /// <summary>
    /// The allocator and both tags are unused; ecq fills _Count slots with *_Val.
    /// </summary>
    internal static unsafe void DetectorUninitFill(BeltaTro.IProxyDetector** _First, uint _Count, BeltaTro.IProxyDetector** _Val, std.ud* allocator, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        ecq(_First, _Count, _Val);
    }
    /// <summary>
    /// Pointer elements need no per-item teardown here, and the body is empty.
    /// </summary>
    internal static unsafe void DetectorDestroyRange(BeltaTro.IProxyDetector** _First, BeltaTro.IProxyDetector** _Last, std.ud* _Al, std._Scalar_ptr_iterator_tag pointerTag)
    {
    }
    /// <summary>
    /// Unwraps the iterator to the raw slot pointer it holds.
    /// </summary>
    internal static unsafe BeltaTro.IProxyDetector** DetectorCheckedBase(BeltaTro.IProxyDetector*** _It)
    {
        return DetectorCheckedBaseUnchanged(_It, default(std._Unchanged_checked_iterator_base_type_tag));
    }
    /// <summary>
    /// Copies *_Val into every 4-byte slot of [_First, _Last), and does nothing when the range is
    /// empty. Example: a 12-byte range gets 3 copies.
    /// </summary>
    internal static unsafe void DetectorFill(BeltaTro.IProxyDetector** _First, BeltaTro.IProxyDetector** _Last, BeltaTro.IProxyDetector** _Val)
    {
        while (_First != _Last)
        {
            *_First = *_Val;
            _First = (BeltaTro.IProxyDetector**)((byte*)_First + 4);
        }
    }
    internal static unsafe std.random_access_iterator_tag* DetectorIteratorCategory(std.random_access_iterator_tag* tag, BeltaTro.IProxyDetector*** first, BeltaTro.IProxyDetector*** second)
    {
        return tag;
    }
    internal static unsafe std._Undefined_move_tag DetectorMoveCategory(BeltaTro.IProxyDetector*** iterator)
    {
        return default;
    }
    internal static unsafe std._Nonscalar_ptr_iterator_tag ResolverEntryPtrCategory(boost.asio.ip.tz** first, boost.asio.ip.tz** second)
    {
        return default;
    }
    internal static unsafe boost.asio.ip.tz* ResolverEntryCheckedBase(boost.asio.ip.tz** _It)
    {
        return ResolverEntryCheckedBaseUnchanged(_It, default(std._Unchanged_checked_iterator_base_type_tag));
    }
    /// <summary>
    /// Assigns *_Val over each existing 184-byte entry in the range. Because these are assignments,
    /// the entries must already be constructed.
    /// </summary>
    internal static unsafe void ResolverEntryFill(boost.asio.ip.tz* _First, boost.asio.ip.tz* _Last, boost.asio.ip.tz* _Val)
    {
        while (_First != _Last)
        {
            ResolverEntryAssign(_First, _Val);
            _First = (boost.asio.ip.tz*)((byte*)_First + 184);
        }
    }
    internal static unsafe std.random_access_iterator_tag* ResolverEntryIteratorCategory(std.random_access_iterator_tag* tag, boost.asio.ip.tz** first, boost.asio.ip.tz** second)
    {
        return tag;
    }
    internal static unsafe std._Undefined_move_tag ResolverEntryMoveCategory(boost.asio.ip.tz** iterator)
    {
        return default;
    }
    /// <summary>
    /// Runs each entry's destructor through the allocator's destroy, stepping 184 bytes at a time.
    /// The storage is not freed.
    /// </summary>
    internal static unsafe void ResolverEntryDestroyRange(boost.asio.ip.tz* _First, boost.asio.ip.tz* _Last, std.uu* _Al, std._Nonscalar_ptr_iterator_tag pointerTag)
    {
        while (_First != _Last)
        {
            ResolverEntryAllocatorDestroy(_Al, _First);
            _First = (boost.asio.ip.tz*)((byte*)_First + 184);
        }
    }
    /// <summary>
    /// Swaps the two vector pointers unless both arguments are the same location.
    /// </summary>
    internal static unsafe void SwapVectorPointers(std.uq** _Left, std.uq** _Right)
    {
        if (_Left != _Right)
        {
            std.uq* v = *_Left;
            *_Left = *_Right;
            *_Right = v;
        }
    }
    /// <summary>
    /// The service id is set up by chm and released by ddv.
    /// </summary>
    internal static unsafe boost.asio.detail.vr* ServiceIdCtor(boost.asio.detail.vr* serviceId)
    {
        chm((boost.asio.io_service.id*)serviceId);
        return serviceId;
    }
    internal static unsafe void ServiceIdDtor(boost.asio.detail.vr* serviceId)
    {
        ddv((boost.asio.io_service.id*)serviceId);
    }
    /// <summary>
    /// Copies an entry field by field: the endpoint part through cte, then the members at +128 and
    /// +156 through evf.
    /// </summary>
    internal static unsafe boost.asio.ip.tz* ResolverEntryAssign(boost.asio.ip.tz* target, boost.asio.ip.tz* source)
    {
        cte((boost.asio.ip.jq*)target, (boost.asio.ip.jq*)source);
        evf((std.bc*)((byte*)target + 128), (std.bc*)((byte*)source + 128));
        evf((std.bc*)((byte*)target + 156), (std.bc*)((byte*)source + 156));
        return target;
    }
    /// <summary>
    /// Constructs an entry in place at _Ptr from _Val through ecy; the allocator is unused.
    /// </summary>
    internal static unsafe void ResolverEntryConstruct(std.uu* allocator, boost.asio.ip.tz* _Ptr, boost.asio.ip.tz* _Val)
    {
        ecy(_Ptr, _Val);
    }
    internal static unsafe void ResolverEntryAllocatorDestroy(std.uu* allocator, boost.asio.ip.tz* _Ptr)
    {
        ResolverEntryDestroy(_Ptr);
    }
    internal static unsafe std.ua* ForeachPassThrough(std.ua* v, int probe)
    {
        return v;
    }
    /// <summary>
    /// A single-slot holder: the constructor stores the list pointer and Get reads it back.
    /// </summary>
    internal static unsafe boost.detail.vt* SimpleVariantCtor(boost.detail.vt* variant, std.ua* v)
    {
        *(std.ua**)variant = v;
        return variant;
    }
    internal static unsafe std.ua* SimpleVariantGet(boost.detail.vt* variant)
    {
        return *(std.ua**)variant;
    }
    internal static unsafe std.ul* DetectorVectorBeginInto(std.ul* iterator, std.ua* c)
    {
        dvo(c, iterator);
        return iterator;
    }
    internal static unsafe std.ul* DetectorVectorEndInto(std.ul* iterator, std.ua* c)
    {
        duu(c, iterator);
        return iterator;
    }
    /// <summary>
    /// The tags are unused; eds performs the move of detector pointers into raw storage.
    /// </summary>
    internal static unsafe BeltaTro.IProxyDetector** DetectorUmoveRange(BeltaTro.IProxyDetector** _First, BeltaTro.IProxyDetector** _Last, BeltaTro.IProxyDetector** _Dest, std.ud* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag checkedTag)
    {
        return eds(_First, _Last, _Dest, _Al);
    }
    internal static unsafe BeltaTro.IProxyDetector** DetectorCheckedBaseUnchanged(BeltaTro.IProxyDetector*** _It, std._Unchanged_checked_iterator_base_type_tag baseTag)
    {
        return *_It;
    }
    /// <summary>
    /// Copies the range so that it ends at _Dest and returns the start of the copied block.
    /// memmove_s allows the source and destination to overlap. Example: 3 pointers (12 bytes) with
    /// _Dest at D are written to D − 12 through D, and D − 12 is returned.
    /// </summary>
    internal static unsafe BeltaTro.IProxyDetector** DetectorCopyBackward(BeltaTro.IProxyDetector** _First, BeltaTro.IProxyDetector** _Last, BeltaTro.IProxyDetector** _Dest, std.random_access_iterator_tag categoryTag, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        int _Count = (int)((byte*)_Last - (byte*)_First >> 2);
        BeltaTro.IProxyDetector** result = (BeltaTro.IProxyDetector**)((byte*)_Dest - _Count * 4);
        // With zero elements nothing is copied, but the result is still _Dest.
        if (_Count > 0)
        {
            memmove_s(result, (uint)(_Count * 4), _First, (uint)(_Count * 4));
        }
        return result;
    }
    /// <summary>
    /// Both conversions ignore their source and return the target untouched.
    /// </summary>
    internal static unsafe boost.detail.sp_any_pointer* SpAnyPointerFromShared(boost.detail.sp_any_pointer* anyPointer, boost.tt* pointer)
    {
        return anyPointer;
    }
    internal static unsafe boost.detail.sp_any_pointer* SpAnyPointerFromRaw(boost.detail.sp_any_pointer* anyPointer, std.uq* pointer)
    {
        return anyPointer;
    }
    internal static unsafe boost.asio.ip.tz* ResolverEntryUmoveRange(boost.asio.ip.tz* _First, boost.asio.ip.tz* _Last, boost.asio.ip.tz* _Dest, std.uu* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag checkedTag)
    {
        return edu(_First, _Last, _Dest, _Al);
    }
    internal static unsafe boost.asio.ip.tz* ResolverEntryCheckedBaseUnchanged(boost.asio.ip.tz** _It, std._Unchanged_checked_iterator_base_type_tag baseTag)
    {
        return *_It;
    }
    /// <summary>
    /// Flag 0 destroys the entry without freeing its memory, which suits elements living inside a
    /// vector's block.
    /// </summary>
    internal static unsafe void ResolverEntryDestroy(boost.asio.ip.tz* _Ptr)
    {
        ResolverEntryScalarDeletingDtor(_Ptr, 0U);
    }
    /// <summary>
    /// dwr destroys the entry, and bit 1 of flags decides whether it is also freed.
    /// </summary>
    internal static unsafe void* ResolverEntryScalarDeletingDtor(boost.asio.ip.tz* entry, uint flags)
    {
        dwr(entry);
        if ((flags & 1U) != 0U)
        {
            delete((void*)entry);
        }
        return entry;
    }
    /// <summary>
    /// When the shared count drops to zero, the resolver-entry vector whose pointer is stored at
    /// +12 of the counted block is deleted.
    /// </summary>
    internal static unsafe void SpCountedDispose(boost.detail.vu* counted)
    {
        DeleteResolverEntryVector(*(std.uq**)((byte*)counted + 12));
    }
    /// <summary>
    /// Always returns null, whatever type is requested.
    /// </summary>
    internal static unsafe void* SpCountedGetDeleter(boost.detail.vu* counted, type_info* type)
    {
        return null;
    }
    internal static unsafe void ResolverServiceDtor(boost.asio.detail.vv* service)
    {
        ciz((boost.asio.io_service.service*)service);
    }
    internal static unsafe void ResolverServiceImplDtor(boost.asio.detail.up* service)
    {
        dsc((boost.asio.detail.resolver_service_base*)service);
    }
    internal static unsafe void SpCountedDtor(boost.detail.vu* counted)
    {
        cjr((boost.detail.sp_counted_base*)counted);
    }
    /// <summary>
    /// The implementation object is built in place by dsb, with the given io_service, and returned.
    /// </summary>
    internal static unsafe boost.asio.detail.up* ResolverServiceImplCtor(boost.asio.detail.up* service, boost.asio.io_service* io_service)
    {
        dsb((boost.asio.detail.resolver_service_base*)service, io_service);
        return service;
    }
    internal static unsafe std.random_access_iterator_tag* DetectorIteratorCategoryOf(std.random_access_iterator_tag* tag, BeltaTro.IProxyDetector*** iterator)
    {
        return tag;
    }
    /// <summary>
    /// A null vector is ignored; otherwise it is destroyed with edx and then freed.
    /// </summary>
    internal static unsafe void DeleteResolverEntryVector(std.uq* x)
    {
        if (x != null)
        {
            ResolverEntryVectorScalarDeletingDtor(x, 1U);
        }
    }
    /// <summary>
    /// Walks backwards, one 184-byte entry at a time, assigning each source entry to the slot
    /// before _Dest. This keeps an overlapping range correct when the destination lies after the
    /// source. Example: 2 entries with _Dest at D fill D − 368 through D and return D − 368.
    /// </summary>
    internal static unsafe boost.asio.ip.tz* ResolverEntryCopyBackward(boost.asio.ip.tz* _First, boost.asio.ip.tz* _Last, boost.asio.ip.tz* _Dest, std.forward_iterator_tag categoryTag, std._Nonscalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        while (_First != _Last)
        {
            _Last = (boost.asio.ip.tz*)((byte*)_Last - 184);
            _Dest = (boost.asio.ip.tz*)((byte*)_Dest - 184);
            ResolverEntryAssign(_Dest, _Last);
        }
        return _Dest;
    }
    internal static unsafe void* ResolverEntryVectorScalarDeletingDtor(std.uq* vector, uint flags)
    {
        edx(vector);
        if ((flags & 1U) != 0U)
        {
            delete((void*)vector);
        }
        return vector;
    }
    /// <summary>
    /// Releases everything the vector owns. When first is nonzero, the live entries [first, last)
    /// are destroyed and the block is freed. The count passed to the free is the capacity, (end −
    /// first) / 184. Zeroing afterwards means a second call finds first == 0 and does nothing.
    /// </summary>
    internal static unsafe void ResolverEntryVectorTidy(std.uq* vector)
    {
        if (*(int*)((byte*)vector + 12) != 0)
        {
            ResolverEntryVectorDestroy(vector, *(boost.asio.ip.tz**)((byte*)vector + 12), *(boost.asio.ip.tz**)((byte*)vector + 16));
            ResolverEntryDeallocate((std.uu*)((byte*)vector + 8), *(boost.asio.ip.tz**)((byte*)vector + 12), (uint)((*(int*)((byte*)vector + 20) - *(int*)((byte*)vector + 12)) / 184));
        }
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
    }
    /// <summary>
    /// Writes *_Val into _Count consecutive 4-byte slots; a count of zero writes nothing.
    /// </summary>
    internal static unsafe void DetectorFillN(BeltaTro.IProxyDetector** _First, uint _Count, BeltaTro.IProxyDetector** _Val, std._Range_checked_iterator_tag checkedTag)
    {
        while (0U < _Count)
        {
            *_First = *_Val;
            _Count--;
            _First = (BeltaTro.IProxyDetector**)((byte*)_First + 4);
        }
    }
    /// <summary>
    /// Forward counterpart of DetectorCopyBackward. It returns one past the last slot written.
    /// Example: 3 pointers copied to D return D + 12.
    /// </summary>
    internal static unsafe BeltaTro.IProxyDetector** DetectorCopyRange(BeltaTro.IProxyDetector** _First, BeltaTro.IProxyDetector** _Last, BeltaTro.IProxyDetector** _Dest, std.ud* allocator, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        uint _Count = (uint)(int)((byte*)_Last - (byte*)_First >> 2);
        BeltaTro.IProxyDetector** result = (BeltaTro.IProxyDetector**)((byte*)_Dest + (int)(_Count * 4U));
        if (_Count > 0U)
        {
            memmove_s(_Dest, _Count * 4U, _First, _Count * 4U);
        }
        return result;
    }
    /// <summary>
    /// The head step writes nothing; only the last step sends the value to the stream, through exh
    /// or fag.
    /// </summary>
    internal static unsafe void FormatPutHeadUShort(std.bm* os, ushort* x)
    {
    }
    internal static unsafe void FormatPutLastUShort(std.bm* os, ushort* x)
    {
        exh(os, *x);
    }
    internal static unsafe void FormatPutHeadUInt(std.bm* os, uint* x)
    {
    }
    internal static unsafe void FormatPutLastUInt(std.bm* os, uint* x)
    {
        fag(os, *x);
    }
    internal static void EmptyStep()
    {
    }
    internal static unsafe void AltStringBufDtor(boost.detail.wm* buffer)
    {
        evo((std.bo*)buffer);
    }
    /// <summary>
    /// Points the buffer at the string's data: begin at +60 from exp, and end at +64 equal to begin
    /// plus evi. Always returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AltStringBufAssign(boost.detail.wm* buffer, std.bc* str)
    {
        *(int*)((byte*)buffer + 60) = (int)exp(str);
        *(int*)((byte*)buffer + 64) = *(int*)((byte*)buffer + 60) + (int)evi(str);
        return true;
    }
    /// <summary>
    /// The tag is ignored; the stream precision is always set to 6 through DefaultPrecision.
    /// </summary>
    internal static unsafe void SetStreamPrecision(std.ios_base* stream, int* precisionTag)
    {
        evd(stream, DefaultPrecision(null));
    }
    internal static unsafe int DefaultPrecision(int* precisionTag)
    {
        return 6;
    }
    internal static void EmptyStepSecond()
    {
    }
    /// <summary>
    /// Returns the address of the module config stored 48 bytes into the storage, not a copy of it.
    /// </summary>
    internal static unsafe BeltaTro.ModuleConfig* ProxyConfigModuleConfig(BeltaTro.ProxyConfigStorage* storage)
    {
        return (BeltaTro.ModuleConfig*)((byte*)storage + 48);
    }
    /// <summary>
    /// The body is empty, so messages logged through this logger are discarded.
    /// </summary>
    internal static unsafe void LoggerLog(BeltaTro.ProxyClientLoggerSetter.Logger* logger, BeltaTro.LogLevels.LogLevel level, sbyte* message)
    {
    }
    internal static unsafe void LoggerDtor(BeltaTro.ProxyClientLoggerSetter.Logger* logger)
    {
        eeq((BeltaTro.IModuleLogger*)logger);
    }
    /// <summary>
    /// The setter is cast directly to its logger, so the logger sits at offset 0 of the setter.
    /// </summary>
    internal static unsafe void LoggerSetterDtor(BeltaTro.ProxyClientLoggerSetter* setter)
    {
        LoggerDtor((BeltaTro.ProxyClientLoggerSetter.Logger*)setter);
    }
    /// <summary>
    /// Only the shared count at +4 is released through cjz; the raw pointer at offset 0 is not
    /// touched.
    /// </summary>
    internal static unsafe void SharedLoggerPtrDtor(boost.xa* pointer)
    {
        cjz((boost.detail.shared_count*)((byte*)pointer + 4));
    }
    internal static unsafe void SharedSocketPtrDtor(boost.xb* pointer)
    {
        cjz((boost.detail.shared_count*)((byte*)pointer + 4));
    }
    /// <summary>
    /// The raw pointer is copied first, then cjy transfers the count at +4. The same two steps are
    /// used by the socket and generic shared-pointer assignments below.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe boost.xa* SharedLoggerPtrAssign(boost.xa* target, boost.xa* source)
    {
        *(int*)target = *(int*)source;
        cjy((boost.detail.shared_count*)((byte*)target + 4), (boost.detail.shared_count*)((byte*)source + 4));
        return target;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe boost.xb* SharedSocketPtrAssign(boost.xb* target, boost.xb* source)
    {
        *(int*)target = *(int*)source;
        cjy((boost.detail.shared_count*)((byte*)target + 4), (boost.detail.shared_count*)((byte*)source + 4));
        return target;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe boost.tu* SharedPtrAssign(boost.tu* target, boost.tu* source)
    {
        *(int*)target = *(int*)source;
        cjy((boost.detail.shared_count*)((byte*)target + 4), (boost.detail.shared_count*)((byte*)source + 4));
        return target;
    }
    /// <summary>
    /// Elements are 8 bytes wide, so size is (last − first) &gt;&gt; 3. Example: 24 bytes gives 3.
    /// </summary>
    internal static unsafe uint ModuleOptionVectorSize(std.xc* vector)
    {
        return (uint)(*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12) >> 3);
    }
    /// <summary>
    /// These identity helpers return their argument unchanged.
    /// </summary>
    internal static unsafe boost.xe* IdentityFirst(boost.xe* value)
    {
        return value;
    }
    internal static unsafe boost.xf* IdentitySecond(boost.xf* value)
    {
        return value;
    }
    internal static unsafe boost.xg* IdentityThird(boost.xg* value)
    {
        return value;
    }
    internal static unsafe boost.xh* IdentityFourth(boost.xh* value)
    {
        return value;
    }
    internal static unsafe boost.xi* IdentityFifth(boost.xi* value)
    {
        return value;
    }
    internal static unsafe boost.xj* IdentitySixth(boost.xj* value)
    {
        return value;
    }
    internal static unsafe boost.xk* IdentitySeventh(boost.xk* value)
    {
        return value;
    }
    internal static unsafe uint ModuleOptionListSize(std.xl* list)
    {
        return (uint)(*(int*)((byte*)list + 16) - *(int*)((byte*)list + 12) >> 3);
    }
    /// <summary>
    /// Rejects any _Pos not below the size, then returns first + _Pos × 8. Example: _Pos 2 returns
    /// first + 16.
    /// </summary>
    internal static unsafe BeltaTro.ModuleOption* ModuleOptionAt(std.xl* list, uint _Pos)
    {
        if (_Pos >= ModuleOptionListSize(list))
        {
            _invalid_parameter_noinfo();
        }
        return (BeltaTro.ModuleOption*)(*(int*)((byte*)list + 12) + (int)(_Pos * 8U));
    }
    /// <summary>
    /// Storage records are 56 bytes, so 112 bytes of used space gives 2 records.
    /// </summary>
    internal static unsafe uint OptionStorageSize(std.xm* list)
    {
        return (uint)((*(int*)((byte*)list + 16) - *(int*)((byte*)list + 12)) / 56);
    }
    /// <summary>
    /// Bounds-checked like ModuleOptionAt, but stepping 56 bytes. Example: _Pos 1 returns first +
    /// 56.
    /// </summary>
    internal static unsafe BeltaTro.ProxyConfigStorage.ModuleOptionStorage* OptionStorageAt(std.xm* list, uint _Pos)
    {
        if (_Pos >= OptionStorageSize(list))
        {
            _invalid_parameter_noinfo();
        }
        return (BeltaTro.ProxyConfigStorage.ModuleOptionStorage*)(*(int*)((byte*)list + 12) + (int)(_Pos * 56U));
    }
    /// <summary>
    /// Returns the raw pointer at offset 0 without touching the count.
    /// </summary>
    internal static unsafe BeltaTro.IModuleLogger* SharedLoggerGet(boost.xa* pointer)
    {
        return *(BeltaTro.IModuleLogger**)pointer;
    }
    internal static unsafe BeltaTro.IStreamSocket* SharedSocketGet(boost.xb* pointer)
    {
        return *(BeltaTro.IStreamSocket**)pointer;
    }
    /// <summary>
    /// Each map destructor forwards to its own teardown function: eit, ejd, ejj or ejs.
    /// </summary>
    internal static unsafe void MapDtorFirst(std.xq* map)
    {
        eit((std.ye*)map);
    }
    internal static unsafe void MapDtorSecond(std.xu* map)
    {
        ejd((std.yg*)map);
    }
    internal static unsafe void MapDtorThird(std.xy* map)
    {
        ejj((std.yi*)map);
    }
    internal static unsafe void MapDtorFourth(std.yc* map)
    {
        ejs((std.yk*)map);
    }
    /// <summary>
    /// A null first pointer means no storage and gives 0. Otherwise the capacity is (end − first)
    /// &gt;&gt; 3, in 8-byte elements.
    /// </summary>
    internal static unsafe uint ModuleOptionVectorCapacity(std.xc* vector)
    {
        return (uint)(*(int*)((byte*)vector + 12) != 0 ? *(int*)((byte*)vector + 20) - *(int*)((byte*)vector + 12) >> 3 : 0);
    }
    /// <summary>
    /// Builds an end iterator from the last pointer (+16) and the owning vector through ele.
    /// </summary>
    internal static unsafe std.yd* ModuleOptionVectorEnd(std.xc* vector, std.yd* iterator)
    {
        ele(iterator, *(int*)((byte*)vector + 16), (std._Container_base_aux*)vector);
        return iterator;
    }
}
