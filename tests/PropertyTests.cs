/*
 * Properties are built by hand in the module's layout and checked against its equality, ordering
 * and merge functions. The merge test tracks the reference count of a bag that other shares with
 * self and bare, then releases all three bags and checks that the shared holder was freed.
 */
using System;
using System.Linq;
using Xunit;
using Lv = Talretec.Property.PropertyItem;
using Property = Talretec.Property.Property;

public unsafe class PropertyTests
{
	// A property (id, value) with a bag of these items (their holder has one reference), or with none.
	private static Lv* P(int id, int value, Lv*[] items = null)
	{
		int* property = (int*)Module1.@new(12u);
		property[0] = id;
		property[1] = value;
		property[2] = 0;
		if (items != null)
		{
			// Items are copied by value, so their holder pointers move into the array without
			// their counts going up.
			int* array = (int*)Module1.@new((uint)items.Length * 12u), impl = (int*)Module1.@new(8u), holder = (int*)Module1.@new(8u);
			for (int i = 0; i < items.Length; i++)
			{
				Module1.memmove(array + i * 3, items[i], 12u);
			}
			new[] { (int)array, items.Length }.CopyTo(new Span<int>(impl, 2));
			new[] { (int)impl, 1 }.CopyTo(new Span<int>(holder, 2));
			property[2] = (int)holder;
		}
		return (Lv*)property;
	}

	private static int[] Items(Lv* property, int field)
	{
		int items = Module1.BagItems(Module1.PropertyBagOf(property), out int count);
		return Enumerable.Range(0, count).Select(i => *(int*)(items + i * 12 + field * 4)).ToArray();
	}

	[Fact]
	public void PropertiesEqualByIdValueAndBag()
	{
		Lv* a = P(1, 5, new[] { P(2, 1, new[] { P(3, 0) }) });
		Assert.True(Module1.PropertyEquals(a, (Property*)P(1, 5, new[] { P(2, 1, new[] { P(3, 0) }) })));
		Assert.False(Module1.PropertyEquals(a, (Property*)P(9, 5, new[] { P(2, 1, new[] { P(3, 0) }) })));
		// ValueEquals ignores the id: the ids 1 and 9 differ, yet it holds.
		Assert.True(Module1.ValueEquals(a, P(9, 5, new[] { P(2, 1, new[] { P(3, 0) }) })));
		Assert.False(Module1.PropertyEquals(a, (Property*)P(1, 6, new[] { P(2, 1, new[] { P(3, 0) }) })));
		Assert.False(Module1.PropertyEquals(a, (Property*)P(1, 5, new[] { P(2, 1, new[] { P(3, 1) }) })));
		// No holder and a holder with an empty array count as equal empty bags.
		Assert.True(Module1.PropertyBagEquals(Module1.PropertyBagOf(P(1, 5)), Module1.PropertyBagOf(P(1, 5, new Lv*[0]))));
	}

	[Fact]
	public void PropertiesOrderByIdValueThenBag()
	{
		Lv* prefix = P(1, 1, new[] { P(2, 0) }), longer = P(1, 1, new[] { P(2, 0), P(3, 0) });
		Assert.True(Module1.PropertyLess(P(1, 9), (Property*)P(2, 0)));
		Assert.False(Module1.PropertyLess(P(2, 0), (Property*)P(1, 9)));
		Assert.True(Module1.PropertyLess(P(1, 1), (Property*)P(1, 2)));
		Assert.False(Module1.PropertyLess(P(1, 2), (Property*)P(1, 1)));
		Assert.True(Module1.PropertyLess(prefix, (Property*)longer));
		Assert.False(Module1.PropertyLess(longer, (Property*)prefix));
		Assert.True(Module1.PropertyLess(prefix, (Property*)P(1, 1, new[] { P(2, 1) })));
		Assert.False(Module1.PropertyLess(longer, (Property*)longer));
	}

	[Fact]
	public void MergeAddsMissingItemsAndMergesSharedOnes()
	{
		Lv* self = P(1, 5, new[] { P(2, 1), P(6, 1) }), other = P(1, 9, new[] { P(2, 3, new[] { P(8, 0) }), P(4, 7, new[] { P(5, 0) }), P(7, 2) });
		// A property of a different id (2 against 1) leaves self unchanged, even when forced.
		Module1.MergeProperty(self, (Property*)P(2, 0, new[] { P(3, 0) }), true);
		Assert.Equal(5, ((int*)self)[1]);
		Assert.Equal(new[] { 2, 6 }, Items(self, 0));
		Module1.MergeProperty(self, (Property*)other, false);
		Assert.Equal(5, ((int*)self)[1]);
		// Trace: 2 is in both and keeps self's value 1 because the merge is not forced; 4 (value
		// 7) and 7 (value 2) go in at their places around 6.
		Assert.Equal(new[] { 2, 4, 6, 7 }, Items(self, 0));
		Assert.Equal(new[] { 1, 7, 1, 2 }, Items(self, 1));
		int shared = Items(other, 2)[1];
		Assert.Equal(shared, Items(self, 2)[1]);
		// Item 4's holder is now referenced from both other and self, so its count is 2.
		Assert.Equal(2, *(int*)(shared + 4));
		Lv* merged = (Lv*)(Module1.BagItems(Module1.PropertyBagOf(self), out _));
		// Self's item 2 had no bag; merging gave it one that holds other's item 8.
		Assert.Equal(new[] { 8 }, Items(merged, 0));
		Module1.MergeProperty(self, (Property*)other, true);
		Assert.Equal(9, ((int*)self)[1]);
		Assert.Equal(new[] { 3, 7, 1, 2 }, Items(self, 1));
		Lv* bare = P(1, 0);
		Module1.MergeProperty(bare, (Property*)other, false);
		Assert.Equal(new[] { 2, 4, 7 }, Items(bare, 0));
		// Bare's empty bag gets 2, 4 and 7, which adds a third reference to shared.
		Assert.Equal(3, *(int*)(shared + 4));
		Module1.DestroyPropertyBagHandle((Talretec.Memory.PropertyBagHandle*)Module1.PropertyBagOf(self));
		Module1.DestroyPropertyBagHandle((Talretec.Memory.PropertyBagHandle*)Module1.PropertyBagOf(bare));
		Module1.DestroyPropertyBagHandle((Talretec.Memory.PropertyBagHandle*)Module1.PropertyBagOf(other));
		// Releasing the three bags takes shared's count from 3 to 0, so its holder must already be
		// freed.
		Native.AssertFreed((void*)shared);
	}
}
