/*
 * Supports a native data model laid out for 32-bit addresses. Its methods forward Boost archive
 * metadata, copy, fill and destroy runs of bytes and fixed-size records, and set up or reassign
 * vector buffers. The vector helpers share one layout: an allocator at offset 8, then the first,
 * last and end addresses as 32-bit values at offsets 12, 16 and 20. Element strides are
 * hard-coded: 28 bytes for std.ek, 100 for boost.io.detail.ii, 184 for ConnectionInfo and 288 for
 * ConnectionInfoEx. Record copies (cjw, cjx) rely on the vector assignment ckc for their nested
 * vectors.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// This method and the eight after it cast the archive to the type the target helper expects
	/// and always pass 0 as the version, so the caller's version argument is dropped.
	/// </summary>
	internal unsafe static void ceh(boost.archive.el* archive, boost.archive.class_id_optional_type* t, int unusedVersion)
	{
		cgb((boost.archive.em*)archive, t, 0);
	}

	internal unsafe static void cei(boost.archive.el* archive, boost.archive.class_name_type* t, int unusedVersion)
	{
		cgb((boost.archive.em*)archive, t, 0);
	}

	internal unsafe static void cej(boost.archive.el* archive, boost.archive.tracking_type* t, int unusedVersion)
	{
		chs((boost.archive.em*)archive, t, 0);
	}

	internal unsafe static void cek(boost.archive.er* archive, boost.archive.version_type* t, int unusedVersion)
	{
		cgc((boost.archive.es*)archive, t, 0);
	}

	internal unsafe static void cel(boost.archive.er* archive, boost.archive.object_id_type* t, int unusedVersion)
	{
		cht((boost.archive.es*)archive, t, 0);
	}

	internal unsafe static void cem(boost.archive.er* archive, boost.archive.class_id_type* t, int unusedVersion)
	{
		cgc((boost.archive.es*)archive, t, 0);
	}

	internal unsafe static void cen(boost.archive.er* archive, boost.archive.class_id_optional_type* t, int unusedVersion)
	{
		cgc((boost.archive.es*)archive, t, 0);
	}

	internal unsafe static void ceo(boost.archive.er* archive, boost.archive.tracking_type* t, int unusedVersion)
	{
		chu((boost.archive.es*)archive, t, 0);
	}

	internal unsafe static void cep(boost.archive.er* archive, boost.archive.class_name_type* t, int unusedVersion)
	{
		cgc((boost.archive.es*)archive, t, 0);
	}

	/// <summary>
	/// Tag methods like this one carry no data; only the returned tag's type matters, because it
	/// picks which overload of a copy, fill or destroy helper runs.
	/// </summary>
	internal unsafe static std._Scalar_ptr_iterator_tag cer(sbyte** first, sbyte** last)
	{
		std._Scalar_ptr_iterator_tag tag = default(std._Scalar_ptr_iterator_tag);
		return tag;
	}

	internal unsafe static void bxj(sbyte* _First, sbyte* _Last, std.bh* _Al, std._Scalar_ptr_iterator_tag pointerCategory)
	{
	}

	/// <summary>
	/// Builds an unchanged-base tag so that the two-argument overload of cet is chosen; that
	/// overload just returns the stored pointer.
	/// </summary>
	internal unsafe static sbyte* cet(sbyte** _It)
	{
		sbyte* result;
		std._Unchanged_checked_iterator_base_type_tag baseTag = default(std._Unchanged_checked_iterator_base_type_tag);
		result = cet(_It, baseTag);
		return result;
	}

	internal unsafe static std.random_access_iterator_tag* ceu(std.random_access_iterator_tag* tag, sbyte** first, sbyte** last)
	{
		std.random_access_iterator_tag* result = tag;
		return result;
	}

	/// <summary>
	/// Copies a byte range forward into _Dest and returns the address one past the last byte
	/// written. Example: 5 bytes at first give a result of _Dest + 5.
	/// </summary>
	internal unsafe static sbyte* cev(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.random_access_iterator_tag iteratorCategory, std._Scalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeCheck)
	{
		int _Count = (int)((nint)_Last - (nint)_First);
		sbyte* result = (sbyte*)((nint)_Dest + _Count);
		// memmove_s is skipped for empty or reversed ranges, but the returned end address is still
		// computed from _Count.
		if (_Count > 0)
		{
			memmove_s((void*)_Dest, (uint)_Count, (void*)_First, (uint)_Count);
		}
		return result;
	}

	/// <summary>
	/// Writes the single byte *_Val into every position of [_First, _Last); an empty range writes
	/// nothing.
	/// </summary>
	internal unsafe static void cey(sbyte* _First, sbyte* _Last, sbyte* _Val)
	{
		while ((nint)_First != (nint)_Last)
		{
			*_First = *_Val;
			_First = (sbyte*)((nint)_First + 1);
		}
	}

	internal unsafe static std._Undefined_move_tag cez(sbyte** iterator)
	{
		std._Undefined_move_tag tag = default(std._Undefined_move_tag);
		return tag;
	}

	internal unsafe static void cfb(sbyte* _First, uint _Count, sbyte* _Val, std.bh* allocator, std._Scalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeCheck)
	{
		cic(_First, _Count, _Val);
	}

	/// <summary>
	/// Passes self + 8 as the allocator, which matches the vector layout where the allocator sits
	/// just before the first/last/end addresses.
	/// </summary>
	internal unsafe static std.ek* cfc(std.gy* self, std.dr _First, std.dr _Last, std.ek* _Ptr)
	{
		std.ek* result = cid(_First, _Last, _Ptr, (std.ht*)((nint)self + 8L));
		return result;
	}

	internal unsafe static std.ek* cfe(std.gy* self, std.ek* _First, std.ek* _Last, std.ek* _Ptr)
	{
		std.ek* result = cii(_First, _Last, _Ptr, (std.ht*)((nint)self + 8L));
		return result;
	}

	internal unsafe static BeltaTro.Native.ConnectionInfo* cfj(std.gz* self, BeltaTro.Native.ConnectionInfo* _First, BeltaTro.Native.ConnectionInfo* _Last, BeltaTro.Native.ConnectionInfo* _Ptr)
	{
		BeltaTro.Native.ConnectionInfo* result = ciq(_First, _Last, _Ptr, (std.hz*)((nint)self + 8L));
		return result;
	}

	internal unsafe static BeltaTro.Native.ConnectionInfoEx* cfo(std.ha* self, BeltaTro.Native.ConnectionInfoEx* _First, BeltaTro.Native.ConnectionInfoEx* _Last, BeltaTro.Native.ConnectionInfoEx* _Ptr)
	{
		BeltaTro.Native.ConnectionInfoEx* result = ciy(_First, _Last, _Ptr, (std.ic*)((nint)self + 8L));
		return result;
	}

	internal unsafe static std.gt* cfu(std.gt* self, std.ht* allocator)
	{
		return self;
	}

	internal unsafe static void cga(uint* _First, uint* _Last, std.im* _Al, std._Scalar_ptr_iterator_tag pointerCategory)
	{
	}

	internal unsafe static void cgb(boost.archive.em* archive, boost.archive.class_id_optional_type* t, int version)
	{
	}

	internal unsafe static void cgc(boost.archive.es* archive, boost.archive.class_id_optional_type* t, int version)
	{
	}

	/// <summary>
	/// Clears the optional at self through cgh and returns self, so the object starts out with its
	/// leading byte set to zero.
	/// </summary>
	internal unsafe static boost.hg* cgd(boost.hg* self)
	{
		cgh((boost.optional_detail.hp*)self);
		return self;
	}

	internal unsafe static boost.optional_detail.hp* cgh(boost.optional_detail.hp* self)
	{
		*(sbyte*)self = 0;
		return self;
	}

	internal unsafe static std.iz* cgj(std.iz* self)
	{
		return self;
	}

	[SpecialName()]
	internal unsafe static std.iz* cgj(std.iz* self, std.iz* other)
	{
		return self;
	}

	/// <summary>
	/// Resets first, last and end to zero, then reserves room for _Capacity elements of 100 bytes.
	/// A zero capacity returns false and leaves all three at zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cgl(std.hi* self, uint _Capacity)
	{
		*(int*)((nint)self + 12L) = 0;
		*(int*)((nint)self + 16L) = 0;
		*(int*)((nint)self + 20L) = 0;
		int result;
		if (_Capacity == 0u)
		{
			result = 0;
		}
		else
		{
			// A request above the cgr limit calls cgs and leaves the addresses at zero. Otherwise
			// last starts equal to first and end is first + _Capacity * 100; for example, capacity
			// 3 puts end 300 bytes past first.
			if (cgr(self) < _Capacity)
			{
				cgs();
			}
			else
			{
				*(int*)((nint)self + 12L) = (int)cgu((std.ij*)((nint)self + 8L), _Capacity);
				*(int*)((nint)self + 16L) = *(int*)((nint)self + 12L);
				*(int*)((nint)self + 20L) = *(int*)((nint)self + 12L) + (int)_Capacity * 100;
			}
			// Returns true for every non-zero capacity, whichever branch ran.
			result = 1;
		}
		return (byte)result != 0;
	}

	internal unsafe static std.ij* cgn(std.ij* self)
	{
		return self;
	}

	[SpecialName()]
	internal unsafe static std.ij* cgn(std.ij* self, std.ij* other)
	{
		return self;
	}

	/// <summary>
	/// Same as cgl but for 4-byte uint elements: end is first + _Capacity * 4, and the limit comes
	/// from cgv.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool cgo(std.hr* self, uint _Capacity)
	{
		*(int*)((nint)self + 12L) = 0;
		*(int*)((nint)self + 16L) = 0;
		*(int*)((nint)self + 20L) = 0;
		int result;
		if (_Capacity == 0u)
		{
			result = 0;
		}
		else
		{
			if (cgv(self) < _Capacity)
			{
				cgw();
			}
			else
			{
				*(int*)((nint)self + 12L) = (int)cgy((std.im*)((nint)self + 8L), _Capacity);
				*(int*)((nint)self + 16L) = *(int*)((nint)self + 12L);
				*(int*)((nint)self + 20L) = *(int*)((nint)self + 12L) + (int)_Capacity * 4;
			}
			result = 1;
		}
		return (byte)result != 0;
	}

	internal unsafe static std.im* cgq(std.im* self)
	{
		return self;
	}

	[SpecialName()]
	internal unsafe static std.im* cgq(std.im* self, std.im* other)
	{
		return self;
	}

	/// <summary>
	/// Reads the maximum element count from the allocator at self + 8.
	/// </summary>
	internal unsafe static uint cgr(std.hi* self)
	{
		uint result = cgz((std.ij*)((nint)self + 8L));
		return result;
	}

	internal unsafe static boost.io.detail.ii* cgu(std.ij* self, uint _Count)
	{
		// The self argument is not used; the block size depends only on _Count.
		boost.io.detail.ii* result = cjq(_Count, 0);
		return result;
	}

	internal unsafe static uint cgv(std.hr* self)
	{
		uint result = cha((std.im*)((nint)self + 8L));
		return result;
	}

	internal unsafe static uint* cgy(std.im* self, uint _Count)
	{
		uint* result = bxg(_Count, 0);
		return result;
	}

	/// <summary>
	/// Largest count of 100-byte elements whose byte size fits in a uint: uint.MaxValue / 100 =
	/// 42949672. The fallback to 1 never runs, because that quotient is positive.
	/// </summary>
	internal unsafe static uint cgz(std.ij* self)
	{
		uint maxCount = uint.MaxValue / 100u;
		uint result;
		if (0u < maxCount)
		{
			result = maxCount;
		}
		else
		{
			result = 1u;
		}
		return result;
	}

	/// <summary>
	/// Largest count of 4-byte elements: uint.MaxValue / 4 = 1073741823. As in cgz, the fallback to
	/// 1 never runs.
	/// </summary>
	internal unsafe static uint cha(std.im* self)
	{
		uint maxCount = uint.MaxValue / 4u;
		uint result;
		if (0u < maxCount)
		{
			result = maxCount;
		}
		else
		{
			result = 1u;
		}
		return result;
	}

	internal unsafe static void chb(boost.archive.es* archive, byte* t, int version)
	{
		cms((boost.archive.detail.et*)archive, t, version);
	}

	internal unsafe static void chc(boost.archive.el* archive, byte* t, int unusedVersion)
	{
		cmt((boost.archive.em*)archive, t, 0);
	}

	/// <summary>
	/// Writes the range into the binary output archive reached through btk, then returns that
	/// archive so calls can be chained.
	/// </summary>
	internal unsafe static boost.archive.binary_oarchive* che(boost.archive.detail.gp* self, BeltaTro.Native.Range* t)
	{
		cmv((boost.archive.el*)btk(self), t, 0);
		boost.archive.binary_oarchive* result = btk(self);
		return result;
	}

	internal unsafe static boost.archive.binary_oarchive* chg(boost.archive.detail.gp* self, uint* t)
	{
		cmx((boost.archive.el*)btk(self), t, 0);
		boost.archive.binary_oarchive* result = btk(self);
		return result;
	}

	internal unsafe static void chn(boost.archive.em* archive, boost.archive.version_type* t, int version)
	{
		cnm((boost.archive.detail.en*)archive, t, version);
	}

	internal unsafe static void cho(boost.archive.em* archive, boost.archive.object_id_type* t, int version)
	{
		cnn((boost.archive.detail.en*)archive, t, version);
	}

	internal unsafe static void chp(boost.archive.em* archive, boost.archive.object_reference_type* t, int version)
	{
		cno((boost.archive.detail.en*)archive, t, version);
	}

	internal unsafe static void chq(boost.archive.em* archive, boost.archive.class_id_type* t, int version)
	{
		cnp((boost.archive.detail.en*)archive, t, version);
	}

	internal unsafe static void chr(boost.archive.em* archive, boost.archive.class_id_reference_type* t, int version)
	{
		cnq((boost.archive.detail.en*)archive, t, version);
	}

	internal unsafe static void chs(boost.archive.em* archive, boost.archive.tracking_type* t, int version)
	{
		cnr((boost.archive.detail.en*)archive, t, version);
	}

	internal unsafe static void cht(boost.archive.es* archive, boost.archive.object_id_type* t, int version)
	{
		cns((boost.archive.detail.et*)archive, t, version);
	}

	internal unsafe static void chu(boost.archive.es* archive, boost.archive.tracking_type* t, int version)
	{
		cnt((boost.archive.detail.et*)archive, t, version);
	}

	/// <summary>
	/// The different-base tag sends the call to the cnu overload, which reads the raw pointer from
	/// the checked iterator.
	/// </summary>
	internal unsafe static sbyte* chv(std.dk* _It)
	{
		sbyte* result;
		std._Different_checked_iterator_base_type_tag baseTag = default(std._Different_checked_iterator_base_type_tag);
		result = cnu(_It, baseTag);
		return result;
	}

	/// <summary>
	/// Drops both tags and forwards to cew, so the undefined-move category reaches the copy that
	/// cew performs.
	/// </summary>
	internal unsafe static sbyte* chw(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.bh* _Al, std._Undefined_move_tag moveCategory, std._Range_checked_iterator_tag rangeCheck)
	{
		sbyte* result = cew(_First, _Last, _Dest, _Al);
		return result;
	}

	internal unsafe static sbyte* chx(std.dp* _It)
	{
		sbyte* result;
		std._Different_checked_iterator_base_type_tag baseTag = default(std._Different_checked_iterator_base_type_tag);
		result = cnv(_It, baseTag);
		return result;
	}

	internal unsafe static std._Scalar_ptr_iterator_tag chy(std.dp* first, sbyte** last)
	{
		std._Scalar_ptr_iterator_tag tag = default(std._Scalar_ptr_iterator_tag);
		return tag;
	}

	/// <summary>
	/// Same forward byte copy as cev, but with an unsigned count, so a reversed range becomes a
	/// large count that is still not zero.
	/// </summary>
	internal unsafe static sbyte* chz(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.bh* allocator, std._Scalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeCheck)
	{
		uint _Count = (uint)(int)((nint)_Last - (nint)_First);
		sbyte* result = (sbyte*)((nint)_Dest + (int)_Count);
		if (_Count > 0u)
		{
			memmove_s((void*)_Dest, _Count, (void*)_First, _Count);
		}
		return result;
	}

	/// <summary>
	/// Reads the stored address as a 32-bit integer, which matches the 4-byte pointer layout used
	/// throughout.
	/// </summary>
	internal unsafe static sbyte* cet(sbyte** _It, std._Unchanged_checked_iterator_base_type_tag baseTag)
	{
		sbyte* result = (sbyte*)(*(int*)_It);
		return result;
	}

	internal unsafe static sbyte* cia(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.bh* allocator, std._Scalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeCheck)
	{
		uint _Count = (uint)(int)((nint)_Last - (nint)_First);
		sbyte* result = (sbyte*)((nint)_Dest + (int)_Count);
		if (_Count > 0u)
		{
			memmove_s((void*)_Dest, _Count, (void*)_First, _Count);
		}
		return result;
	}

	/// <summary>
	/// Backward-copy form: _Dest marks the end of the destination, the bytes land in [_Dest -
	/// count, _Dest), and the start of that range is returned. Example: 4 bytes with _Dest at
	/// 0x2010 land at 0x200C.
	/// </summary>
	internal unsafe static sbyte* cib(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.random_access_iterator_tag iteratorCategory, std._Scalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeCheck)
	{
		int _Count = (int)((nint)_Last - (nint)_First);
		sbyte* destBegin = (sbyte*)((nint)_Dest - _Count);
		if (_Count > 0)
		{
			// memmove_s allows source and destination to overlap, so a range can be shifted in
			// place.
			memmove_s((void*)destBegin, (uint)_Count, (void*)_First, (uint)_Count);
		}
		sbyte* result = destBegin;
		return result;
	}

	internal unsafe static std.ek* cie(std.ek** _It)
	{
		std.ek* result;
		std._Unchanged_checked_iterator_base_type_tag baseTag = default(std._Unchanged_checked_iterator_base_type_tag);
		result = cie(_It, baseTag);
		return result;
	}

	internal unsafe static std.random_access_iterator_tag* cif(std.random_access_iterator_tag* tag, std.ek** first, std.ek** last)
	{
		std.random_access_iterator_tag* result = tag;
		return result;
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag cig(std.ek** first, std.ek** last)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return tag;
	}

	/// <summary>
	/// Calls dup on each 28-byte element with the same _Val, stepping by the fixed stride until
	/// _First reaches _Last.
	/// </summary>
	internal unsafe static void cij(std.ek* _First, std.ek* _Last, std.ek* _Val)
	{
		while ((nint)_First != (nint)_Last)
		{
			dup(_First, _Val);
			_First = (std.ek*)((nint)_First + 28);
		}
	}

	internal unsafe static std._Swap_move_tag cik(std.ek** iterator)
	{
		std._Swap_move_tag tag = default(std._Swap_move_tag);
		return tag;
	}

	internal unsafe static BeltaTro.Native.ConnectionInfo* cim(BeltaTro.Native.ConnectionInfo** _It)
	{
		BeltaTro.Native.ConnectionInfo* result;
		std._Unchanged_checked_iterator_base_type_tag baseTag = default(std._Unchanged_checked_iterator_base_type_tag);
		result = cim(_It, baseTag);
		return result;
	}

	internal unsafe static std.random_access_iterator_tag* cin(std.random_access_iterator_tag* tag, BeltaTro.Native.ConnectionInfo** first, BeltaTro.Native.ConnectionInfo** last)
	{
		std.random_access_iterator_tag* result = tag;
		return result;
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag cio(BeltaTro.Native.ConnectionInfo** first, BeltaTro.Native.ConnectionInfo** last)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return tag;
	}

	/// <summary>
	/// Destroy loop: hands each 184-byte ConnectionInfo to ckh, which forwards it to cox. _Last
	/// must be reachable from _First in steps of 184, or the loop will not stop.
	/// </summary>
	internal unsafe static void cfi(BeltaTro.Native.ConnectionInfo* _First, BeltaTro.Native.ConnectionInfo* _Last, std.hz* _Al, std._Nonscalar_ptr_iterator_tag pointerCategory)
	{
		while ((nint)_First != (nint)_Last)
		{
			ckh(_Al, _First);
			_First = (BeltaTro.Native.ConnectionInfo*)((nint)_First + 184);
		}
	}

	/// <summary>
	/// Copies *_Val into every ConnectionInfo in the range through cjw, stepping 184 bytes at a
	/// time.
	/// </summary>
	internal unsafe static void cir(BeltaTro.Native.ConnectionInfo* _First, BeltaTro.Native.ConnectionInfo* _Last, BeltaTro.Native.ConnectionInfo* _Val)
	{
		while ((nint)_First != (nint)_Last)
		{
			cjw(_First, _Val);
			_First = (BeltaTro.Native.ConnectionInfo*)((nint)_First + 184);
		}
	}

	internal unsafe static std._Undefined_move_tag cis(BeltaTro.Native.ConnectionInfo** iterator)
	{
		std._Undefined_move_tag tag = default(std._Undefined_move_tag);
		return tag;
	}

	internal unsafe static BeltaTro.Native.ConnectionInfoEx* ciu(BeltaTro.Native.ConnectionInfoEx** _It)
	{
		BeltaTro.Native.ConnectionInfoEx* result;
		std._Unchanged_checked_iterator_base_type_tag baseTag = default(std._Unchanged_checked_iterator_base_type_tag);
		result = ciu(_It, baseTag);
		return result;
	}

	internal unsafe static std.random_access_iterator_tag* civ(std.random_access_iterator_tag* tag, BeltaTro.Native.ConnectionInfoEx** first, BeltaTro.Native.ConnectionInfoEx** last)
	{
		std.random_access_iterator_tag* result = tag;
		return result;
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag ciw(BeltaTro.Native.ConnectionInfoEx** first, BeltaTro.Native.ConnectionInfoEx** last)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return tag;
	}

	/// <summary>
	/// Destroy loop for 288-byte ConnectionInfoEx records, each handed to ckk and from there to
	/// cpa.
	/// </summary>
	internal unsafe static void cfn(BeltaTro.Native.ConnectionInfoEx* _First, BeltaTro.Native.ConnectionInfoEx* _Last, std.ic* _Al, std._Nonscalar_ptr_iterator_tag pointerCategory)
	{
		while ((nint)_First != (nint)_Last)
		{
			ckk(_Al, _First);
			_First = (BeltaTro.Native.ConnectionInfoEx*)((nint)_First + 288);
		}
	}

	/// <summary>
	/// Copies *_Val into every ConnectionInfoEx through cjx, stepping 288 bytes at a time.
	/// </summary>
	internal unsafe static void ciz(BeltaTro.Native.ConnectionInfoEx* _First, BeltaTro.Native.ConnectionInfoEx* _Last, BeltaTro.Native.ConnectionInfoEx* _Val)
	{
		while ((nint)_First != (nint)_Last)
		{
			cjx(_First, _Val);
			_First = (BeltaTro.Native.ConnectionInfoEx*)((nint)_First + 288);
		}
	}

	internal unsafe static std._Undefined_move_tag cja(BeltaTro.Native.ConnectionInfoEx** iterator)
	{
		std._Undefined_move_tag tag = default(std._Undefined_move_tag);
		return tag;
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag cjc(boost.io.detail.ii** first, boost.io.detail.ii** last)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return tag;
	}

	/// <summary>
	/// Destroy loop for 100-byte boost.io.detail.ii elements through cks; the stride matches the
	/// one cgl and ckq use.
	/// </summary>
	internal unsafe static void cfr(boost.io.detail.ii* _First, boost.io.detail.ii* _Last, std.ij* _Al, std._Nonscalar_ptr_iterator_tag pointerCategory)
	{
		while ((nint)_First != (nint)_Last)
		{
			cks(_Al, _First);
			_First = (boost.io.detail.ii*)((nint)_First + 100);
		}
	}

	/// <summary>
	/// Destroy loop for 28-byte std.ek elements through cke.
	/// </summary>
	internal unsafe static void cfs(std.ek* _First, std.ek* _Last, std.ht* _Al, std._Nonscalar_ptr_iterator_tag pointerCategory)
	{
		while ((nint)_First != (nint)_Last)
		{
			cke(_Al, _First);
			_First = (std.ek*)((nint)_First + 28);
		}
	}

	internal unsafe static std._Scalar_ptr_iterator_tag cjg(uint** first, uint** last)
	{
		std._Scalar_ptr_iterator_tag tag = default(std._Scalar_ptr_iterator_tag);
		return tag;
	}

	/// <summary>
	/// Writes the std.al value into the output archive and returns that archive for chaining.
	/// </summary>
	internal unsafe static boost.archive.binary_oarchive* cjh(boost.archive.detail.gp* self, std.al* t)
	{
		cok((boost.archive.el*)btk(self), t, 0);
		boost.archive.binary_oarchive* result = btk(self);
		return result;
	}

	/// <summary>
	/// The input archive is reached at self + 9; the class id is then read through col.
	/// </summary>
	internal unsafe static void cji(boost.archive.detail.et* self, boost.archive.class_id_type* t, int unusedVersion)
	{
		col(btn((boost.archive.detail.gr*)((nint)self + 9L)), t);
	}

	/// <summary>
	/// This method and the loaders after it read one scalar from the input archive found through
	/// btn and return that archive.
	/// </summary>
	internal unsafe static boost.archive.binary_iarchive* cjj(boost.archive.detail.gr* self, short* t)
	{
		com((boost.archive.er*)btn(self), t, 0);
		boost.archive.binary_iarchive* result = btn(self);
		return result;
	}

	internal unsafe static boost.archive.binary_iarchive* cjk(boost.archive.detail.gr* self, int* t)
	{
		con((boost.archive.er*)btn(self), t, 0);
		boost.archive.binary_iarchive* result = btn(self);
		return result;
	}

	internal unsafe static void cjl(boost.archive.detail.et* self, boost.archive.version_type* t, int unusedVersion)
	{
		coo(btn((boost.archive.detail.gr*)((nint)self + 9L)), t);
	}

	internal unsafe static boost.archive.binary_iarchive* cjm(boost.archive.detail.gr* self, ushort* t)
	{
		cop((boost.archive.er*)btn(self), t, 0);
		boost.archive.binary_iarchive* result = btn(self);
		return result;
	}

	internal unsafe static boost.archive.binary_iarchive* cjn(boost.archive.detail.gr* self, uint* t)
	{
		coq((boost.archive.er*)btn(self), t, 0);
		boost.archive.binary_iarchive* result = btn(self);
		return result;
	}

	internal unsafe static std.gt* cjo(std.gt* self, std.iz* allocator)
	{
		return self;
	}

	internal unsafe static std.gt* cjp(std.gt* self, std.ij* allocator)
	{
		return self;
	}

	internal unsafe static std.gt* cjr(std.gt* self, std.im* allocator)
	{
		return self;
	}

	/// <summary>
	/// Runs ckf on the RelayState treated as a std.gz vector, which puts the ConnectionInfo vector
	/// at the start of RelayState.
	/// </summary>
	internal unsafe static BeltaTro.Native.RelayState* cjs(BeltaTro.Native.RelayState* self)
	{
		ckf((std.gz*)self);
		return self;
	}

	/// <summary>
	/// Treats the ConnectionLog as a std.ha, the ConnectionInfoEx vector, and runs cki on it.
	/// </summary>
	internal unsafe static BeltaTro.Native.ConnectionLog* cjt(BeltaTro.Native.ConnectionLog* self)
	{
		cki((std.ha*)self);
		return self;
	}

	[SpecialName()]
	internal unsafe static BeltaTro.Native.ConnectionLog* cjt(BeltaTro.Native.ConnectionLog* self, BeltaTro.Native.ConnectionLog* other)
	{
		cki((std.ha*)self, (std.ha*)other);
		return self;
	}

	/// <summary>
	/// Copies a ConnectionInfo field by field. Plain scalars are copied directly, while the 28-byte
	/// std.ek members use dup and the std.al member uses duk, so that members with their own copy
	/// logic are not bit-copied.
	/// </summary>
	internal unsafe static BeltaTro.Native.ConnectionInfo* cjw(BeltaTro.Native.ConnectionInfo* self, BeltaTro.Native.ConnectionInfo* other)
	{
		*(int*)self = *(int*)other;
		dup((std.ek*)((nint)self + 4L), (std.ek*)((nint)other + 4L));
		duk((std.al*)((nint)self + 32L), (std.al*)((nint)other + 32L));
		*(short*)((nint)self + 60L) = *(short*)((nint)other + 60L);
		dup((std.ek*)((nint)self + 64L), (std.ek*)((nint)other + 64L));
		*(int*)((nint)self + 92L) = *(int*)((nint)other + 92L);
		*(long*)((nint)self + 96L) = *(long*)((nint)other + 96L);
		*(long*)((nint)self + 104L) = *(long*)((nint)other + 104L);
		*(long*)((nint)self + 112L) = *(long*)((nint)other + 112L);
		*(int*)((nint)self + 120L) = *(int*)((nint)other + 120L);
		dup((std.ek*)((nint)self + 124L), (std.ek*)((nint)other + 124L));
		*(sbyte*)((nint)self + 152L) = *(sbyte*)((nint)other + 152L);
		// The nested std.ek vector at offset 156 is reassigned through ckc, so its buffer is
		// reused or reallocated rather than having its address shared.
		ckc((std.gy*)((nint)self + 156L), (std.gy*)((nint)other + 156L));
		return self;
	}

	/// <summary>
	/// Field-by-field copy of a ConnectionInfoEx, following the same pattern as cjw with different
	/// offsets and an extra byte flag at 225.
	/// </summary>
	internal unsafe static BeltaTro.Native.ConnectionInfoEx* cjx(BeltaTro.Native.ConnectionInfoEx* self, BeltaTro.Native.ConnectionInfoEx* other)
	{
		*(int*)self = *(int*)other;
		*(sbyte*)((nint)self + 4L) = *(sbyte*)((nint)other + 4L);
		*(long*)((nint)self + 8L) = *(long*)((nint)other + 8L);
		*(long*)((nint)self + 16L) = *(long*)((nint)other + 16L);
		dup((std.ek*)((nint)self + 24L), (std.ek*)((nint)other + 24L));
		dup((std.ek*)((nint)self + 52L), (std.ek*)((nint)other + 52L));
		dup((std.ek*)((nint)self + 80L), (std.ek*)((nint)other + 80L));
		duk((std.al*)((nint)self + 108L), (std.al*)((nint)other + 108L));
		*(short*)((nint)self + 136L) = *(short*)((nint)other + 136L);
		dup((std.ek*)((nint)self + 140L), (std.ek*)((nint)other + 140L));
		*(int*)((nint)self + 168L) = *(int*)((nint)other + 168L);
		*(long*)((nint)self + 176L) = *(long*)((nint)other + 176L);
		*(long*)((nint)self + 184L) = *(long*)((nint)other + 184L);
		*(int*)((nint)self + 192L) = *(int*)((nint)other + 192L);
		dup((std.ek*)((nint)self + 196L), (std.ek*)((nint)other + 196L));
		*(sbyte*)((nint)self + 224L) = *(sbyte*)((nint)other + 224L);
		*(sbyte*)((nint)self + 225L) = *(sbyte*)((nint)other + 225L);
		// The nested vector at offset 228 is reassigned through ckc, as in cjw.
		ckc((std.gy*)((nint)self + 228L), (std.gy*)((nint)other + 228L));
		*(int*)((nint)self + 252L) = *(int*)((nint)other + 252L);
		dup((std.ek*)((nint)self + 256L), (std.ek*)((nint)other + 256L));
		return self;
	}

	/// <summary>
	/// Runs byu on the optional member at offset 24.
	/// </summary>
	internal unsafe static void cjy(boost.io.detail.jc* self)
	{
		byu((boost.hg*)((nint)self + 24L));
	}

	/// <summary>
	/// Copies the six scalar fields, then assigns the optional at offset 24 through its own
	/// assignment overload.
	/// </summary>
	[SpecialName()]
	internal unsafe static boost.io.detail.jc* cka(boost.io.detail.jc* self, boost.io.detail.jc* other)
	{
		*(int*)self = *(int*)other;
		*(int*)((nint)self + 4L) = *(int*)((nint)other + 4L);
		*(sbyte*)((nint)self + 8L) = *(sbyte*)((nint)other + 8L);
		*(int*)((nint)self + 12L) = *(int*)((nint)other + 12L);
		*(int*)((nint)self + 16L) = *(int*)((nint)other + 16L);
		*(int*)((nint)self + 20L) = *(int*)((nint)other + 20L);
		cgd((boost.hg*)((nint)self + 24L), (boost.hg*)((nint)other + 24L));
		return self;
	}

	/// <summary>
	/// Stores the transport address in the first 4 bytes of self as a 32-bit value.
	/// </summary>
	internal unsafe static std.gf* ckb(std.gf* self, MacroRpc.ITransport* _Ptr)
	{
		*(int*)self = (int)_Ptr;
		return self;
	}

	/// <summary>
	/// Assigns the std.ek vector _Right into self. There are four cases: the source is empty, the
	/// source fits within self's current count, it fits within capacity (cbg), or a new buffer is
	/// needed.
	/// </summary>
	internal unsafe static std.gy* ckc(std.gy* self, std.gy* _Right)
	{
		// Self-assignment is skipped entirely; otherwise the copy would read elements while
		// overwriting them.
		if ((nint)self != (nint)_Right)
		{
			uint count = byk(_Right);
			std.ek* middle;
			if (count == 0u)
			{
				cku(self);
			}
			else if (count <= byk(self))
			{
				// Source count fits within the existing elements: the elements are copied over,
				// the surplus from copyEnd to the old last goes to cbj, and last becomes first +
				// count * 28.
				std.ek* copyEnd = cfd((std.ek*)(*(int*)((nint)_Right + 12L)), (std.ek*)(*(int*)((nint)_Right + 16L)), (std.ek*)(*(int*)((nint)self + 12L)));
				cbj(self, copyEnd, (std.ek*)(*(int*)((nint)self + 16L)));
				*(int*)((nint)self + 16L) = *(int*)((nint)self + 12L) + (int)count * 28;
			}
			else if (count <= cbg(self))
			{
				// Count fits within capacity: the first byk(self) source elements are copied over
				// the existing ones, and the rest go through cos into the space after the old
				// last. Example: 2 held, 5 incoming: middle is 56 bytes in, 2 are copied, 3 are
				// built by cos.
				middle = (std.ek*)(*(int*)((nint)_Right + 12L) + (int)(byk(self) * 28u));
				cfd((std.ek*)(*(int*)((nint)_Right + 12L)), middle, (std.ek*)(*(int*)((nint)self + 12L)));
				*(int*)((nint)self + 16L) = (int)cos(self, middle, (std.ek*)(*(int*)((nint)_Right + 16L)), (std.ek*)(*(int*)((nint)self + 16L)));
			}
			else
			{
				// Count exceeds capacity: any old buffer is passed to cbj and then to cbn with its
				// capacity in elements, computed as (end - first) / 28.
				if (*(int*)((nint)self + 12L) != 0)
				{
					cbj(self, (std.ek*)(*(int*)((nint)self + 12L)), (std.ek*)(*(int*)((nint)self + 16L)));
					cbn((std.ht*)((nint)self + 8L), (std.ek*)(*(int*)((nint)self + 12L)), (uint)((*(int*)((nint)self + 20L) - *(int*)((nint)self + 12L)) / 28));
				}
				// cos copies the source into the new buffer only when cag reports success.
				if (cag(self, byk(_Right)))
				{
					*(int*)((nint)self + 16L) = (int)cos(self, (std.ek*)(*(int*)((nint)_Right + 12L)), (std.ek*)(*(int*)((nint)_Right + 16L)), (std.ek*)(*(int*)((nint)self + 12L)));
				}
			}
		}
		return self;
	}

	/// <summary>
	/// Allocator forwarders: ckd and cke hand std.ek elements to cot and cou, and the pairs below
	/// do the same for the two connection record types.
	/// </summary>
	internal unsafe static void ckd(std.ht* allocator, std.ek* _Ptr, std.ek* _Val)
	{
		cot(_Ptr, _Val);
	}

	internal unsafe static void cke(std.ht* allocator, std.ek* _Ptr)
	{
		cou(_Ptr);
	}

	internal unsafe static void ckg(std.hz* allocator, BeltaTro.Native.ConnectionInfo* _Ptr, BeltaTro.Native.ConnectionInfo* _Val)
	{
		cow(_Ptr, _Val);
	}

	internal unsafe static void ckh(std.hz* allocator, BeltaTro.Native.ConnectionInfo* _Ptr)
	{
		cox(_Ptr);
	}

	internal unsafe static void ckj(std.ic* allocator, BeltaTro.Native.ConnectionInfoEx* _Ptr, BeltaTro.Native.ConnectionInfoEx* _Val)
	{
		coz(_Ptr, _Val);
	}

	internal unsafe static void ckk(std.ic* allocator, BeltaTro.Native.ConnectionInfoEx* _Ptr)
	{
		cpa(_Ptr);
	}

	/// <summary>
	/// Assignment form of cgd: forwards to the two-argument cgh and returns self for chaining.
	/// </summary>
	[SpecialName()]
	internal unsafe static boost.hg* cgd(boost.hg* self, boost.hg* rhs)
	{
		cgh((boost.optional_detail.hp*)self, (boost.optional_detail.hp*)rhs);
		return self;
	}

	internal unsafe static uint ckl(std.hh* self)
	{
		// Returns the 32-bit value at offset 8 as an unsigned count.
		uint result = (uint)(*(int*)((nint)self + 8L));
		return result;
	}

	/// <summary>
	/// Iterator difference. Unless the first word is -4, both iterators must pass bmm and bml, or
	/// _invalid_parameter_noinfo is called. The result is the raw difference of the positions at
	/// offset 4, not divided by any element size.
	/// </summary>
	internal unsafe static int cko(std.dm* self, std.dm* _Right)
	{
		if (*(int*)self != -4 && (!bmm((std._Iterator_base_secure*)self) || !bml((std._Iterator_base_secure*)self, (std._Iterator_base_secure*)_Right)))
		{
			_invalid_parameter_noinfo();
		}
		int result = *(int*)((nint)self + 4L) - *(int*)((nint)_Right + 4L);
		return result;
	}

	/// <summary>
	/// Element count of the 100-byte vector: (last - first) / 100. Example: 300 bytes in use give
	/// 3.
	/// </summary>
	internal unsafe static uint ckq(std.hi* self)
	{
		uint result = (uint)((*(int*)((nint)self + 16L) - *(int*)((nint)self + 12L)) / 100);
		return result;
	}

	/// <summary>
	/// Bounds-checked indexing: when _Pos is not below ckq the invalid-parameter handler is called;
	/// the address is first + _Pos * 100, so index 2 gives first + 200.
	/// </summary>
	internal unsafe static boost.io.detail.ii* ckr(std.hi* self, uint _Pos)
	{
		if (_Pos >= ckq(self))
		{
			_invalid_parameter_noinfo();
		}
		boost.io.detail.ii* result = (boost.io.detail.ii*)(*(int*)((nint)self + 12L) + (int)(_Pos * 100u));
		return result;
	}

	/// <summary>
	/// Same check and address computation as ckr.
	/// </summary>
	internal unsafe static boost.io.detail.ii* dyd(std.hi* self, uint _Pos)
	{
		if (_Pos >= ckq(self))
		{
			_invalid_parameter_noinfo();
		}
		boost.io.detail.ii* result = (boost.io.detail.ii*)(*(int*)((nint)self + 12L) + (int)(_Pos * 100u));
		return result;
	}

	internal unsafe static void cks(std.ij* allocator, boost.io.detail.ii* _Ptr)
	{
		cpb(_Ptr);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ckt(std.jd* self)
	{
		// True when the word that clh points to shares at least one set bit with the mask that cli
		// returns.
		int result = ((*(int*)clh(self) & (int)cli(self)) != 0) ? 1 : 0;
		return (byte)result != 0;
	}

	/// <summary>
	/// Builds a checked iterator at the vector's first element (offset 12) and registers self as
	/// its container through ccw.
	/// </summary>
	internal unsafe static std.ds* cam(std.gz* self, std.ds* iterator)
	{
		ccw(iterator, *(int*)((nint)self + 12L), (std._Container_base_aux*)self);
		std.ds* result = iterator;
		return result;
	}

	/// <summary>
	/// Same as cam but positioned at last (offset 16), the one-past-the-end iterator.
	/// </summary>
	internal unsafe static std.ds* can(std.gz* self, std.ds* iterator)
	{
		ccw(iterator, *(int*)((nint)self + 16L), (std._Container_base_aux*)self);
		std.ds* result = iterator;
		return result;
	}
}
