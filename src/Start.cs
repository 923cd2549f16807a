// The module start: the managed static constructor runs the native initializer through MarkInitialized.
internal partial class Module1
{
	internal static bool alr;

	// The module's release-factories object, made by bkf and freed at exit by bpj.
	internal unsafe static ATL.CAtlReleaseManagedClassFactories* releaseFactories;

	static Module1()
	{
		MarkInitialized();
	}

	internal unsafe static void bkf()
	{
		releaseFactories = InitReleaseManagedClassFactories((ATL.CAtlReleaseManagedClassFactories*)@new(1u));
		RegisterModuleExit();
	}

	internal unsafe static void bpj()
	{
		delete(releaseFactories);
	}
}
