// Stand-in for the C runtime that the module was linked with: the heap, memmove, _hypot, _atexit_m, exception_ptr's
// copy and RaiseException. The heap hands out blocks from one arena mapped below 2 GB, as a 32-bit process's heap
// does, so that their addresses fit the module's 4-byte pointer fields.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1
{
	[DllImport("libc")]
	private static extern nint mmap(nint addr, nuint length, int prot, int flags, int fd, nint offset);

	// 256 MB at 256 MB, read and write (3), private and anonymous (0x22).
	private const int ArenaStart = 0x10000000, ArenaSize = 0x10000000;

	private static readonly object heapLock = new object();

	private static readonly HashSet<nint> liveBlocks = new HashSet<nint>();

	private static nint arena, arenaTop;

	internal unsafe static void* @new(uint size)
	{
		lock (heapLock)
		{
			if (arena == 0)
			{
				nint start = mmap(ArenaStart, ArenaSize, 3, 0x22, -1, 0);
				if (start == -1 || start > int.MaxValue - ArenaSize)
				{
					throw new OutOfMemoryException("no arena below 2 GB");
				}
				arena = arenaTop = start;
			}
			// Each block is rounded up to 8 bytes, and a zero size still gets its own.
			nint block = arenaTop;
			if (block + (nint)size + 8 > arena + ArenaSize)
			{
				return null;
			}
			arenaTop = block + (((nint)size + 8) & ~7);
			liveBlocks.Add(block);
			return (void*)block;
		}
	}

	internal unsafe static void delete(void* block)
	{
		lock (heapLock)
		{
			// As a debug heap stops on a double free.
			if (block != null && !liveBlocks.Remove((nint)block))
			{
				throw new InvalidOperationException("not a live heap block");
			}
		}
	}

	internal unsafe static void free(uint block)
	{
		delete((void*)block);
	}

	internal unsafe static void* memmove(void* dst, void* src, uint count)
	{
		Buffer.MemoryCopy(src, dst, count, count);
		return dst;
	}

	internal static double _hypot(double x, double y)
	{
		return double.Hypot(x, y);
	}

	internal unsafe static int _atexit_m(delegate*<void> function)
	{
		AppDomain.CurrentDomain.ProcessExit += (sender, e) => function();
		return 0;
	}

	internal unsafe static void __ExceptionPtrCopy(void* dst, void* src)
	{
		// The exception object at 0, a pointer to its shared reference count at 4.
		*(long*)dst = *(long*)src;
		int* count = (int*)(*(int*)((nint)src + 4));
		if (count != null)
		{
			Interlocked.Increment(ref *count);
		}
	}

	internal static void RaiseException(uint code, uint flags, uint n, int args)
	{
		throw new ExternalException($"exception 0x{code:X8}", (int)code);
	}
}
