/*
 * Tests pin down small value operations through raw memory. They cover moves of handle,
 * registry-key and owning-pointer wrappers, module start-up state, hypot, overlapping character
 * moves, container adoption, error-condition comparison and field-by-field assignment. Each test
 * fills objects at fixed offsets, calls one native operation and reads the words back. The move
 * tests check that the source ends zeroed and that moving an object onto itself keeps its value.
 */
using Xunit;
using static Native;

public unsafe class ValueTests
{
	[Fact]
	public void HandleMovesToOneOwner()
	{
		ATL.CHandle* a = New<ATL.CHandle>(), b = New<ATL.CHandle>();
		Module1.AttachHandle(a, (void*)42);
		Module1.MoveHandle(b, a);
		// The self-move leaves b holding 42, while a was already zeroed by the first move.
		Module1.MoveHandle(b, b);
		Assert.Equal(0, *(int*)a);
		Assert.Equal(42, (int)Module1.DetachHandle(b));
		Assert.Equal(0, *(int*)b);
	}

	[Fact]
	public void RegistryKeyMovesWithAllFields()
	{
		ATL.CRegKey* a = New<ATL.CRegKey>(), b = New<ATL.CRegKey>();
		*(int*)((nint)a + 4) = 3;
		// Attach stores the key at offset 0 and clears the two words after it, wiping the 3
		// written above.
		Module1.AttachRegKey(a, (HKEY__*)7);
		Assert.Equal(new[] { 7, 0, 0 }, Ints(a, 3));
		*(int*)((nint)a + 4) = 1;
		*(int*)((nint)a + 8) = 9;
		Module1.MoveRegKey(b, a);
		Module1.MoveRegKey(b, b);
		// The move carries all three words and zeroes each of them in the source.
		Assert.Equal(new[] { 0, 0, 0 }, Ints(a, 3));
		Assert.Equal(new[] { 7, 1, 9 }, Ints(b, 3));
		// Detach returns the key and clears all three words.
		Assert.Equal(7, (int)Module1.DetachRegKey(b));
		Assert.Equal(new[] { 0, 0, 0 }, Ints(b, 3));
	}

	[Fact]
	public void ModuleStartMakesTheReleaseFactories()
	{
		// No test code sets these, so module start-up has already set them.
		Assert.True(Module1.initialized);
		Assert.True(Module1.releaseFactories != null);
	}

	[Fact]
	public void HypotAvoidsOverflow()
	{
		Assert.Equal(5.0, Module1.hypot(3, 4));
		// Squaring 1e200 exceeds the double range, so a finite result shows the sum of squares is
		// not formed directly.
		Assert.True(double.IsFinite(Module1.hypot(1e200, 1e200)));
	}

	[Fact]
	public void CharacterTraitsMoveOverlappingText()
	{
		ushort* wide = Wide("abcde");
		// Moving "abcd" one place right over itself gives "aabcd". Then setting position 4 to the
		// first char gives "aabca".
		Assert.True(Module1.MoveWideChars(wide + 1, wide, 4) == wide + 1);
		// A zero count with a null source is accepted and returns the destination.
		Assert.True(Module1.MoveWideChars(wide, null, 0) == wide);
		Module1.AssignWideChar(wide + 4, wide);
		Assert.Equal("aabca", new string((char*)wide));
		sbyte* ansi = Ansi("hello");
		// The left move turns "hello" into "elloo", and copying the first char into position 4
		// gives "elloe".
		Module1.MoveAnsiChars(ansi, ansi + 1, 4);
		Module1.AssignAnsiChar(ansi + 4, ansi);
		Assert.Equal("elloe", new string(ansi));
		Assert.Equal(5u, Module1.AnsiLength(ansi));
		// Length stops at the terminator, so measuring from position 5 gives 0.
		Assert.Equal(0u, Module1.AnsiLength(ansi + 5));
	}

	[Fact]
	public void AdoptContainerKeepsANullParent()
	{
		std._Iterator_base12* iterator = New<std._Iterator_base12>();
		std._Container_base12* parent = New<std._Container_base12>();
		*(int*)iterator = 5;
		// A null parent leaves the iterator's first word at 5. A real parent's first word, here 9,
		// is copied in.
		Module1.AdoptContainer(iterator, null);
		Assert.Equal(5, *(int*)iterator);
		*(int*)parent = 9;
		Module1.AdoptContainer(iterator, parent);
		Assert.Equal(9, *(int*)iterator);
	}

