// The module's own classes that src/Module1.cs calls: CTalretecStringW, Matrix3, the shapes and the memory
// handles.
internal partial class Module1
{
	internal unsafe static void cvl(CTalretecStringW* self, CTalretecStringW* src)
	{
		// A string is a pointer to NUL-terminated UTF-16 text on the heap, null when empty; self gets its own copy.
		ushort* text = (ushort*)(*(int*)src);
		ushort* copy = null;
		if (text != null)
		{
			uint count = 1;
			while (text[count - 1] != 0)
			{
				count++;
			}
			copy = MoveWideChars((ushort*)@new(count * 2), text, count);
		}
		*(int*)self = (int)copy;
	}

	internal unsafe static void cum(CTalretecStringW* self)
	{
		delete((void*)(*(int*)self));
	}

	internal unsafe static void cvn(Talretec.Util.Matrix3* self, Talretec.Util.Matrix3* other)
	{
		// 3x3 doubles.
		memmove(self, other, 72u);
	}

	internal unsafe static void cwc(Talretec.Shape.Pen* self)
	{
		// A pen owns its optional colour effect.
		DeleteColorEffect((std.md*)self);
	}

	internal unsafe static void cwd(Talretec.Shape.ColorEffect* self)
	{
		// A colour effect holds plain values: nothing to release.
	}

	internal unsafe static void cwb(Talretec.Property.PropertyBag.PropertyBagImpl* self)
	{
		// The items (12 bytes each, their bag at 8) at 0 and their count at 4.
		int items = *(int*)self;
		for (int i = 0; i < *(int*)((nint)self + 4); i++)
		{
			DestroySl((Talretec.Memory.sl*)(items + i * 12 + 8));
		}
		delete((void*)items);
	}

	// A handle points at a holder: the object at 0, the reference count at 4. Releasing the handle takes one from
	// the count and returns the holder when that was the last reference; a null holder is skipped.
	private unsafe static void* ReleaseHolder(void* self)
	{
		int holder = *(int*)self;
		if (holder == 0 || --*(int*)(holder + 4) != 0)
		{
			return null;
		}
		return (void*)holder;
	}

	// For the handles whose holder type the module does not name: the object and the holder are freed.
	private unsafe static void ReleasePlainHolder(void* self)
	{
		int* holder = (int*)ReleaseHolder(self);
		if (holder != null)
		{
			delete((void*)*holder);
			delete(holder);
		}
	}

	internal unsafe static void bwi(Talretec.Memory.sl* self)
	{
		void* holder = ReleaseHolder(self);
		if (holder != null)
		{
			DestroyPropertyBagHolder((Talretec.Memory.sl.sm*)holder, 1u);
		}
	}

	internal unsafe static void bwy(Talretec.Memory.me* self)
	{
		void* holder = ReleaseHolder(self);
		if (holder != null)
		{
			DestroyMgHolder((Talretec.Memory.me.mg*)holder, 1u);
		}
	}

	internal unsafe static void bxa(Talretec.Memory.sw* self)
	{
		void* holder = ReleaseHolder(self);
		if (holder != null)
		{
			DestroyPenHolder((Talretec.Memory.sw.sy*)holder, 1u);
		}
	}

	internal unsafe static void bwk(Talretec.Memory.lw* self)
	{
		ReleasePlainHolder(self);
	}

	internal unsafe static void bxb(Talretec.Memory.mj* self)
	{
		ReleasePlainHolder(self);
	}

	internal unsafe static void cco(Talretec.Memory.ux* self)
	{
		ReleasePlainHolder(self);
	}

	internal unsafe static void bzw(Talretec.Memory.me.mg* self)
	{
		delete((void*)(*(int*)self));
	}
}
