// Members that later issues fill; each names its issue.
using System;

internal partial class Module1
{
	internal unsafe static void bvr(std.ce* self, bool built, uint newsize)
	{
		throw new NotImplementedException("C++ library stand-ins");
	}

	internal unsafe static std.ce* btx(std.ce* self, std.ce* right, uint pos, uint count)
	{
		throw new NotImplementedException("C++ library stand-ins");
	}

	internal unsafe static std.ce* btx(std.ce* self, sbyte* ptr, uint count)
	{
		throw new NotImplementedException("C++ library stand-ins");
	}

	internal unsafe static void bvz(std.cf* self, bool built, uint newsize)
	{
		throw new NotImplementedException("C++ library stand-ins");
	}

	internal unsafe static std.cf* bvx(std.cf* self, std.cf* right, uint pos, uint count)
	{
		throw new NotImplementedException("C++ library stand-ins");
	}

	internal unsafe static void buv(std.sq* self, std.sq* right)
	{
		throw new NotImplementedException("C++ library stand-ins");
	}

	internal unsafe static void ctg(std._Container_base0* self)
	{
		throw new NotImplementedException("C++ library stand-ins");
	}

	internal unsafe static void cvc()
	{
		throw new NotImplementedException("C++ library stand-ins");
	}

	internal unsafe static void* chc(std.vt* self)
	{
		throw new NotImplementedException("C++ library stand-ins");
	}

	internal unsafe static void* chj(std.wq* self)
	{
		throw new NotImplementedException("C++ library stand-ins");
	}

	internal unsafe static void ccl(std.wf* self)
	{
		throw new NotImplementedException("C++ library stand-ins");
	}

	internal unsafe static void ccr(std.wg* self)
	{
		throw new NotImplementedException("C++ library stand-ins");
	}

	internal unsafe static void ccu(std.wh* self)
	{
		throw new NotImplementedException("C++ library stand-ins");
	}

	internal unsafe static void cvl(CTalretecStringW* self, CTalretecStringW* src)
	{
		throw new NotImplementedException("The module's own strings, matrices, shapes and memory handles");
	}

	internal unsafe static void cum(CTalretecStringW* self)
	{
		throw new NotImplementedException("The module's own strings, matrices, shapes and memory handles");
	}

	internal unsafe static void cvn(Talretec.Util.Matrix3* self, Talretec.Util.Matrix3* other)
	{
		throw new NotImplementedException("The module's own strings, matrices, shapes and memory handles");
	}

	internal unsafe static void cwc(Talretec.Shape.Pen* self)
	{
		throw new NotImplementedException("The module's own strings, matrices, shapes and memory handles");
	}

	internal unsafe static void cwd(Talretec.Shape.ColorEffect* self)
	{
		throw new NotImplementedException("The module's own strings, matrices, shapes and memory handles");
	}

	internal unsafe static void cwb(Talretec.Property.PropertyBag.PropertyBagImpl* self)
	{
		throw new NotImplementedException("The module's own strings, matrices, shapes and memory handles");
	}

	internal unsafe static void bwi(Talretec.Memory.sl* self)
	{
		throw new NotImplementedException("The module's own strings, matrices, shapes and memory handles");
	}

	internal unsafe static void bwk(Talretec.Memory.lw* self)
	{
		throw new NotImplementedException("The module's own strings, matrices, shapes and memory handles");
	}

	internal unsafe static void bwy(Talretec.Memory.me* self)
	{
		throw new NotImplementedException("The module's own strings, matrices, shapes and memory handles");
	}

	internal unsafe static void bxa(Talretec.Memory.sw* self)
	{
		throw new NotImplementedException("The module's own strings, matrices, shapes and memory handles");
	}

	internal unsafe static void bxb(Talretec.Memory.mj* self)
	{
		throw new NotImplementedException("The module's own strings, matrices, shapes and memory handles");
	}

	internal unsafe static void cco(Talretec.Memory.ux* self)
	{
		throw new NotImplementedException("The module's own strings, matrices, shapes and memory handles");
	}

	internal unsafe static void bzw(Talretec.Memory.me.mg* self)
	{
		throw new NotImplementedException("The module's own strings, matrices, shapes and memory handles");
	}

	internal unsafe static bool cvu(Talretec.Property.Property* self, Talretec.Property.Property* other)
	{
		throw new NotImplementedException("Properties");
	}

	internal unsafe static int cvv(Talretec.Property.Property* self, Talretec.Property.Property* other)
	{
		throw new NotImplementedException("Properties");
	}

	internal unsafe static bool cvq(Talretec.Property.Property* self, Talretec.Property.Property* other)
	{
		throw new NotImplementedException("Properties");
	}

	internal unsafe static bool cvr(Talretec.Property.Property* self, Talretec.Property.Property* other)
	{
		throw new NotImplementedException("Properties");
	}

	internal unsafe static bool cvx(Talretec.Property.PropertyBag* left, Talretec.Property.PropertyBag* right)
	{
		throw new NotImplementedException("Properties");
	}

	internal unsafe static bool cvy(Talretec.Property.PropertyBag* left, Talretec.Property.PropertyBag* right)
	{
		throw new NotImplementedException("Properties");
	}

	internal unsafe static void bsy(Talretec.Property.lv* self, Talretec.Property.lv* other, bool forcedDefault)
	{
		throw new NotImplementedException("Properties");
	}
}
