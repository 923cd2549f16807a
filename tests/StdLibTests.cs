/*
 * Tests drive native string, point, edge-list and linked-list helpers through raw pointers. They
 * write fields at fixed byte offsets, call constructors, copies, assignments and destructors in a
 * set order, and then check the text and the raw words left in memory. The string tests check
 * where the text lives: inside the object itself for short text, and in a separate heap buffer for
 * long text. The last test walks one hand-built ring of nodes with three different iterator
 * families and expects the same order from each.
 */
using System;
using System.Collections.Generic;
using Xunit;
using static Native;

public unsafe class StdLibTests
{
	[Fact]
	public void AnsiStringAssignsShortLongAndItsOwnText()
	{
		std.ansi_string* shortText = New<std.ansi_string>(), longText = New<std.ansi_string>(), copy = New<std.ansi_string>();
		Module1.ConstructAnsiString(shortText, Ansi("short"));
		// The short text fits inside the object, so its text pointer equals the object's own
		// address.
		Assert.True(Module1.StringText(shortText, 1) == shortText);
		Assert.Equal("short", new string((sbyte*)shortText));
		Module1.ConstructAnsiString(longText, Ansi("a text over fifteen chars"));
		Module1.CopyAnsiString(copy, longText);
		sbyte* buffer = (sbyte*)Module1.StringText(copy, 1);
		// A 25-character text does not fit inline, so the copy gets its own buffer, separate from
		// both its own object and the source's buffer.
		Assert.True(buffer != copy && buffer != Module1.StringText(longText, 1));
		Assert.Equal(25u, Module1.AnsiStringSize(copy));
		// Assigning the string its own text keeps it intact. Assigning the tail from offset 7 of
		// its own buffer leaves "over fifteen chars" (18 chars) in that same buffer, with no new
		// allocation.
		Module1.AssignAnsiString(copy, buffer);
		Module1.AssignAnsiString(copy, buffer + 7);
		Assert.Equal("over fifteen chars", new string((sbyte*)Module1.StringText(copy, 1)));
		Assert.Equal(18u, Module1.AnsiStringSize(copy));
		Assert.True(Module1.StringText(copy, 1) == buffer);
		// The same self-tail assignment works on an inline string: "short" taken from offset 2
		// leaves "ort".
		Module1.AssignAnsiString(shortText, (sbyte*)shortText + 2);
		Assert.Equal("ort", new string((sbyte*)shortText));
		Module1.DestroyAnsiString(copy);
		AssertFreed(buffer);
		// After destruction, the word at offset 16 reads 0 and the word after it reads 15.
		Assert.Equal(new[] { 0, 15 }, Ints((void*)((nint)copy + 16), 2));
	}

	[Fact]
	public void WideStringCopiesShortAndLongText()
	{
		std.wide_string* source = New<std.wide_string>();
		foreach (string text in new[] { "short", "a longer wide text" })
		{
			// The source is filled by hand: the text pointer at offset 0, the length at 16, and 64
			// at offset 20.
			std.wide_string* copy = New<std.wide_string>();
			*(int*)source = (int)Wide(text);
			*(int*)((nint)source + 16) = text.Length;
			*(int*)((nint)source + 20) = 64;
			Module1.CopyWideString(copy, source);
			void* buffer = Module1.StringText(copy, 2);
			Assert.Equal(text, new string((char*)buffer));
			Assert.Equal((uint)text.Length, Module1.WideStringSize(copy));
			// Up to 7 wide characters stay inline, so only the 18-character text lands in a buffer
			// apart from the object.
			Assert.Equal(text.Length > 7, buffer != copy);
			Module1.SetWideStringSize(copy, 3);
			// Shrinking the size to 3 writes a terminator, so the same buffer now reads as the
			// first three characters.
			Assert.Equal(text[..3], new string((char*)buffer));
			Module1.DestroyWideString(copy);
			Assert.Equal(new[] { 0, 7 }, Ints((void*)((nint)copy + 16), 2));
			// Only a separate buffer goes back to the heap; inline text has no block of its own to
			// free.
			if (buffer != copy)
			{
				AssertFreed(buffer);
			}
		}
	}

