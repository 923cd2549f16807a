// The module's own classes that src/Module1.cs calls: CTalretecStringW, Matrix3, the shapes, the memory handles
// and the properties.
internal partial class Module1
{
	internal unsafe static void ConstructStringCopy(CTalretecStringW* self, CTalretecStringW* src)
	{
		// A string is a pointer to NUL-terminated UTF-16 text on the heap, null when empty; self gets its own copy.
		ushort* text = (ushort*)(*(int*)src);
		ushort* copy = null;
		if (text != null)
		{
			uint length = 0;
			while (text[length] != 0)
			{
				length++;
			}
			copy = MoveWideChars((ushort*)@new(length * 2 + 2), text, length + 1);
		}
		*(int*)self = (int)copy;
	}

	internal unsafe static void DestroyString(CTalretecStringW* self)
	{
		delete((void*)(*(int*)self));
	}

	internal unsafe static void AssignMatrix3(Talretec.Util.Matrix3* self, Talretec.Util.Matrix3* other)
	{
		// 3x3 doubles.
		memmove(self, other, 72u);
	}

	internal unsafe static void DestructPen(Talretec.Shape.Pen* self)
	{
		// A pen owns its optional colour effect.
		DeleteColorEffect((std.color_effect_ptr*)self);
	}

	internal unsafe static void DestructColorEffect(Talretec.Shape.ColorEffect* self)
	{
		// A colour effect holds plain values: nothing to release.
	}

