// Stand-in for OLE automation's BSTR and VARIANT functions. A BSTR points at NUL-terminated UTF-16 text preceded
// by its byte length (4 bytes); its heap block starts 4 bytes before the pointer.
internal partial class Module1
{
	internal unsafe static void SysFreeString(int bstr)
	{
		if (bstr != 0)
		{
			delete((void*)(bstr - 4));
		}
	}

	internal unsafe static int VariantCopy(tagVARIANT* dst, tagVARIANT* src)
	{
		// dst is cleared first, as VariantClear does: a VT_BSTR (8) frees its string, and VT_EMPTY (0) is left.
		if (*(short*)dst == 8)
		{
			SysFreeString(*(int*)((nint)dst + 8));
		}
		*(short*)dst = 0;
		ushort vt = *(ushort*)src;
		if (vt == 9 || (vt >= 12 && vt <= 15) || vt > 23)
		{
			return unchecked((int)0x80020008); // DISP_E_BADVARTYPE
		}
		memmove(dst, src, 16u);
		int bstr = *(int*)((nint)src + 8);
		if (vt == 8 && bstr != 0)
		{
			// The copy gets its own string: the length, the text and its terminator.
			uint size = *(uint*)(bstr - 4) + 6;
			*(int*)((nint)dst + 8) = (int)memmove(@new(size), (void*)(bstr - 4), size) + 4;
		}
		return 0;
	}
}
