// Stand-in for GDI+'s flat API: a native string format is a 16-byte block.
internal partial class Module1
{
	internal unsafe static Gdiplus.Status GdipCloneStringFormat(int format, Gdiplus.GpStringFormat** clone)
	{
		if (format == 0)
		{
			return Gdiplus.Status.InvalidParameter;
		}
		*(int*)clone = (int)memmove(@new(16u), (void*)format, 16u);
		return Gdiplus.Status.Ok;
	}
}
