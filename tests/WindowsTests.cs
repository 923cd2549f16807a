/*
 * Tests exercise ATL, COM and GDI+ wrappers: variant copies, module start-up, dispatch-name
 * freeing, exception destructors, string-format and path status, and a bounds-checked wide array.
 * Bstr lays out a BSTR by hand on the native heap. This lets tests check that copies allocate
 * their own string and that frees target the block start, four bytes before the text. Failures are
 * checked two ways: as thrown exceptions carrying an HRESULT, and as the state left in the target.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;
using static Native;

public unsafe class WindowsTests
{
	/// <summary>
	/// These are the HRESULTs expected from the failing variant copy and from the rejected module
	/// init.
	/// </summary>
	private const int BadVarType = unchecked((int)0x80020008), InvalidArg = unchecked((int)0x80070057);

	private static int Bstr(string text)
	{
		// The layout is a 4-byte byte count, the UTF-16 text and a 2-byte terminator, so "word"
		// takes 4+8+2 = 14 bytes. The returned pointer sits just past the count.
		int* block = (int*)Module1.@new((uint)text.Length * 2 + 6);
		*block = text.Length * 2;
		(text + "\0").CopyTo(new Span<char>(block + 1, text.Length + 1));
		return (int)(block + 1);
	}

	[Fact]
	public void VariantCopyGivesItsOwnString()
	{
		ATL.CComVariant* source = New<ATL.CComVariant>(), copy = New<ATL.CComVariant>();
		*(short*)source = 3;
		*(int*)((nint)source + 8) = 77;
		*(short*)copy = 8;
		*(int*)((nint)copy + 8) = 123;
		// A plain integer variant is copied word for word over the target.
		Module1.CopyVariant(copy, source);
		Assert.Equal(Ints(source, 4), Ints(copy, 4));
		int text = Bstr("word");
		*(short*)source = 8;
		*(int*)((nint)source + 8) = text;
		// With a string source, the copy allocates its own BSTR holding the same text.
		Module1.CopyVariant(copy, source);
		int own = *(int*)((nint)copy + 8);
		Assert.NotEqual(text, own);
		Assert.Equal("word", new string((char*)own));
		*(short*)source = 3;
		// Copying an integer over the string variant returns 0 and frees the old string, whose
		// block starts 4 bytes before the text.
		Assert.Equal(0, Module1.InternalCopyVariant(copy, (tagVARIANT*)source));
		AssertFreed((void*)(own - 4));
	}

	[Fact]
	public void VariantCopyOfABadTypeLeavesAnError()
	{
		ATL.CComVariant* source = New<ATL.CComVariant>(), copy = New<ATL.CComVariant>();
		*(short*)source = 9;
		// Source type 9 fails. CopyVariant throws with the HRESULT and leaves the target as type
		// 10 holding that HRESULT at offset 8.
		Assert.Equal(BadVarType, Assert.Throws<COMException>(() => { Module1.CopyVariant(copy, source); }).ErrorCode);
		Assert.Equal(new[] { 10, 0, BadVarType, 0 }, Ints(copy, 4));
		*(short*)copy = 0;
		// The unchecked internal copy only returns the HRESULT and leaves the target's type at 0.
		// The checked form below throws and writes the error variant.
		Assert.Equal(BadVarType, Module1.InternalCopyVariant(copy, (tagVARIANT*)source));
		Assert.Equal(0, *(short*)copy);
		Assert.Equal(BadVarType, Assert.Throws<COMException>(() => Module1.InternalCopyVariantChecked(copy, (tagVARIANT*)source)).ErrorCode);
		Assert.Equal(new[] { 10, 0, BadVarType, 0 }, Ints(copy, 4));
	}

	[Fact]
	public void InitWinModuleChecksItsSize()
	{
		ATL._ATL_WIN_MODULE70* module = New<ATL._ATL_WIN_MODULE70>();
		// Null and a size field of 40 are both rejected with InvalidArg, and the structure is left
		// untouched; a size of 44 is accepted.
		Assert.Equal(InvalidArg, Module1.InitWinModule(null));
		*(int*)module = 40;
		*(int*)((nint)module + 28) = 5;
		Assert.Equal(InvalidArg, Module1.InitWinModule(module));
		Assert.Equal(new[] { 40, 0, 0, 0, 0, 0, 0, 5 }, Ints(module, 8));
		*(int*)module = 44;
		*(int*)((nint)module + 12) = 3;
		Assert.Equal(0, Module1.InitWinModule(module));
		// On success the word at offset 8 becomes -1, and the other words after the size are
		// cleared, including the 3 and 5 set above.
		Assert.Equal(new[] { 44, 0, -1, 0, 0, 0, 0, 0 }, Ints(module, 8));
	}

	[Fact]
	public void FreeDispIdNameFreesTheName()
	{
		ATL.CComTypeInfoHolder.stringdispid* name = New<ATL.CComTypeInfoHolder.stringdispid>();
		*(int*)name = Bstr("Name");
		Module1.FreeDispIdName(name);
		// The free targets the block start, 4 bytes before the stored text pointer.
		AssertFreed((void*)(*(int*)name - 4));
	}

	[Fact]
	public void ExceptionsFreeOnlyTheTextTheyOwn()
	{
		std.exception_ptr* ptr = New<std.exception_ptr>(), copy = New<std.exception_ptr>();
		int* count = New<int>();
		*count = 1;
		*(int*)ptr = 33;
		*(int*)((nint)ptr + 4) = (int)count;
		Module1.CopyExceptionPtr(copy, ptr);
		Assert.Equal(Ints(ptr, 2), Ints(copy, 2));
		// Copying the exception pointer shares the count block and raises the count from 1 to 2.
		Assert.Equal(2, *count);
		Action<nint>[] destructors =
		{
			e => Module1.DestroyLogicError((std.logic_error*)e), e => Module1.DestroyInvalidArgument((std.invalid_argument*)e),
			e => Module1.DestroyRuntimeError((std.runtime_error*)e), e => Module1.DestroySystemErrorBase((std._System_error*)e),
			e => Module1.DestroySystemError((std.system_error*)e), e => Module1.DestroyIosFailure((std.ios_base.failure*)e),
		};
		foreach (Action<nint> destroy in destructors)
		{
			std.system_error* error = New<std.system_error>();
			sbyte* owned = Ansi("what"), shared = Ansi("what");
			*(int*)error = (int)owned;
			*(byte*)((nint)error + 4) = 1;
			destroy((nint)error);
			AssertFreed(owned);
			*(int*)error = (int)shared;
			*(byte*)((nint)error + 4) = 0;
			destroy((nint)error);
			Module1.delete(shared);
		}
	}

	[Fact]
	public void StringFormatAndPathKeepTheirStatus()
	{
		Gdiplus.StringFormat* format = New<Gdiplus.StringFormat>(), copy = New<Gdiplus.StringFormat>();
		// The wide text serves only as bytes for the native format. The copy must point at a
		// different block with the same first 16 bytes.
		int* native = (int*)Wide("format.");
		*(int*)format = (int)native;
		Module1.CopyStringFormat(copy, format);
		int* clone = (int*)*(int*)copy;
		Assert.True(clone != native);
		Assert.Equal(Ints(native, 4), Ints(clone, 4));
		Assert.Equal((int)Gdiplus.Status.Ok, *(int*)((nint)copy + 4));
		*(int*)format = 0;
		Module1.CopyStringFormat(copy, format);
		// A null native format gives a null copy with InvalidParameter stored at offset 4.
		Assert.Equal(new[] { 0, (int)Gdiplus.Status.InvalidParameter }, Ints(copy, 2));
		Gdiplus.GraphicsPath* path = New<Gdiplus.GraphicsPath>();
		Module1.SetNativePath(path, (Gdiplus.GpPath*)8);
		Assert.Equal(Gdiplus.Status.InvalidParameter, Module1.SetPathStatus(path, Gdiplus.Status.InvalidParameter));
		Assert.Equal(Gdiplus.Status.Ok, Module1.SetPathStatus(path, Gdiplus.Status.Ok));
		// The status word keeps the first error: setting Ok afterwards returns Ok but leaves
		// InvalidParameter stored.
		Assert.Equal(new[] { 8, (int)Gdiplus.Status.InvalidParameter }, Ints(path, 2));
	}

	[Fact]
	public void WideArrayChecksItsIndex()
	{
		ATL.WideArray* array = New<ATL.WideArray>();
		*(int*)array = 99;
		Module1.InitWideArray(array);
		// Init zeroes all three words whatever they held before, here a stale 99.
		Assert.Equal(new[] { 0, 0, 0 }, Ints(array, 3));
		ushort* items = Wide("xyz");
		*(int*)array = (int)items;
		*(int*)((nint)array + 4) = 3;
		Assert.Equal(3, Module1.WideArrayCount(array));
		Assert.Equal('z', *Module1.WideArrayAt(array, 2));
		foreach (int index in new[] { -1, 3 })
		{
			// Index -1 and index 3, one past the count, both raise an ExternalException with the
			// same code.
			Assert.Equal(unchecked((int)0xC000008C), Assert.Throws<ExternalException>(() => { Module1.WideArrayAt(array, index); }).ErrorCode);
		}
		Module1.ClearWideArray(array);
		// A second clear is harmless; the first one frees the items and resets all three words.
		Module1.ClearWideArray(array);
		Assert.Equal(new[] { 0, 0, 0 }, Ints(array, 3));
		AssertFreed(items);
	}
}
