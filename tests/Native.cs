// Objects for the tests from the module's heap, texts, and the check that a function freed a block.
using System;
using System.Text;
using Xunit;

internal static unsafe class Native
{
	internal static T* New<T>() where T : unmanaged
	{
		return (T*)Module1.@new((uint)sizeof(T));
	}

	internal static sbyte* Ansi(string text)
	{
		sbyte* ptr = (sbyte*)Module1.@new((uint)text.Length + 1);
		Encoding.ASCII.GetBytes(text + "\0").CopyTo(new Span<byte>(ptr, text.Length + 1));
		return ptr;
	}

	internal static ushort* Wide(string text)
	{
		ushort* ptr = (ushort*)Module1.@new((uint)text.Length * 2 + 2);
		(text + "\0").CopyTo(new Span<char>(ptr, text.Length + 1));
		return ptr;
	}

	internal static int[] Ints(void* ptr, int count)
	{
		return new Span<int>(ptr, count).ToArray();
	}

	// The heap stand-in throws on a block that is not live, so a block a function freed cannot be freed again.
	internal static void AssertFreed(void* block)
	{
		Assert.Throws<InvalidOperationException>(() => Module1.delete(block));
	}
}
