// Stand-in for the engine's application services (UnityEngine): level loading through the
// builders the host registers, platform and paths set by the host, the simulated clock, the
// screen, and mouse and touch input that the host scripts.
namespace UnityEngine
{
    public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, Android, IPhonePlayer }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string persistentDataPath = ".";
        public static string streamingAssetsPath = "StreamingAssets";
        public static int loadedLevel { get; internal set; }

        /// <summary>The level is replaced at the end of the frame.</summary>
        public static void LoadLevel(int index) { Host.pendingLevel = index; }

        public static void Quit()
        {
            Host.Log("quit");
            Host.quit = true;
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 800;
        private static ScreenOrientation current = ScreenOrientation.LandscapeLeft;

        public static ScreenOrientation orientation
        {
            get { return current; }
            set { if (value != current) Host.Log("orientation set to " + value); current = value; }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static bool mouseDown;
        internal static Touch[] current = new Touch[0];
        public static Vector3 mousePosition { get; internal set; }
        public static bool multiTouchEnabled = true;
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static float GetAxis(string axisName) { return 0; }
        public static int touchCount { get { return current.Length; } }
        public static Touch[] touches { get { return (Touch[])current.Clone(); } }
    }
}
