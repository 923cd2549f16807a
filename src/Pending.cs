// Members that later issues fill; each names its issue.
using System;

internal partial class Module1
{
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
