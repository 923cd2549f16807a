// Stand-in for the C++ standard library's members that the module calls: exceptions, std::string and
// std::wstring, the vector of poly2tri edge pointers, and the red-black trees behind its sets and maps.
using System;

internal partial class Module1
{
	internal unsafe static void DestroyException(std.exception* self)
	{
		// std::exception's destructor: the what-text at 0 is freed when the byte at 4 says the exception owns it.
		if (*(byte*)((nint)self + 4) != 0)
		{
			delete((void*)(*(int*)self));
		}
	}

	internal static void ThrowBadAlloc()
	{
		// std::bad_alloc.
		throw new OutOfMemoryException();
	}

	internal unsafe static void OrphanIterators(std._Container_base0* self)
	{
		// Orphaning iterators: nothing to do without checked iterators.
	}

	// A string's text: inline while its capacity at 20 is below 16 bytes' worth of chars, else on the heap.
	internal unsafe static void* StringText(void* self, uint charSize)
	{
		return 16u / charSize <= *(uint*)((nint)self + 20) ? (void*)(*(int*)self) : self;
	}

	internal unsafe static void TidyAnsiString(std.ansi_string* self, bool built, uint newsize)
	{
		if (built && 16u <= *(uint*)((nint)self + 20))
		{
			sbyte* ptr = (sbyte*)(*(int*)self);
			MoveAnsiChars((sbyte*)self, ptr, newsize);
			DeallocateAnsi(null, ptr, *(uint*)((nint)self + 20) + 1);
		}
		*(int*)((nint)self + 20) = 15;
		*(int*)((nint)self + 16) = (int)newsize;
		*(sbyte*)((nint)self + newsize) = 0;
	}

	internal unsafe static std.ansi_string* AssignAnsiString(std.ansi_string* self, std.ansi_string* right, uint pos, uint count)
	{
		uint size = AnsiStringSize(right);
		if (size < pos)
		{
			throw new ArgumentOutOfRangeException(nameof(pos));
		}
		return AssignAnsiText(self, (sbyte*)StringText(right, 1u) + pos, Math.Min(count, size - pos));
	}

	internal unsafe static std.ansi_string* AssignAnsiString(std.ansi_string* self, sbyte* ptr, uint count)
	{
		// Text from self's own buffer is assigned as a part of self.
		if (AnsiStringInside(self, ptr))
		{
			return AssignAnsiString(self, self, (uint)(ptr - (sbyte*)StringText(self, 1u)), count);
		}
		return AssignAnsiText(self, ptr, count);
	}

	private unsafe static std.ansi_string* AssignAnsiText(std.ansi_string* self, sbyte* ptr, uint count)
	{
		// A longer text moves to a heap buffer; the capacity never shrinks.
		if (*(uint*)((nint)self + 20) < count)
		{
			sbyte* buffer = (sbyte*)@new(count + 1);
			TidyAnsiString(self, true, 0u);
			*(int*)self = (int)buffer;
			*(int*)((nint)self + 20) = (int)count;
		}
		sbyte* text = (sbyte*)StringText(self, 1u);
		MoveAnsiChars(text, ptr, count);
		*(int*)((nint)self + 16) = (int)count;
		text[count] = 0;
		return self;
	}

	internal unsafe static void TidyWideString(std.wide_string* self, bool built, uint newsize)
	{
		if (built && 8u <= *(uint*)((nint)self + 20))
		{
			ushort* ptr = (ushort*)(*(int*)self);
			MoveWideChars((ushort*)self, ptr, newsize);
			DeallocateWide(null, ptr, *(uint*)((nint)self + 20) + 1);
		}
		*(int*)((nint)self + 20) = 7;
		SetWideStringSize(self, newsize);
	}

	internal unsafe static std.wide_string* AssignWideString(std.wide_string* self, std.wide_string* right, uint pos, uint count)
	{
		uint size = WideStringSize(right);
		if (size < pos)
		{
			throw new ArgumentOutOfRangeException(nameof(pos));
		}
		count = Math.Min(count, size - pos);
		if (*(uint*)((nint)self + 20) < count)
		{
			ushort* buffer = (ushort*)@new(count * 2 + 2);
			TidyWideString(self, true, 0u);
			*(int*)self = (int)buffer;
			*(int*)((nint)self + 20) = (int)count;
		}
		MoveWideChars((ushort*)StringText(self, 2u), (ushort*)StringText(right, 2u) + pos, count);
		SetWideStringSize(self, count);
		return self;
	}

	internal unsafe static void CopyEdgeVector(std.edge_vector* self, std.edge_vector* right)
	{
		// A vector of 4-byte edge pointers: first at 0, last at 4, end at 8.
		InitEdgeVectorValue((std.edge_vector_value*)self, null);
		uint count = EdgeVectorSize(right);
		if (count != 0)
		{
			int first = (int)AllocateEdges(null, count);
			memmove((void*)first, (void*)(*(int*)right), count << 2);
			*(int*)self = first;
			*(int*)((nint)self + 4) = *(int*)((nint)self + 8) = first + (int)(count << 2);
		}
	}

	// A tree node: left 0, parent 4, right 8, colour byte 12 (1 black), is-head byte 13, value at 16. The head
	// links to itself while the tree is empty; then its left is the leftmost node, parent the root, right the
	// rightmost, and the leaves' children point at it.
	internal unsafe static void* NewTreeHead(std.vt* self)
	{
		int head = (int)@new(16u);
		*(int*)head = *(int*)(head + 4) = *(int*)(head + 8) = head;
		*(short*)(head + 12) = 0x0101;
		return (void*)head;
	}

	internal unsafe static void* NewTreeHead(std.wq* self)
	{
		return NewTreeHead((std.vt*)self);
	}

	internal unsafe static void IncrementTreeIterator(std.wf* self)
	{
		NextNode((int*)self);
	}

	internal unsafe static void IncrementTreeIterator(std.wg* self)
	{
		NextNode((int*)self);
	}

	internal unsafe static void IncrementTreeIterator(std.wh* self)
	{
		NextNode((int*)self);
	}

	// Steps an iterator to the in-order successor of its node; past the last node it reaches the head.
	private unsafe static void NextNode(int* iterator)
	{
		int node = *iterator;
		int right = *(int*)(node + 8);
		if (*(byte*)(right + 13) == 0)
		{
			for (node = right; *(byte*)(*(int*)node + 13) == 0; node = *(int*)node)
			{
			}
		}
		else
		{
			int parent;
			while (*(byte*)((parent = *(int*)(node + 4)) + 13) == 0 && node == *(int*)(parent + 8))
			{
				node = parent;
			}
			node = parent;
		}
		*iterator = node;
	}
}
