/*
 * Thin helpers that work on native object layouts through raw pointers at fixed byte offsets. They
 * cover COM variant copies, handle and registry-key ownership moves, small-buffer ANSI and wide
 * strings, error codes and categories, owning pointers, pointer vectors, tree-list iterators and
 * property comparisons. Many helpers take the object as self and return it, or write into
 * caller-supplied result storage and return that, so calls can chain. Moves read the source into
 * locals, zero the source, then write the destination, while release helpers return the stored
 * pointer after zeroing the field. The one static field assigned here is initialized, set by
 * MarkInitialized.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Zeroes the 16-bit type field of self before VariantCopy, so VariantCopy sees an empty
	/// destination instead of leftover bytes. On any negative HRESULT the type field is set to 10
	/// and the HRESULT is stored at offset 8 before AtlThrow, so self still holds a defined value
	/// carrying the failure code. On success self is returned for chaining.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.CComVariant* CopyVariant(ATL.CComVariant* self, ATL.CComVariant* varSrc)
	{
		*(short*)self = 0;
		int hr = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
		if (hr < 0)
		{
			*(short*)self = 10;
			*(int*)((nint)self + 8) = hr;
			AtlThrow(hr);
		}
		return self;
	}

	/// <summary>
	/// Unlike the checked copy below, returns VariantCopy's HRESULT to the caller and raises
	/// nothing. Self is not zeroed first, so whatever it already holds is passed to VariantCopy as
	/// is.
	/// </summary>
	internal unsafe static int InternalCopyVariant(ATL.CComVariant* self, tagVARIANT* pSrc)
	{
		return VariantCopy((tagVARIANT*)self, pSrc);
	}

	/// <summary>
	/// Handles failure the same way as CopyVariant: a negative HRESULT leaves 10 in the type field
	/// and the code at offset 8, then AtlThrow. It differs by skipping the initial zeroing and by
	/// returning nothing.
	/// </summary>
	internal unsafe static void InternalCopyVariantChecked(ATL.CComVariant* self, tagVARIANT* pSrc)
	{
		int hr = VariantCopy((tagVARIANT*)self, pSrc);
		if (hr < 0)
		{
			*(short*)self = 10;
			*(int*)((nint)self + 8) = hr;
			AtlThrow(hr);
		}
	}

	/// <summary>
	/// Reads other's handle into a local, zeroes other, then stores the handle in self, so the
	/// source ends empty. When self and other are the same object, the handle ends where it began.
	/// Any handle self held before is overwritten and is not closed here.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.CHandle* MoveHandle(ATL.CHandle* self, ATL.CHandle* other)
	{
		void* ptr = (void*)(*(int*)other);
		*(int*)other = 0;
		*(int*)self = (int)ptr;
		return self;
	}

	/// <summary>
	/// Stores the raw handle in the first 32-bit field, overwriting the previous value without
	/// releasing it.
	/// </summary>
	internal unsafe static void AttachHandle(ATL.CHandle* self, void* handle)
	{
		*(int*)self = (int)handle;
	}

	/// <summary>
	/// Returns the stored handle and zeroes the field, so the CHandle no longer refers to it and
	/// the caller holds the only copy.
	/// </summary>
	internal unsafe static void* DetachHandle(ATL.CHandle* self)
	{
		void* ptr = (void*)(*(int*)self);
		*(int*)self = 0;
		return ptr;
	}

	internal unsafe static ATL.CAtlReleaseManagedClassFactories* InitReleaseManagedClassFactories(ATL.CAtlReleaseManagedClassFactories* self)
	{
		return self;
	}

	/// <summary>
	/// Registers DestroyReleaseFactories with _atexit_m so that it runs at module exit rather than
	/// immediately.
	/// </summary>
	internal unsafe static void RegisterModuleExit()
	{
		_atexit_m(&DestroyReleaseFactories);
	}

	/// <summary>
	/// The key object spans three 32-bit fields: the key handle at 0, an int at 4 and a
	/// transaction-manager pointer at 8. All three are read into locals before the source is
	/// zeroed, so the source ends empty and a move onto itself keeps the values.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.CRegKey* MoveRegKey(ATL.CRegKey* self, ATL.CRegKey* key)
	{
		int flags = *(int*)((nint)key + 4);
		ATL.CAtlTransactionManager* tm = (ATL.CAtlTransactionManager*)(*(int*)((nint)key + 8));
		HKEY__* hKey = (HKEY__*)(*(int*)key);
		*(int*)key = 0;
		*(int*)((nint)key + 4) = 0;
		*(int*)((nint)key + 8) = 0;
		*(int*)self = (int)hKey;
		*(int*)((nint)self + 4) = flags;
		*(int*)((nint)self + 8) = (int)tm;
		return self;
	}

	/// <summary>
	/// Returns the key handle and zeroes all three fields, including the int at 4 and the
	/// transaction pointer at 8, so nothing of the old key stays in the object.
	/// </summary>
	internal unsafe static HKEY__* DetachRegKey(ATL.CRegKey* self)
	{
		HKEY__* result = (HKEY__*)(*(int*)self);
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return result;
	}

	/// <summary>
	/// Clears offsets 4 and 8 along with setting the handle, so a newly attached key never carries
	/// the previous key's int or transaction pointer.
	/// </summary>
	internal unsafe static void AttachRegKey(ATL.CRegKey* self, HKEY__* hKey)
	{
		*(int*)self = (int)hKey;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
	}

	/// <summary>
	/// A null pointer and a structure whose first int is not 44 get the same negative code, and
	/// nothing is written in either case. Only a match zeroes the int at offset 28 and returns
	/// whatever initializing the critical section at offset 4 returns.
	/// </summary>
	internal unsafe static int InitWinModule(ATL._ATL_WIN_MODULE70* pWinModule)
	{
		int result;
		if (pWinModule == null)
		{
			result = -2147024809;
		}
		else
		{
			if (*(int*)pWinModule != 44)
			{
				return -2147024809;
			}
			*(int*)((nint)pWinModule + 28) = 0;
			result = InitCriticalSection((ATL.CComCriticalSection*)((nint)pWinModule + 4));
		}
		return result;
	}

	/// <summary>
	/// Passes the string stored at offset 0 to SysFreeString. The field is not cleared afterward,
	/// so the same entry must not be freed twice.
	/// </summary>
	internal unsafe static void FreeDispIdName(ATL.CComTypeInfoHolder.stringdispid* self)
	{
		SysFreeString(*(int*)self);
	}

	internal unsafe static CTalretecStringW* CopyString(CTalretecStringW* self, CTalretecStringW* src)
	{
		ConstructStringCopy(self, src);
		return self;
	}

	/// <summary>
	/// Forwards to _hypot, which gives the square root of the sum of squares, so 3 and 4 give 5.
	/// </summary>
	internal static double hypot(double _X, double _Y)
	{
		return _hypot(_X, _Y);
	}

	[SpecialName]
	internal unsafe static std.exception_ptr* CopyExceptionPtr(std.exception_ptr* self, std.exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy(self, _Rhs);
		return self;
	}

	/// <summary>
	/// The count is in 16-bit units, so the byte count is _Count &lt;&lt; 1: 5 characters move 10
	/// bytes. Memmove permits overlapping ranges. A zero count skips memmove and returns _First1,
	/// the same destination memmove would return.
	/// </summary>
	internal unsafe static ushort* MoveWideChars(ushort* _First1, ushort* _First2, uint _Count)
	{
		ushort* result;
		if (_Count == 0)
		{
			result = _First1;
		}
		else
		{
			result = (ushort*)memmove(_First1, _First2, _Count << 1);
		}
		return result;
	}

	internal unsafe static void AssignWideChar(ushort* _Left, ushort* _Right)
	{
		*_Left = *_Right;
	}

	/// <summary>
	/// Counts bytes before the first zero. An empty string returns 0 at once, and otherwise the
	/// scan starts one past _First because that byte is already known to be non-zero. For "abc" the
	/// pointer stops at offset 3, giving 3. _First is read without a null check.
	/// </summary>
	internal unsafe static uint AnsiLength(sbyte* _First)
	{
		uint result;
		if (*_First == 0)
		{
			result = 0u;
		}
		else
		{
			sbyte* ptr = _First;
			do
			{
				ptr++;
			}
			while (*ptr != 0);
			result = (uint)(ptr - _First);
		}
		return result;
	}

	/// <summary>
	/// Here the count is already a byte count. A zero count returns _First1 without calling
	/// memmove.
	/// </summary>
	internal unsafe static sbyte* MoveAnsiChars(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		sbyte* result;
		if (_Count == 0)
		{
			result = _First1;
		}
		else
		{
			result = (sbyte*)memmove(_First1, _First2, _Count);
		}
		return result;
	}

	internal unsafe static void AssignAnsiChar(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	/// <summary>
	/// Copies the parent's first field into the iterator. A null parent leaves the iterator
	/// unchanged.
	/// </summary>
	internal unsafe static void AdoptContainer(std._Iterator_base12* self, std._Container_base12* _Parent)
	{
		if (_Parent != null)
		{
			*(int*)self = *(int*)_Parent;
		}
	}

	[SpecialName]
	internal unsafe static std.kl* AssignKl(std.kl* self, std.kl* other)
	{
		return self;
	}

	/// <summary>
	/// The pointer cast keeps the address, so the exception part must start at self. The next six
	/// destroy helpers rely on the same layout.
	/// </summary>
	internal unsafe static void DestroyLogicError(std.logic_error* self)
	{
		DestroyException((std.exception*)self);
	}

	internal unsafe static void DestroyInvalidArgument(std.invalid_argument* self)
	{
		DestroyException((std.exception*)self);
	}

	internal unsafe static void DestroyRuntimeError(std.runtime_error* self)
	{
		DestroyException((std.exception*)self);
	}

	/// <summary>
	/// Compares addresses, so two categories are equal only when they are the same object.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CategoryEquals(std.error_category* self, std.error_category* _Right)
	{
		return self == _Right;
	}

	/// <summary>
	/// The error code is an int value at offset 0 with a category pointer at offset 4, which this
	/// getter and the next read directly.
	/// </summary>
	internal unsafe static int ErrorCodeValue(std.error_code* self)
	{
		return *(int*)self;
	}

	internal unsafe static std.error_category* ErrorCodeCategory(std.error_code* self)
	{
		return (std.error_category*)(*(int*)((nint)self + 4));
	}

	/// <summary>
	/// Uses the same layout as the error code: the value at 0 and the category pointer at 4.
	/// </summary>
	internal unsafe static std.error_condition* ConstructErrorCondition(std.error_condition* self, int _Val, std.error_category* _Cat)
	{
		*(int*)self = _Val;
		*(int*)((nint)self + 4) = (int)_Cat;
		return self;
	}

	internal unsafe static int ErrorConditionValue(std.error_condition* self)
	{
		return *(int*)self;
	}

	internal unsafe static std.error_category* ErrorConditionCategory(std.error_condition* self)
	{
		return (std.error_category*)(*(int*)((nint)self + 4));
	}

	/// <summary>
	/// Both the category pointer and the value must match, so (5, catA) against (5, catB) is false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ErrorConditionEquals(std.error_condition* self, std.error_condition* _Right)
	{
		return *(int*)((nint)self + 4) == *(int*)((nint)_Right + 4) && *(int*)self == *(int*)_Right;
	}

	/// <summary>
	/// Builds the condition from this category and the given value in caller storage, then returns
	/// result rather than self.
	/// </summary>
	internal unsafe static std.error_condition* DefaultErrorCondition(std.error_category* self, std.error_condition* result, int _Errval)
	{
		*(int*)result = _Errval;
		*(int*)((nint)result + 4) = (int)self;
		return result;
	}

	/// <summary>
	/// True only when the code's category pointer is self and its value equals _Errval. No mapping
	/// between categories takes place.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CategoryEquivalent(std.error_category* self, std.error_code* _Code, int _Errval)
	{
		return (nint)self == *(int*)((nint)_Code + 4) && *(int*)_Code == _Errval;
	}

	internal unsafe static void DestroySystemErrorBase(std._System_error* self)
	{
		DestroyException((std.exception*)self);
	}

	internal unsafe static void DestroySystemError(std.system_error* self)
	{
		DestroyException((std.exception*)self);
	}

	internal unsafe static void DestroyIosFailure(std.ios_base.failure* self)
	{
		DestroyException((std.exception*)self);
	}

	[SpecialName]
	internal unsafe static Talretec.Type.Uncopyable* AssignUncopyable(Talretec.Type.Uncopyable* self, Talretec.Type.Uncopyable* other)
	{
		return self;
	}

	internal unsafe static std._Ignore* InitIgnore(std._Ignore* self)
	{
		return self;
	}

	[SpecialName]
	internal unsafe static std.kt* AssignKt(std.kt* self, std.kt* other)
	{
		return self;
	}

	/// <summary>
	/// Delegates everything to AssignMatrix3 through a cast, so the matrix must begin at offset 0
	/// and no other part of Transform2D is copied.
	/// </summary>
	[SpecialName]
	internal unsafe static Talretec.Util.Transform2D* AssignTransform2D(Talretec.Util.Transform2D* self, Talretec.Util.Transform2D* other)
	{
		AssignMatrix3((Talretec.Util.Matrix3*)self, (Talretec.Util.Matrix3*)other);
		return self;
	}

	internal unsafe static void MarkInitialized()
	{
		// CreateReleaseFactories runs before initialized is set, so if CreateReleaseFactories throws,
		// initialized stays false.
		CreateReleaseFactories();
		initialized = true;
	}

	/// <summary>
	/// The span is a single 64-bit value, copied in one step.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.CFileTimeSpan* AssignFileTimeSpan(ATL.CFileTimeSpan* self, ATL.CFileTimeSpan* span)
	{
		*(long*)self = *(long*)span;
		return self;
	}

	/// <summary>
	/// Only the first 32-bit field is copied.
	/// </summary>
	[SpecialName]
	internal unsafe static TalretecUnicodeIterator* AssignUnicodeIterator(TalretecUnicodeIterator* self, TalretecUnicodeIterator* other)
	{
		*(int*)self = *(int*)other;
		return self;
	}

	/// <summary>
	/// The character buffer starts at the object's own address, so the object pointer is returned
	/// reinterpreted as characters.
	/// </summary>
	internal unsafe static ushort* PathBuffer(CTalretecPath* self)
	{
		return (ushort*)self;
	}

	/// <summary>
	/// This method and the next three each copy two 4-byte fields at offsets 0 and 4: floats for
	/// SizeF and PointF, ints for Size and Point.
	/// </summary>
	[SpecialName]
	internal unsafe static Gdiplus.SizeF* AssignSizeF(Gdiplus.SizeF* self, Gdiplus.SizeF* size)
	{
		*(float*)self = *(float*)size;
		*(float*)((nint)self + 4) = *(float*)((nint)size + 4);
		return self;
	}

	[SpecialName]
	internal unsafe static Gdiplus.Size* AssignSize(Gdiplus.Size* self, Gdiplus.Size* size)
	{
		*(int*)self = *(int*)size;
		*(int*)((nint)self + 4) = *(int*)((nint)size + 4);
		return self;
	}

	[SpecialName]
	internal unsafe static Gdiplus.PointF* AssignPointF(Gdiplus.PointF* self, Gdiplus.PointF* point)
	{
		*(float*)self = *(float*)point;
		*(float*)((nint)self + 4) = *(float*)((nint)point + 4);
		return self;
	}

	[SpecialName]
	internal unsafe static Gdiplus.Point* AssignPoint(Gdiplus.Point* self, Gdiplus.Point* point)
	{
		*(int*)self = *(int*)point;
		*(int*)((nint)self + 4) = *(int*)((nint)point + 4);
		return self;
	}

	/// <summary>
	/// Zeroes the native handle, then GdipCloneStringFormat writes the clone's handle into offset 0
	/// through the cast. The returned Status goes to offset 4.
	/// </summary>
	[SpecialName]
	internal unsafe static Gdiplus.StringFormat* CopyStringFormat(Gdiplus.StringFormat* self, Gdiplus.StringFormat* source)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = (int)GdipCloneStringFormat(*(int*)source, (Gdiplus.GpStringFormat**)self);
		return self;
	}

	/// <summary>
	/// Stores the pointer without releasing any path that was there before.
	/// </summary>
	internal unsafe static void SetNativePath(Gdiplus.GraphicsPath* self, Gdiplus.GpPath* nativePath)
	{
		*(int*)self = (int)nativePath;
	}

	/// <summary>
	/// Records only non-Ok statuses at offset 4, so an earlier failure stays recorded after later
	/// successful calls. The incoming status is returned either way.
	/// </summary>
	internal unsafe static Gdiplus.Status SetPathStatus(Gdiplus.GraphicsPath* self, Gdiplus.Status status)
	{
		Gdiplus.Status result;
		if (status != Gdiplus.Status.Ok)
		{
			*(int*)((nint)self + 4) = (int)status;
			result = status;
		}
		else
		{
			result = Gdiplus.Status.Ok;
		}
		return result;
	}

	[SpecialName]
	internal unsafe static p2t.Point* CopyPoint(p2t.Point* self, p2t.Point* other)
	{
		*(double*)self = *(double*)other;
		*(double*)((nint)self + 8) = *(double*)((nint)other + 8);
		// The two doubles are copied directly and the vector at offset 16 is copied by CopyEdgeVector.
		CopyEdgeVector((std.edge_vector*)((nint)self + 16), (std.edge_vector*)((nint)other + 16));
		return self;
	}

	internal unsafe static void DestroyJajunPara(TalretecOfficeUtil.JajunPara* self)
	{
	}

	internal unsafe static TalretecOfficeUtil.Orthography.ForeignWordInfo* CopyForeignWordInfo(TalretecOfficeUtil.Orthography.ForeignWordInfo* self, TalretecOfficeUtil.Orthography.ForeignWordInfo* other)
	{
		// Four string fields, at offsets 0, 4, 8 and 12, are each copied through ConstructStringCopy.
		ConstructStringCopy((CTalretecStringW*)self, (CTalretecStringW*)other);
		ConstructStringCopy((CTalretecStringW*)((nint)self + 4), (CTalretecStringW*)((nint)other + 4));
		ConstructStringCopy((CTalretecStringW*)((nint)self + 8), (CTalretecStringW*)((nint)other + 8));
		ConstructStringCopy((CTalretecStringW*)((nint)self + 12), (CTalretecStringW*)((nint)other + 12));
		return self;
	}

	/// <summary>
	/// Zeroes the buffer pointer, the count at offset 4 and the field at offset 8. WideArrayCount
	/// and WideArrayAt read the count at offset 4.
	/// </summary>
	internal unsafe static ATL.WideArray* InitWideArray(ATL.WideArray* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal unsafe static int WideArrayCount(ATL.WideArray* self)
	{
		return *(int*)((nint)self + 4);
	}

	internal unsafe static void ClearWideArray(ATL.WideArray* self)
	{
		// Frees the buffer only when it is non-zero. The count and offset 8 are reset regardless,
		// so clearing an already empty array does nothing else.
		uint buffer = *(uint*)self;
		if (buffer != 0)
		{
			free(buffer);
			*(int*)self = 0;
		}
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
	}

	/// <summary>
	/// Elements are 2 bytes wide, so index 3 maps to buffer + 6. A negative index or one at or past
	/// the count calls RaiseException with a fixed code, and null is returned only if that call
	/// returns.
	/// </summary>
	internal unsafe static ushort* WideArrayAt(ATL.WideArray* self, int nIndex)
	{
		if (nIndex >= 0)
		{
			if (nIndex < *(int*)((nint)self + 4))
			{
				return (ushort*)(nIndex * 2 + *(int*)self);
			}
		}
		RaiseException(3221225612u, 1u, 0u, 0);
		return null;
	}

	/// <summary>
	/// Size (offset 16) and capacity (offset 20) are zeroed before TidyAnsiString, so the tidy step
	/// sees an empty string rather than leftover bytes. AssignAnsiString then copies _Right from
	/// position 0 with uint.MaxValue as the count, the standard way of asking for the rest of the
	/// string.
	/// </summary>
	[SpecialName]
	internal unsafe static std.ansi_string* CopyAnsiString(std.ansi_string* self, std.ansi_string* _Right)
	{
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
		TidyAnsiString(self, false, 0u);
		AssignAnsiString(self, _Right, 0u, uint.MaxValue);
		return self;
	}

	/// <summary>
	/// Prepares the string the same way as CopyAnsiString, then measures _Ptr with the same scan as
	/// AnsiLength. _Ptr must not be null.
	/// </summary>
	internal unsafe static std.ansi_string* ConstructAnsiString(std.ansi_string* self, sbyte* _Ptr)
	{
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
		TidyAnsiString(self, false, 0u);
		sbyte* ptr;
		uint count;
		if (*_Ptr == 0)
		{
			count = 0u;
		}
		else
		{
			ptr = _Ptr;
			do
			{
				ptr++;
			}
			while (*ptr != 0);
			count = (uint)(ptr - _Ptr);
		}
		AssignAnsiString(self, _Ptr, count);
		return self;
	}

	/// <summary>
	/// Calls TidyAnsiString with true, whereas the constructors above call it with false on a
	/// freshly zeroed string.
	/// </summary>
	internal unsafe static void DestroyAnsiString(std.ansi_string* self)
	{
		TidyAnsiString(self, true, 0u);
	}

	/// <summary>
	/// Measures up to the terminator, so "hi" gives a count of 2. The terminator is not included in
	/// the count.
	/// </summary>
	internal unsafe static std.ansi_string* AssignAnsiString(std.ansi_string* self, sbyte* _Ptr)
	{
		sbyte* ptr;
		uint count;
		if (*_Ptr == 0)
		{
			count = 0u;
		}
		else
		{
			ptr = _Ptr;
			do
			{
				ptr++;
			}
			while (*ptr != 0);
			count = (uint)(ptr - _Ptr);
		}
		// Returns AssignAnsiString's result unchanged.
		return AssignAnsiString(self, _Ptr, count);
	}

	/// <summary>
	/// Follows the same steps as CopyAnsiString: zero size and capacity, tidy with false, then
	/// assign all of _Right from position 0.
	/// </summary>
	[SpecialName]
	internal unsafe static std.wide_string* CopyWideString(std.wide_string* self, std.wide_string* _Right)
	{
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
		TidyWideString(self, false, 0u);
		AssignWideString(self, _Right, 0u, uint.MaxValue);
		return self;
	}

	internal unsafe static void DestroyWideString(std.wide_string* self)
	{
		TidyWideString(self, true, 0u);
	}

	/// <summary>
	/// Destroys the string and then frees its storage. A null pointer is skipped, and the field is
	/// not cleared afterward.
	/// </summary>
	internal unsafe static void DeleteOwnedString(Talretec.Memory.OwnedString* self)
	{
		CTalretecStringW* ptr = (CTalretecStringW*)(*(int*)self);
		if (ptr != null)
		{
			DestroyString(ptr);
			delete(ptr);
		}
	}

	internal unsafe static void DestroyPropertyBagHandle(Talretec.Memory.PropertyBagHandle* self)
	{
		ReleasePropertyBagHandle(self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PropertyEquals(Talretec.Property.PropertyItem* self, Talretec.Property.Property* other)
	{
		// PropertyIdEquals is checked first, and if it fails the values are never compared. Otherwise
		// PropertyValueEquals and then the property bags at offset 8 must both match.
		if (!PropertyIdEquals((Talretec.Property.Property*)self, other))
		{
			return false;
		}
		return PropertyValueEquals((Talretec.Property.Property*)self, other) && PropertyBagItemsEqual((Talretec.Property.PropertyBag*)((nint)self + 8), (Talretec.Property.PropertyBag*)((nint)other + 8));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PropertyLess(Talretec.Property.PropertyItem* self, Talretec.Property.Property* other)
	{
		// ComparePropertyIds settles the order when it returns 1 or -1. Any other result falls through to
		// comparing the values.
		int order = ComparePropertyIds((Talretec.Property.Property*)self, other);
		if (order == 1)
		{
			return true;
		}
		if (order == -1)
		{
			return false;
		}
		return ValueLess(self, (Talretec.Property.PropertyItem*)other);
	}

	internal unsafe static void MergeProperty(Talretec.Property.PropertyItem* self, Talretec.Property.Property* other, [MarshalAs(UnmanagedType.U1)] bool forcedDefault)
	{
		// Merges only when PropertyIdEquals holds, and otherwise does nothing.
		if (PropertyIdEquals((Talretec.Property.Property*)self, other))
		{
			MergePropertyItem(self, (Talretec.Property.PropertyItem*)other, forcedDefault);
		}
	}

	/// <summary>
	/// The bag lives inside the item at offset 8, the same offset PropertyEquals and ValueEquals
	/// compare.
	/// </summary>
	internal unsafe static Talretec.Property.PropertyBag* PropertyBagOf(Talretec.Property.PropertyItem* self)
	{
		return (Talretec.Property.PropertyBag*)((nint)self + 8);
	}

	internal unsafe static void DestroyLw(Talretec.Memory.lw* self)
	{
		ReleaseLw(self);
	}

	/// <summary>
	/// Moves the pointer out of _Right and zeroes it. Self's previous pointer is overwritten and
	/// not deleted, and MoveColorEffectPtr and MoveMlPtr follow the same pattern.
	/// </summary>
	[SpecialName]
	internal unsafe static std.item_type_ptr* MoveItemTypePtr(std.item_type_ptr* self, std.item_type_ptr* _Right)
	{
		Talretec.Property.PropertyBagRestorer.ItemTypeImpl* value = (Talretec.Property.PropertyBagRestorer.ItemTypeImpl*)(*(int*)_Right);
		*(int*)_Right = 0;
		*(int*)self = (int)value;
		return self;
	}

	internal unsafe static void DestroyEdgeVector(std.edge_vector* self)
	{
		TidyEdgeVector(self);
	}

	[SpecialName]
	internal unsafe static std.color_effect_ptr* MoveColorEffectPtr(std.color_effect_ptr* self, std.color_effect_ptr* _Right)
	{
		Talretec.Shape.ColorEffect* value = (Talretec.Shape.ColorEffect*)(*(int*)_Right);
		*(int*)_Right = 0;
		*(int*)self = (int)value;
		return self;
	}

	/// <summary>
	/// Skips a null pointer. Otherwise DestructColorEffect runs before delete, and the stored field
	/// keeps its old value.
	/// </summary>
	internal unsafe static void DeleteColorEffect(std.color_effect_ptr* self)
	{
		Talretec.Shape.ColorEffect* ptr = (Talretec.Shape.ColorEffect*)(*(int*)self);
		if (ptr != null)
		{
			DestructColorEffect(ptr);
			delete(ptr);
		}
	}

	internal unsafe static void DestroyMe(Talretec.Memory.me* self)
	{
		ReleaseMe(self);
	}

	internal unsafe static void DestroyPenHandle(Talretec.Memory.PenHandle* self)
	{
		ReleasePenHandle(self);
	}

	internal unsafe static void DeletePen(std.pen_ptr* self)
	{
		Talretec.Shape.Pen* ptr = (Talretec.Shape.Pen*)(*(int*)self);
		if (ptr != null)
		{
			DestructPen(ptr);
			delete(ptr);
		}
	}

	internal unsafe static void DestroyMj(Talretec.Memory.mj* self)
	{
		ReleaseMj(self);
	}

	[SpecialName]
	internal unsafe static std.ml_ptr* MoveMlPtr(std.ml_ptr* self, std.ml_ptr* _Right)
	{
		std.ml* value = (std.ml*)(*(int*)_Right);
		*(int*)_Right = 0;
		*(int*)self = (int)value;
		return self;
	}

	internal unsafe static void* DestroyColorEffect(Talretec.Shape.ColorEffect* self, uint flags)
	{
		DestructColorEffect(self);
		// Bit 1 of flags decides whether the storage is freed as well. When it is clear, only
		// DestructColorEffect runs. The pointer is returned either way.
		if ((flags & 1) != 0)
		{
			delete(self);
		}
		return self;
	}

	/// <summary>
	/// Follows the same pattern as DestroyColorEffect: DestructPen always runs, and storage is
	/// freed only when bit 1 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyPen(Talretec.Shape.Pen* self, uint flags)
	{
		DestructPen(self);
		if ((flags & 1) != 0)
		{
			delete(self);
		}
		return self;
	}

	/// <summary>
	/// The size is the 32-bit value at offset 16.
	/// </summary>
	internal unsafe static uint AnsiStringSize(std.ansi_string* self)
	{
		return (uint)(*(int*)((nint)self + 16));
	}

	internal unsafe static std.ansi_allocator* InitAnsiAllocator(std.ansi_allocator* self)
	{
		return self;
	}

	/// <summary>
	/// Only size and capacity are zeroed, the allocator argument is ignored, and the buffer bytes
	/// stay as they were.
	/// </summary>
	internal unsafe static std.ansi_string_value* InitAnsiStringValue(std.ansi_string_value* self, std.ansi_allocator* allocator)
	{
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
		return self;
	}

	/// <summary>
	/// Nothing is written into result, so the caller's storage is returned unchanged.
	/// </summary>
	internal unsafe static std.wrapped_ansi_allocator* GetAnsiAllocator(std.ansi_string_value* self, std.wrapped_ansi_allocator* result)
	{
		return result;
	}

	internal unsafe static std.wrapped_ansi_allocator* CopyAnsiAllocator(std.wrapped_ansi_allocator* self, std.wrapped_ansi_allocator* result)
	{
		return result;
	}

	internal unsafe static uint WideStringSize(std.wide_string* self)
	{
		return (uint)(*(int*)((nint)self + 16));
	}

	internal unsafe static std.wide_allocator* InitWideAllocator(std.wide_allocator* self)
	{
		return self;
	}

	internal unsafe static std.wide_string_value* InitWideStringValue(std.wide_string_value* self, std.wide_allocator* allocator)
	{
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
		return self;
	}

	internal unsafe static std.wrapped_wide_allocator* GetWideAllocator(std.wide_string_value* self, std.wrapped_wide_allocator* result)
	{
		return result;
	}

	internal unsafe static std.wrapped_wide_allocator* CopyWideAllocator(std.wrapped_wide_allocator* self, std.wrapped_wide_allocator* result)
	{
		return result;
	}

	/// <summary>
	/// Works like PropertyEquals without the id check: the values and then the embedded bags at
	/// offset 8 must both be equal.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ValueEquals(Talretec.Property.PropertyItem* self, Talretec.Property.PropertyItem* other)
	{
		return PropertyValueEquals((Talretec.Property.Property*)self, (Talretec.Property.Property*)other) && PropertyBagItemsEqual((Talretec.Property.PropertyBag*)((nint)self + 8), (Talretec.Property.PropertyBag*)((nint)other + 8));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ValueLess(Talretec.Property.PropertyItem* self, Talretec.Property.PropertyItem* other)
	{
		int order;
		// True when PropertyValueLess(self, other) holds. When PropertyValueLess holds in neither direction,
		// the result is true only if PropertyBagLess(self bag, other bag) holds.
		if (PropertyValueLess((Talretec.Property.Property*)self, (Talretec.Property.Property*)other))
		{
			order = 1;
		}
		else if (PropertyValueLess((Talretec.Property.Property*)other, (Talretec.Property.Property*)self))
		{
			order = -1;
		}
		else
		{
			Talretec.Property.PropertyBag* otherBag = (Talretec.Property.PropertyBag*)((nint)other + 8);
			Talretec.Property.PropertyBag* bag = (Talretec.Property.PropertyBag*)((nint)self + 8);
			if (PropertyBagLess(bag, otherBag))
			{
				order = 1;
			}
			else
			{
				PropertyBagLess(otherBag, bag);
				order = -1;
			}
		}
		return order > 0;
	}

	/// <summary>
	/// Returns the pointer and zeroes the field, so the caller now holds the only reference.
	/// </summary>
	internal unsafe static Talretec.Property.PropertyBagRestorer.ItemTypeImpl* ReleaseItemTypePtr(std.item_type_ptr* self)
	{
		Talretec.Property.PropertyBagRestorer.ItemTypeImpl* result = (Talretec.Property.PropertyBagRestorer.ItemTypeImpl*)(*(int*)self);
		*(int*)self = 0;
		return result;
	}

	/// <summary>
	/// The vector holds a begin pointer at offset 0, an end pointer at 4 and a third pointer at 8.
	/// Begin and end iterators are just copies of the first two.
	/// </summary>
	internal unsafe static std.edge_iterator* EdgeVectorBegin(std.edge_vector* self, std.edge_iterator* result)
	{
		*(int*)result = *(int*)self;
		return result;
	}

	internal unsafe static std.edge_iterator* EdgeVectorEnd(std.edge_vector* self, std.edge_iterator* result)
	{
		*(int*)result = *(int*)((nint)self + 4);
		return result;
	}

	/// <summary>
	/// Each element is a 4-byte pointer, so the size is the byte distance shifted right by 2: 16
	/// bytes between begin and end gives 4.
	/// </summary>
	internal unsafe static uint EdgeVectorSize(std.edge_vector* self)
	{
		return (uint)(*(int*)((nint)self + 4) - *(int*)self >> 2);
	}

	/// <summary>
	/// Acts only when the buffer is non-null. It orphans iterators before deleting the buffer, then
	/// zeroes all three pointers, so a later size reads 0 and a second call does nothing.
	/// </summary>
	internal unsafe static void TidyEdgeVector(std.edge_vector* self)
	{
		if (*(int*)self != 0)
		{
			OrphanIterators((std._Container_base0*)self);
			delete((void*)(*(int*)self));
			*(int*)self = 0;
			*(int*)((nint)self + 4) = 0;
			*(int*)((nint)self + 8) = 0;
		}
	}

	internal unsafe static std.edge_allocator* InitEdgeAllocator(std.edge_allocator* self)
	{
		return self;
	}

	/// <summary>
	/// Zeroes all three pointers, which gives an empty vector of size 0.
	/// </summary>
	internal unsafe static std.edge_vector_value* InitEdgeVectorValue(std.edge_vector_value* self, std.edge_allocator* allocator)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal unsafe static std.wrapped_edge_allocator* GetEdgeAllocator(std.edge_vector_value* self, std.wrapped_edge_allocator* result)
	{
		return result;
	}

	internal unsafe static std.wrapped_edge_allocator* CopyEdgeAllocator(std.wrapped_edge_allocator* self, std.wrapped_edge_allocator* result)
	{
		return result;
	}

	internal unsafe static Talretec.Shape.ColorEffect* ReleaseColorEffectPtr(std.color_effect_ptr* self)
	{
		Talretec.Shape.ColorEffect* result = (Talretec.Shape.ColorEffect*)(*(int*)self);
		*(int*)self = 0;
		return result;
	}

	internal unsafe static std.ml* ReleaseMlPtr(std.ml_ptr* self)
	{
		std.ml* result = (std.ml*)(*(int*)self);
		*(int*)self = 0;
		return result;
	}

	/// <summary>
	/// Skips a null pointer. Otherwise it destroys the string before freeing it, and the field is
	/// not cleared.
	/// </summary>
	internal unsafe static void DeleteOwnedStringPtr(std.string_ptr* self)
	{
		CTalretecStringW* ptr = (CTalretecStringW*)(*(int*)self);
		if (ptr != null)
		{
			DestroyString(ptr);
			delete(ptr);
		}
	}

	/// <summary>
	/// Returns the string pointer and zeroes the field, handing ownership to the caller.
	/// </summary>
	internal unsafe static CTalretecStringW* ReleaseStringPtr(std.string_ptr* self)
	{
		CTalretecStringW* result = (CTalretecStringW*)(*(int*)self);
		*(int*)self = 0;
		return result;
	}

	/// <summary>
	/// DeletePropertyBagImpl always runs, and the holder's own storage is freed only when bit 1 of
	/// flags is set. The pointer is returned either way, the same pattern as the two holders below.
	/// </summary>
	internal unsafe static void* DestroyPropertyBagHolder(Talretec.Memory.PropertyBagHandle.Holder* self, uint flags)
	{
		DeletePropertyBagImpl(self);
		if ((flags & 1) != 0)
		{
			delete(self);
		}
		return self;
	}

	internal unsafe static void* DestroyMeHolder(Talretec.Memory.me.Holder* self, uint flags)
	{
		DeleteMeObject(self);
		if ((flags & 1) != 0)
		{
			delete(self);
		}
		return self;
	}

	internal unsafe static void* DestroyPenHolder(Talretec.Memory.PenHandle.Holder* self, uint flags)
	{
		DeleteOwnedPen(self);
		if ((flags & 1) != 0)
		{
			delete(self);
		}
		return self;
	}

	/// <summary>
	/// Tests whether _Ptr falls within the current characters. When capacity (offset 20) is 16 or
	/// more, the data is the heap pointer at offset 0, and otherwise it is the inline bytes at
	/// self. The range is [data, data + size), so with size 5, data + 4 is inside and data + 5 is
	/// not. A null pointer gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AnsiStringInside(std.ansi_string* self, sbyte* _Ptr)
	{
		if (_Ptr != null)
		{
			sbyte* ptr;
			sbyte* ptr2;
			uint capacity = *(uint*)((nint)self + 20);
			if (16u <= capacity)
			{
				ptr = (sbyte*)(*(int*)self);
			}
			else
			{
				ptr = (sbyte*)self;
			}
			if ((nuint)_Ptr >= (nuint)ptr)
			{
				if (16u <= capacity)
				{
					ptr2 = (sbyte*)(*(int*)self);
				}
				else
				{
					ptr2 = (sbyte*)self;
				}
				if ((nuint)(*(int*)((nint)self + 16) + (nint)ptr2) > (nuint)_Ptr)
				{
					return true;
				}
			}
		}
		return false;
	}

	internal unsafe static std.wrapped_ansi_allocator* ConstructAnsiAllocator(std.wrapped_ansi_allocator* self)
	{
		return self;
	}

	internal unsafe static std.wrapped_ansi_allocator* ConvertAnsiAllocator(std.wrapped_ansi_allocator* self, std.ansi_allocator* _Right)
	{
		return self;
	}

	/// <summary>
	/// The count is ignored, and the pointer goes straight to delete.
	/// </summary>
	internal unsafe static void DeallocateAnsi(std.wrapped_ansi_allocator* self, sbyte* _Ptr, uint _Count)
	{
		delete(_Ptr);
	}

	internal unsafe static std.ansi_allocator* AssignAnsiAllocator(std.ansi_allocator* self, std.ansi_allocator* _Al)
	{
		return self;
	}

	internal unsafe static std.ansi_string_value_base* InitAnsiStringValueBase(std.ansi_string_value_base* self)
	{
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
		return self;
	}

	/// <summary>
	/// Stores the new size at offset 16 and writes a 0 terminator at that index, so a size of 3
	/// sets ptr[3] to 0. The inline buffer is used below a capacity of 8, half the ANSI threshold,
	/// since characters here are 2 bytes. The index is not checked against capacity.
	/// </summary>
	internal unsafe static void SetWideStringSize(std.wide_string* self, uint _Newsize)
	{
		*(int*)((nint)self + 16) = (int)_Newsize;
		ushort* ptr;
		if (8u <= (uint)(*(int*)((nint)self + 20)))
		{
			ptr = (ushort*)(*(int*)self);
		}
		else
		{
			ptr = (ushort*)self;
		}
		ptr[_Newsize] = 0;
	}

	internal unsafe static std.wrapped_wide_allocator* ConstructWideAllocator(std.wrapped_wide_allocator* self)
	{
		return self;
	}

	internal unsafe static std.wrapped_wide_allocator* ConvertWideAllocator(std.wrapped_wide_allocator* self, std.wide_allocator* _Right)
	{
		return self;
	}

	internal unsafe static void DeallocateWide(std.wrapped_wide_allocator* self, ushort* _Ptr, uint _Count)
	{
		delete(_Ptr);
	}

	internal unsafe static std.wide_allocator* AssignWideAllocator(std.wide_allocator* self, std.wide_allocator* _Al)
	{
		return self;
	}

	internal unsafe static std.wide_string_value_base* InitWideStringValueBase(std.wide_string_value_base* self)
	{
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
		return self;
	}

	internal unsafe static CTalretecStringW* OwnedStringPtr(Talretec.Memory.OwnedString* self)
	{
		return (CTalretecStringW*)(*(int*)self);
	}

	/// <summary>
	/// 1073741823 elements times 4 bytes is 4294967292, the largest multiple of 4 that fits in a
	/// uint. AllocateEdges uses the same bound.
	/// </summary>
	internal unsafe static uint EdgeVectorMaxSize(std.edge_vector* self)
	{
		return 1073741823u;
	}

	/// <summary>
	/// The elements are raw pointers, so there is nothing to destroy.
	/// </summary>
	internal unsafe static void DestroyEdgeRange(std.edge_vector* self, p2t.Edge** _First, p2t.Edge** _Last)
	{
	}

	internal unsafe static std.wrapped_edge_allocator* ConstructEdgeAllocator(std.wrapped_edge_allocator* self)
	{
		return self;
	}

	internal unsafe static std.wrapped_edge_allocator* ConvertEdgeAllocator(std.wrapped_edge_allocator* self, std.edge_allocator* _Right)
	{
		return self;
	}

	internal unsafe static p2t.Edge** AllocateEdges(std.wrapped_edge_allocator* self, uint _Count)
	{
		void* ptr = null;
		if (_Count != 0)
		{
			// Counts past the maximum would overflow count<<2, so they go to ThrowBadAlloc before any
			// allocation.
			if (1073741823u < _Count)
			{
				ThrowBadAlloc();
				return null;
			}
			ptr = @new(_Count << 2);
			if (ptr == null)
			{
				ThrowBadAlloc();
				return null;
			}
		}
		return (p2t.Edge**)ptr;
	}

	/// <summary>
	/// The count is ignored, and the pointer goes straight to delete.
	/// </summary>
	internal unsafe static void DeallocateEdges(std.wrapped_edge_allocator* self, p2t.Edge** _Ptr, uint _Count)
	{
		delete(_Ptr);
	}

	internal unsafe static std.edge_allocator* AssignEdgeAllocator(std.edge_allocator* self, std.edge_allocator* _Al)
	{
		return self;
	}

	internal unsafe static std.ur* InitUrValue(std.ur* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	/// <summary>
	/// Follows the head node pointer stored at offset 0 and takes the node stored in the head's
	/// first field as the starting position. MeListBegin and PenListBegin work the same way.
	/// </summary>
	internal unsafe static std.bh* CollectionBegin(Talretec.Collection.su* self, std.bh* result)
	{
		*(int*)result = *(int*)(*(int*)self);
		return result;
	}

	/// <summary>
	/// Zeroes both fields, then stores the result of NewTreeHead at offset 0. The field at offset 4
	/// stays 0.
	/// </summary>
	internal unsafe static std.uk* InitUkList(std.uk* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)self = (int)NewTreeHead((std.vt*)self);
		return self;
	}

	internal unsafe static Talretec.Memory.me.List* InitMeList(Talretec.Memory.me.List* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)self = (int)NewTreeHead((std.wq*)self);
		return self;
	}

	internal unsafe static std.az* MeListBegin(Talretec.Memory.me.List* self, std.az* result)
	{
		*(int*)result = *(int*)(*(int*)self);
		return result;
	}

	internal unsafe static std.ba* PenListBegin(Talretec.Memory.PenHandle.List* self, std.ba* result)
	{
		*(int*)result = *(int*)(*(int*)self);
		return result;
	}

	internal unsafe static std.string_ptr* AttachStringPtr(std.string_ptr* self, CTalretecStringW* _Ptr)
	{
		*(int*)self = (int)_Ptr;
		return self;
	}

	internal unsafe static void DeletePropertyBagImpl(Talretec.Memory.PropertyBagHandle.Holder* self)
	{
		Talretec.Property.PropertyBag.PropertyBagImpl* ptr = (Talretec.Property.PropertyBag.PropertyBagImpl*)(*(int*)self);
		if (ptr != null)
		{
			DestroyPropertyBagImpl(ptr);
			delete(ptr);
		}
	}

	internal unsafe static std.edge_iterator* ConstructEdgeIterator(std.edge_iterator* self, p2t.Edge** _Parg, std._Container_base0* _Pvector)
	{
		*(int*)self = (int)_Parg;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PropertyBagEquals(Talretec.Property.PropertyBag* left, Talretec.Property.PropertyBag* right)
	{
		return PropertyBagItemsEqual(left, right);
	}

	/// <summary>
	/// The element sits 16 bytes past the node address. AzValue and BaValue use the same offset.
	/// </summary>
	internal unsafe static std.vj* BhValue(std.bh* self)
	{
		return (std.vj*)(*(int*)self + 16);
	}

	/// <summary>
	/// Advances in place through IncrementTreeIterator and returns self.
	/// </summary>
	internal unsafe static std.bh* BhNext(std.bh* self)
	{
		IncrementTreeIterator((std.wf*)self);
		return self;
	}

	/// <summary>
	/// Compares node addresses only.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool BhNotEquals(std.bh* self, std.bh* _Right)
	{
		return *(int*)self != *(int*)_Right;
	}

	internal unsafe static void DestroyUx(Talretec.Memory.ux* self)
	{
		ReleaseUx(self);
	}

	internal unsafe static Talretec.Memory.me* AzValue(std.az* self)
	{
		return (Talretec.Memory.me*)(*(int*)self + 16);
	}

	internal unsafe static std.az* AzNext(std.az* self)
	{
		IncrementTreeIterator((std.wg*)self);
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AzNotEquals(std.az* self, std.az* _Right)
	{
		return *(int*)self != *(int*)_Right;
	}

	/// <summary>
	/// Returns the pointer stored at offset 4.
	/// </summary>
	internal unsafe static Talretec.Memory.me.List* UlList(ul* self)
	{
		return (Talretec.Memory.me.List*)(*(int*)((nint)self + 4));
	}

	/// <summary>
	/// Deletes the pen only when the byte at offset 8 is non-zero and the pen pointer is not null.
	/// Otherwise nothing is freed.
	/// </summary>
	internal unsafe static void DeleteOwnedPen(Talretec.Memory.PenHandle.Holder* self)
	{
		if (*(byte*)((nint)self + 8) != 0)
		{
			Talretec.Shape.Pen* ptr = (Talretec.Shape.Pen*)(*(int*)self);
			if (ptr != null)
			{
				DestructPen(ptr);
				delete(ptr);
			}
		}
	}

	internal unsafe static Talretec.Memory.PenHandle* BaValue(std.ba* self)
	{
		return (Talretec.Memory.PenHandle*)(*(int*)self + 16);
	}

	/// <summary>
	/// Advances in place through IncrementTreeIterator, as BhNext and AzNext do.
	/// </summary>
	internal unsafe static std.ba* BaNext(std.ba* self)
	{
		IncrementTreeIterator((std.wh*)self);
		return self;
	}
}
