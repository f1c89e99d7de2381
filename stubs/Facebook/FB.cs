// Stand-in for the Facebook SDK's FB.Init, which MenuScript calls: sign-in is not rebuilt, so it
// only reports that the SDK is ready by calling the init callback.
public static class FB
{
	public static void Init(System.Action onInitComplete, System.Action<bool> onHideUnity)
	{
		onInitComplete();
	}
}
