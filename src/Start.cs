// The module start: the managed static constructor runs the native initializer through MarkInitialized.
internal partial class Module1
{
	internal static bool initialized;

	// The module's release-factories object, made by CreateReleaseFactories and freed at exit by
	// DestroyReleaseFactories.
	internal unsafe static ATL.CAtlReleaseManagedClassFactories* releaseFactories;

	static Module1()
	{
		MarkInitialized();
	}

	internal unsafe static void CreateReleaseFactories()
	{
		releaseFactories = InitReleaseManagedClassFactories((ATL.CAtlReleaseManagedClassFactories*)@new(1u));
		RegisterModuleExit();
	}

	internal unsafe static void DestroyReleaseFactories()
	{
		delete(releaseFactories);
	}
}