	[Fact]
	public void ErrorConditionsMatchByValueAndCategory()
	{
		std.error_category* category = New<std.error_category>(), other = New<std.error_category>();
		std.error_condition* a = New<std.error_condition>(), b = New<std.error_condition>();
		Module1.ConstructErrorCondition(a, 5, category);
		Assert.True(Module1.DefaultErrorCondition(category, b, 5) == b);
		// DefaultErrorCondition yields the same value and category as the constructor, so the two
		// compare equal.
		Assert.True(Module1.ErrorConditionEquals(a, b));
		Assert.Equal(5, Module1.ErrorConditionValue(b));
		Assert.True(Module1.ErrorConditionCategory(b) == category);
		Module1.ConstructErrorCondition(b, 6, category);
		Assert.False(Module1.ErrorConditionEquals(a, b));
		Module1.ConstructErrorCondition(b, 5, other);
		// Equality needs both the value and the category to match; changing either one breaks it.
		Assert.False(Module1.ErrorConditionEquals(a, b));
		// The condition is read through the error-code accessors, which find the same value and
		// category.
		std.error_code* code = (std.error_code*)a;
		Assert.Equal(5, Module1.ErrorCodeValue(code));
		Assert.True(Module1.CategoryEquals(Module1.ErrorCodeCategory(code), category));
		Assert.False(Module1.CategoryEquals(category, other));
		// Equivalence holds only when both the category and the value match.
		Assert.True(Module1.CategoryEquivalent(category, code, 5));
		Assert.False(Module1.CategoryEquivalent(category, code, 6));
		Assert.False(Module1.CategoryEquivalent(other, code, 5));
	}

	[Fact]
	public void ValuesAssign()
	{
		ATL.CFileTimeSpan* span = New<ATL.CFileTimeSpan>(), spanCopy = New<ATL.CFileTimeSpan>();
		*(long*)span = 1L << 40;
		Assert.True(Module1.AssignFileTimeSpan(spanCopy, span) == spanCopy);
		Assert.Equal(1L << 40, *(long*)spanCopy);
		TalretecUnicodeIterator* iterator = New<TalretecUnicodeIterator>(), iteratorCopy = New<TalretecUnicodeIterator>();
		*(int*)iterator = 12;
		Module1.AssignUnicodeIterator(iteratorCopy, iterator);
		Assert.Equal(12, *(int*)iteratorCopy);
		Talretec.Util.Transform2D* transform = New<Talretec.Util.Transform2D>(), transformCopy = New<Talretec.Util.Transform2D>();
		for (int i = 0; i < 9; i++)
		{
			((double*)transform)[i] = i + 0.5;
		}
		Assert.True(Module1.AssignTransform2D(transformCopy, transform) == transformCopy);
		// Nine doubles are 72 bytes, so they are compared as 18 ints.
		Assert.Equal(Ints(transform, 18), Ints(transformCopy, 18));
		CTalretecPath* path = New<CTalretecPath>();
		// These calls hand back their first argument unchanged, and they accept a null source.
		Assert.True(Module1.PathBuffer(path) == path);
		Assert.True(Module1.AssignKl((std.kl*)path, null) == path);
		Assert.True(Module1.AssignKt((std.kt*)path, null) == path);
		Assert.True(Module1.AssignUncopyable((Talretec.Type.Uncopyable*)path, null) == path);
		Assert.True(Module1.InitIgnore((std._Ignore*)path) == path);
	}

	[Fact]
	public void GdiplusSizesAndPointsAssign()
	{
		long* source = New<long>(), copy = New<long>();
		*(float*)source = 1.5f;
		*(int*)((nint)source + 4) = 7;
		Module1.AssignSizeF((Gdiplus.SizeF*)copy, (Gdiplus.SizeF*)source);
		// Each assignment must carry all 8 bytes, the float or int at offset 0 and the int at
		// offset 4.
		Assert.Equal(*source, *copy);
		*copy = 0;
		Module1.AssignSize((Gdiplus.Size*)copy, (Gdiplus.Size*)source);
		Assert.Equal(*source, *copy);
		*copy = 0;
		Module1.AssignPointF((Gdiplus.PointF*)copy, (Gdiplus.PointF*)source);
		Assert.Equal(*source, *copy);
		*copy = 0;
		Module1.AssignPoint((Gdiplus.Point*)copy, (Gdiplus.Point*)source);
		Assert.Equal(*source, *copy);
	}

	[Fact]
	public void OwningPointersMove()
	{
		std.item_type_ptr* item = New<std.item_type_ptr>(), itemCopy = New<std.item_type_ptr>();
		*(int*)item = 21;
		Module1.MoveItemTypePtr(itemCopy, item);
		// The self-move keeps the pointer; release then returns it and zeroes the owner.
		Module1.MoveItemTypePtr(itemCopy, itemCopy);
		Assert.Equal(0, *(int*)item);
		Assert.Equal(21, (int)Module1.ReleaseItemTypePtr(itemCopy));
		Assert.Equal(0, *(int*)itemCopy);
		std.ml_ptr* ml = New<std.ml_ptr>(), mlCopy = New<std.ml_ptr>();
		*(int*)ml = 22;
		Module1.MoveMlPtr(mlCopy, ml);
		Module1.MoveMlPtr(mlCopy, mlCopy);
		Assert.Equal(0, *(int*)ml);
		Assert.Equal(22, (int)Module1.ReleaseMlPtr(mlCopy));
		Assert.Equal(0, *(int*)mlCopy);
	}
}
