/*
 * Tests check that copies and owning wrappers of strings, word info, pens, colour effects and
 * ref-counted holders manage their own heap blocks. Objects are laid out by hand at fixed offsets
 * and passed to the native calls. The tests then check which blocks AssertFreed reports as
 * released and which pointers are left zero. Ownership moves are checked from both sides: the
 * source ends empty, and the target hands back or frees exactly what it received.
 */
using System;
using Xunit;
using static Native;

public unsafe class TalretecTests
{
	[Fact]
	public void StringsCopyTheirOwnText()
	{
		CTalretecStringW* source = New<CTalretecStringW>(), copy = New<CTalretecStringW>();
		*(int*)source = (int)Wide("word");
		*(int*)copy = 5;
		Assert.True(Module1.CopyString(copy, source) == copy);
		// The copy holds a freshly allocated text, not the source's pointer.
		Assert.NotEqual(*(int*)source, *(int*)copy);
		Assert.Equal("word", new string((char*)*(int*)copy));
		TalretecOfficeUtil.Orthography.ForeignWordInfo* info = New<TalretecOfficeUtil.Orthography.ForeignWordInfo>();
		int[] texts = { (int)Wide("a"), (int)Wide("bc"), 0, (int)Wide("def") };
		texts.CopyTo(new Span<int>(info, 4));
		int* infoCopy = (int*)Module1.CopyForeignWordInfo(New<TalretecOfficeUtil.Orthography.ForeignWordInfo>(), info);
		// The null text in slot 2 stays null, while slots 0, 1 and 3 get new blocks with equal
		// text.
		Assert.Equal(0, infoCopy[2]);
		foreach (int i in new[] { 0, 1, 3 })
		{
			Assert.NotEqual(texts[i], infoCopy[i]);
			Assert.Equal(new string((char*)texts[i]), new string((char*)infoCopy[i]));
		}
		std.string_ptr* owner = New<std.string_ptr>();
		Module1.AttachStringPtr(owner, copy);
		// Release hands back the pointer and zeroes the owner, so nothing is freed.
		Assert.True(Module1.ReleaseStringPtr(owner) == copy);
		Assert.Equal(0, *(int*)owner);
		// The text pointer is saved before deletion so its block can be checked as freed
		// afterwards.
		int text = *(int*)copy;
		Module1.AttachStringPtr(owner, copy);
		// Deleting through the owner frees both the string object and its text block.
		Module1.DeleteOwnedStringPtr(owner);
		AssertFreed(copy);
		AssertFreed((void*)text);
		Talretec.Memory.OwnedString* owned = New<Talretec.Memory.OwnedString>();
		*(int*)owned = (int)source;
		Assert.True(Module1.OwnedStringPtr(owned) == source);
		text = *(int*)source;
		Module1.DeleteOwnedString(owned);
		AssertFreed(source);
		AssertFreed((void*)text);
	}

	[Fact]
	public void PensFreeTheirColourEffect()
	{
		std.pen_ptr* owner = New<std.pen_ptr>();
		Talretec.Shape.Pen* pen = New<Talretec.Shape.Pen>();
		Talretec.Shape.ColorEffect* effect = New<Talretec.Shape.ColorEffect>();
		*(int*)pen = (int)effect;
		*(int*)owner = (int)pen;
		// Deleting the pen's owner frees the pen and also the colour effect stored at the pen's
		// offset 0.
		Module1.DeletePen(owner);
		AssertFreed(pen);
		AssertFreed(effect);
		// Deleting an owner that was never set must not fail.
		Module1.DeleteColorEffect(New<std.color_effect_ptr>());
		pen = New<Talretec.Shape.Pen>();
		// With flag 0 the object is destroyed but kept; with flag 1 it is also freed. The object's
		// address is returned in both cases.
		Assert.True(Module1.DestroyPen(pen, 0) == pen);
		Assert.True(Module1.DestroyPen(pen, 1) == pen);
		AssertFreed(pen);
		effect = New<Talretec.Shape.ColorEffect>();
		Assert.True(Module1.DestroyColorEffect(effect, 0) == effect);
		Assert.True(Module1.DestroyColorEffect(effect, 1) == effect);
		AssertFreed(effect);
		std.color_effect_ptr* effectOwner = New<std.color_effect_ptr>(), effectCopy = New<std.color_effect_ptr>();
		*(int*)effectOwner = 5;
		Module1.MoveColorEffectPtr(effectCopy, effectOwner);
		// Moving an owner onto itself keeps its pointer, as the release of 5 below shows.
		Module1.MoveColorEffectPtr(effectCopy, effectCopy);
		Assert.Equal(0, *(int*)effectOwner);
		Assert.Equal(5, (int)Module1.ReleaseColorEffectPtr(effectCopy));
		Assert.Equal(0, *(int*)effectCopy);
	}

	[Fact]
	public void HoldersGoWithTheirLastHandle()
	{
		// Each object points at a block: a bag's item array, a pen's colour effect, or nothing that it owns.
		(Action<nint> destroy, bool freesWhatItPointsAt)[] handles =
		{
			(h => Module1.DestroyPropertyBagHandle((Talretec.Memory.PropertyBagHandle*)h), true), (h => Module1.DestroyMe((Talretec.Memory.me*)h), false),
			(h => Module1.DestroyPenHandle((Talretec.Memory.PenHandle*)h), true), (h => Module1.DestroyLw((Talretec.Memory.lw*)h), false),
			(h => Module1.DestroyMj((Talretec.Memory.mj*)h), false), (h => Module1.DestroyUx((Talretec.Memory.ux*)h), false),
		};
		foreach ((Action<nint> destroy, bool freesWhatItPointsAt) in handles)
		{
			int* block = (int*)Module1.@new(12), item = (int*)Module1.@new(8), holder = (int*)Module1.@new(12), handle = New<int>();
			new[] { (int)block, 1 }.CopyTo(new Span<int>(item, 2));
			// The holder's words are the item pointer, a count of 2 and a 1. The first destroy
			// only lowers the count to 1, and the second frees the holder and the item.
			new[] { (int)item, 2, 1 }.CopyTo(new Span<int>(holder, 3));
			*handle = (int)holder;
			destroy((nint)handle);
			Assert.Equal(1, holder[1]);
			destroy((nint)handle);
			AssertFreed(holder);
			AssertFreed(item);
			// Only the bag and pen handles also free the block that the item points at; for the
			// rest, the test frees that block itself.
			if (freesWhatItPointsAt)
			{
				AssertFreed(block);
			}
			else
			{
				Module1.delete(block);
			}
			*handle = 0;
			// A handle holding zero must be accepted by every destroy call.
			destroy((nint)handle);
		}
		Talretec.Memory.PenHandle.Holder* penHolder = New<Talretec.Memory.PenHandle.Holder>();
		Talretec.Shape.Pen* pen = New<Talretec.Shape.Pen>();
		*(int*)penHolder = (int)pen;
		Module1.DeleteOwnedPen(penHolder);
		// A null argument must be accepted.
		Module1.DestroyJajunPara(null);
		Module1.delete(pen);
	}
}
