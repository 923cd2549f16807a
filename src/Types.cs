// The module's own types, sized as in the x86 build.
using System.Runtime.InteropServices;

/// <summary>
/// The four bytes are the text pointer that DestroyString frees, so a byte copy of the struct would
/// free one block twice; copies go through ConstructStringCopy.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CTalretecStringW { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct TalretecUnicodeIterator { }
[StructLayout(LayoutKind.Sequential, Size = 520)] internal struct CTalretecPath { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ul { }

namespace Talretec.Type
{
	internal struct Uncopyable { }
}

namespace Talretec.Util
{
	/// <summary>
	/// Nine doubles, 9 × 8 = 72 bytes; AssignMatrix3 copies this fixed count, so the size and that
	/// count must change together.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 72)] internal struct Matrix3 { }
	[StructLayout(LayoutKind.Sequential, Size = 72)] internal struct Transform2D { }
}

namespace Talretec.Property
{
	/// <summary>
	/// An int id at 0 and an int value at 4, compared separately by the id functions and the value
	/// functions.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Property { }
	/// <summary>
	/// A Property followed by its bag's holder pointer at 8; bag arrays step by these 12 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct PropertyItem { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct PropertyBag
	{
		/// <summary>
		/// The item array at 0 and its count at 4; MergePropertyItem replaces the array with a
		/// fresh allocation on every insert.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PropertyBagImpl { }
	}
	internal struct PropertyBagRestorer
	{
		internal struct ItemTypeImpl { }
	}
}

namespace Talretec.Shape
{
	internal struct ColorEffect { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct Pen { }
}

namespace Talretec.Memory
{
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct OwnedString { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct lw { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct mj { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ux { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct PropertyBagHandle
	{
		/// <summary>
		/// The object at 0 and its reference count at 4, as ReleaseHolder reads them.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Holder { }
	}
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct me
	{
		[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Holder { }
		[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct List { }
	}
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct PenHandle
	{
		[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct Holder { }
		[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct List { }
	}
}

namespace Talretec.Collection
{
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct su { }
}

namespace TalretecOfficeUtil
{
	internal struct JajunPara { }
}

namespace TalretecOfficeUtil.Orthography
{
	[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct ForeignWordInfo { }
}
