// Members that later issues fill; each names its issue.
using System;

internal partial class Module1
{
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
