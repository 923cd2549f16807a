// Stand-ins for the Windows side's types (ATL, GDI+, poly2tri, the C++ standard library, OLE, the registry):
// layouts only, sized as in the x86 build.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct tagVARIANT { }
internal struct HKEY__ { }

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CComVariant { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CRegKey { }
	internal struct CAtlTransactionManager { }
	internal struct CAtlReleaseManagedClassFactories { }
	[StructLayout(LayoutKind.Sequential, Size = 44)] internal struct _ATL_WIN_MODULE70 { }
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CComCriticalSection { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CFileTimeSpan { }
	[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct WideArray { }
	internal struct CComTypeInfoHolder
	{
		[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct stringdispid { }
	}
}

namespace Gdiplus
{
	/// <summary>
	/// Only two values are defined here, with GDI+'s numbers; GDI+'s Status has many more, such as
	/// GenericError (1) and OutOfMemory (3).
	/// </summary>
	internal enum Status { Ok = 0, InvalidParameter = 2 }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Size { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SizeF { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Point { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PointF { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct StringFormat { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct GraphicsPath { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct GpStringFormat { }
	internal struct GpPath { }
}

namespace p2t
{
	[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct Point { }
	internal struct Edge { }
}

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct exception_ptr { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _Container_base12 { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _Iterator_base12 { }
	internal struct _Container_base0 { }
	internal struct kl { }
	internal struct kt { }
	internal struct _Ignore { }
	internal struct vj { }
	internal struct ml { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct exception { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct logic_error { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct invalid_argument { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct runtime_error { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _System_error { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct system_error { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct error_category { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct error_code { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct error_condition { }
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ansi_string { }
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct wide_string { }
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ansi_string_value { }
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ansi_string_value_base { }
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct wide_string_value { }
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct wide_string_value_base { }
	internal struct ansi_allocator { }
	internal struct wrapped_ansi_allocator { }
	internal struct wide_allocator { }
	internal struct wrapped_wide_allocator { }
	internal struct edge_allocator { }
	internal struct wrapped_edge_allocator { }
	[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct edge_vector { }
	[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct edge_vector_value { }
	[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ur { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct edge_iterator { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bh { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct az { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ba { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct wf { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct wg { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct wh { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct item_type_ptr { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct color_effect_ptr { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ml_ptr { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct pen_ptr { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct string_ptr { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct uk { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct vt { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct wq { }
	internal struct ios_base
	{
		[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct failure { }
	}
}