	[Fact]
	public void PointCopyGetsItsOwnEdgeList()
	{
		p2t.Point* point = New<p2t.Point>(), copy = New<p2t.Point>();
		// The edge list starts 16 bytes into a point, right after its two doubles.
		std.edge_vector* edges = (std.edge_vector*)((nint)point + 16), copied = (std.edge_vector*)((nint)copy + 16);
		*(double*)point = 1.5;
		*(double*)((nint)point + 8) = -2;
		int* list = (int*)Module1.@new(8);
		list[0] = 100;
		list[1] = 200;
		// The list's three words are set to the array start, then twice to the address just past
		// the two 4-byte items.
		new[] { (int)list, (int)(list + 2), (int)(list + 2) }.CopyTo(new Span<int>(edges, 3));
		Module1.CopyPoint(copy, point);
		// Four ints cover the 16 bytes of the two doubles.
		Assert.Equal(Ints(point, 4), Ints(copy, 4));
		Assert.Equal(2u, Module1.EdgeVectorSize(copied));
		int* first = New<int>(), last = New<int>();
		Module1.EdgeVectorBegin(copied, (std.edge_iterator*)first);
		Module1.EdgeVectorEnd(copied, (std.edge_iterator*)last);
		Assert.NotEqual((int)list, *first);
		Assert.Equal(new[] { 100, 200 }, Ints((void*)*first, 2));
		// Two 4-byte items put the end exactly 8 bytes past the begin.
		Assert.Equal(*first + 8, *last);
		Module1.DestroyEdgeVector(copied);
		// A second destroy of the same list must be accepted, so the first destroy has to leave
		// the list in a state a destructor can take again.
		Module1.DestroyEdgeVector(copied);
		AssertFreed((void*)*first);
		Module1.InitUrValue((std.ur*)edges);
		Module1.CopyPoint(copy, point);
		// After the source list is reset, copying the point leaves all three words of the copied
		// list at zero.
		Assert.Equal(new[] { 0, 0, 0 }, Ints(copied, 3));
		// Requesting one element more than the reported maximum throws OutOfMemoryException before
		// any allocation is returned.
		Assert.Throws<OutOfMemoryException>(() => { Module1.AllocateEdges(null, Module1.EdgeVectorMaxSize(copied) + 1); });
	}

	[Fact]
	public void TreesIterateInOrder()
	{
		std.uk* list = New<std.uk>();
		Talretec.Memory.me.List* emptyList = New<Talretec.Memory.me.List>();
		// One-word buffers are cast to each iterator type that the calls below take.
		int* iterator = New<int>(), end = New<int>();
		Module1.InitMeList(emptyList);
		Module1.MeListBegin(emptyList, (std.az*)iterator);
		*end = *(int*)emptyList;
		// A freshly initialised list's begin equals its head word, so iterating it yields nothing.
		Assert.False(Module1.AzNotEquals((std.az*)iterator, (std.az*)end));
		Module1.InitUkList(list);
		// The head node plus three 20-byte nodes, each holding the five words set below.
		int head = *end = *(int*)list, a = (int)Module1.@new(20), b = (int)Module1.@new(20), c = (int)Module1.@new(20);
		Module1.CollectionBegin((Talretec.Collection.su*)list, (std.bh*)iterator);
		Assert.False(Module1.BhNotEquals((std.bh*)iterator, (std.bh*)end));
		// The head's first three words point at a, b and c, and b links to a and c. The last words
		// of the nodes hold 1, 2 and 3, so every walk must visit them in that order.
		new[] { head, b, head, 0, 1 }.CopyTo(new Span<int>((void*)a, 5));
		new[] { a, head, c, 1, 2 }.CopyTo(new Span<int>((void*)b, 5));
		new[] { head, b, head, 0, 3 }.CopyTo(new Span<int>((void*)c, 5));
		new[] { a, b, c }.CopyTo(new Span<int>((void*)head, 3));
		List<int> bh = new List<int>(), az = new List<int>(), ba = new List<int>();
		for (Module1.CollectionBegin((Talretec.Collection.su*)list, (std.bh*)iterator); Module1.BhNotEquals((std.bh*)iterator, (std.bh*)end); Module1.BhNext((std.bh*)iterator))
		{
			bh.Add(*(int*)Module1.BhValue((std.bh*)iterator));
		}
		for (Module1.MeListBegin((Talretec.Memory.me.List*)list, (std.az*)iterator); Module1.AzNotEquals((std.az*)iterator, (std.az*)end); Module1.AzNext((std.az*)iterator))
		{
			az.Add(*(int*)Module1.AzValue((std.az*)iterator));
		}
		// This walk has no end call, so it stops when the iterator returns to the head node.
		for (Module1.PenListBegin((Talretec.Memory.PenHandle.List*)list, (std.ba*)iterator); *iterator != head; Module1.BaNext((std.ba*)iterator))
		{
			ba.Add(*(int*)Module1.BaValue((std.ba*)iterator));
		}
		Assert.Equal(new[] { 1, 2, 3 }, bh);
		Assert.Equal(bh, az);
		Assert.Equal(bh, ba);
		ul* owner = New<ul>();
		*(int*)((nint)owner + 4) = (int)list;
		// The list pointer stored at offset 4 of the owner is what UlList returns.
		Assert.True(Module1.UlList(owner) == list);
	}
}