	internal unsafe static void DestroyPropertyBagImpl(Talretec.Property.PropertyBag.PropertyBagImpl* self)
	{
		// The items (12 bytes each, their bag at 8) at 0 and their count at 4.
		int items = *(int*)self;
		for (int i = 0; i < *(int*)((nint)self + 4); i++)
		{
			DestroyPropertyBagHandle((Talretec.Memory.PropertyBagHandle*)(items + i * 12 + 8));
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

	internal unsafe static void ReleasePropertyBagHandle(Talretec.Memory.PropertyBagHandle* self)
	{
		void* holder = ReleaseHolder(self);
		if (holder != null)
		{
			DestroyPropertyBagHolder((Talretec.Memory.PropertyBagHandle.Holder*)holder, 1u);
		}
	}

	internal unsafe static void ReleaseMe(Talretec.Memory.me* self)
	{
		void* holder = ReleaseHolder(self);
		if (holder != null)
		{
			DestroyMeHolder((Talretec.Memory.me.Holder*)holder, 1u);
		}
	}

	internal unsafe static void ReleasePenHandle(Talretec.Memory.PenHandle* self)
	{
		void* holder = ReleaseHolder(self);
		if (holder != null)
		{
			DestroyPenHolder((Talretec.Memory.PenHandle.Holder*)holder, 1u);
		}
	}

	internal unsafe static void ReleaseLw(Talretec.Memory.lw* self)
	{
		ReleasePlainHolder(self);
	}

	internal unsafe static void ReleaseMj(Talretec.Memory.mj* self)
	{
		ReleasePlainHolder(self);
	}

	internal unsafe static void ReleaseUx(Talretec.Memory.ux* self)
	{
		ReleasePlainHolder(self);
	}

	internal unsafe static void DeleteMeObject(Talretec.Memory.me.Holder* self)
	{
		delete((void*)(*(int*)self));
	}

	internal unsafe static bool PropertyIdEquals(Talretec.Property.Property* self, Talretec.Property.Property* other)
	{
		// A property is an id at 0 and a value at 4.
		return *(int*)self == *(int*)other;
	}

	internal unsafe static int ComparePropertyIds(Talretec.Property.Property* self, Talretec.Property.Property* other)
	{
		// 1 when self's id is lower, -1 when it is higher.
		int id = *(int*)self;
		int otherId = *(int*)other;
		return (id < otherId) ? 1 : ((id > otherId) ? (-1) : 0);
	}

	internal unsafe static bool PropertyValueEquals(Talretec.Property.Property* self, Talretec.Property.Property* other)
	{
		return *(int*)((nint)self + 4) == *(int*)((nint)other + 4);
	}

	internal unsafe static bool PropertyValueLess(Talretec.Property.Property* self, Talretec.Property.Property* other)
	{
		return *(int*)((nint)self + 4) < *(int*)((nint)other + 4);
	}

	// A bag's items (12 bytes each, in increasing id) and their count: its holder points at the impl, which
	// holds the array at 0 and the count at 4. A bag without a holder is empty.
	internal unsafe static int BagItems(Talretec.Property.PropertyBag* bag, out int count)
	{
		int* impl = (*(int*)bag == 0) ? null : (int*)(*(int*)(*(int*)bag));
		count = (impl == null) ? 0 : impl[1];
		return (impl == null) ? 0 : impl[0];
	}

	internal unsafe static bool PropertyBagItemsEqual(Talretec.Property.PropertyBag* left, Talretec.Property.PropertyBag* right)
	{
		int items = BagItems(left, out int count);
		int others = BagItems(right, out int otherCount);
		if (count != otherCount)
		{
			return false;
		}
		for (int i = 0; i < count; i++)
		{
			if (!PropertyEquals((Talretec.Property.PropertyItem*)(items + i * 12), (Talretec.Property.Property*)(others + i * 12)))
			{
				return false;
			}
		}
		return true;
	}

	internal unsafe static bool PropertyBagLess(Talretec.Property.PropertyBag* left, Talretec.Property.PropertyBag* right)
	{
		// Lexicographic, a proper prefix being less.
		int items = BagItems(left, out int count);
		int others = BagItems(right, out int otherCount);
		for (int i = 0; i < count && i < otherCount; i++)
		{
			if (PropertyLess((Talretec.Property.PropertyItem*)(items + i * 12), (Talretec.Property.Property*)(others + i * 12)))
			{
				return true;
			}
			if (PropertyLess((Talretec.Property.PropertyItem*)(others + i * 12), (Talretec.Property.Property*)(items + i * 12)))
			{
				return false;
			}
		}
		return count < otherCount;
	}

	internal unsafe static void MergePropertyItem(Talretec.Property.PropertyItem* self, Talretec.Property.PropertyItem* other, bool forcedDefault)
	{
		if (forcedDefault)
		{
			*(int*)((nint)self + 4) = *(int*)((nint)other + 4);
		}
		// Self's bag gets a holder (one reference) and an empty impl when it had none.
		int* holder = (int*)(*(int*)((nint)self + 8));
		if (holder == null)
		{
			holder = (int*)@new(8u);
			holder[0] = 0;
			holder[1] = 1;
			*(int*)((nint)self + 8) = (int)holder;
		}
		if (holder[0] == 0)
		{
			int* empty = (int*)@new(8u);
			empty[0] = empty[1] = 0;
			holder[0] = (int)empty;
		}
		int* impl = (int*)holder[0];
		int others = BagItems(PropertyBagOf(other), out int otherCount);
		for (int j = 0; j < otherCount; j++)
		{
			Talretec.Property.Property* item = (Talretec.Property.Property*)(others + j * 12);
			int items = impl[0];
			int count = impl[1];
			int i = 0;
			while (i < count && ComparePropertyIds((Talretec.Property.Property*)(items + i * 12), item) == 1)
			{
				i++;
			}
			if (i < count && PropertyIdEquals((Talretec.Property.Property*)(items + i * 12), item))
			{
				MergeProperty((Talretec.Property.PropertyItem*)(items + i * 12), item, forcedDefault);
				continue;
			}
			// An item that self lacks goes in at its place and shares its bag.
			int array = (int)@new((uint)(count + 1) * 12u);
			memmove((void*)array, (void*)items, (uint)i * 12u);
			memmove((void*)(array + i * 12), item, 12u);
			memmove((void*)(array + i * 12 + 12), (void*)(items + i * 12), (uint)(count - i) * 12u);
			int bag = *(int*)((nint)item + 8);
			if (bag != 0)
			{
				(*(int*)(bag + 4))++;
			}
			delete((void*)items);
			impl[0] = array;
			impl[1] = count + 1;
		}
	}
}
