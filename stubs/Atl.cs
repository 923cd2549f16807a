// Stand-in for ATL's AtlThrow and CComCriticalSection's Init (InitCriticalSection).
using System.Runtime.InteropServices;

internal partial class Module1
{
	internal static void AtlThrow(int hr)
	{
		throw new COMException(null, hr);
	}

	internal unsafe static int InitCriticalSection(ATL.CComCriticalSection* self)
	{
		// A fresh critical section: all zero but its LockCount at 4, which is -1.
		new System.Span<byte>(self, 24).Clear();
		*(int*)((nint)self + 4) = -1;
		return 0;
	}
}
