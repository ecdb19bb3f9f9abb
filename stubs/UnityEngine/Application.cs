// Stand-in for the Unity engine's Application (see README): levels load at the frame's end through
// the builders a host registers with Engine; OpenURL and Quit are recorded on Engine.
namespace UnityEngine
{
    public static class Application
    {
        internal static int s_loadedLevel = -1;

        public static int loadedLevel
        {
            get { return s_loadedLevel; }
        }

        public static string loadedLevelName
        {
            get { return Engine.LevelName(s_loadedLevel) ?? ""; }
        }

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.WindowsEditor; }
        }

        // The folder exists, as on a device.
        public static string persistentDataPath
        {
            get { System.IO.Directory.CreateDirectory(Engine.PersistentDataPath); return Engine.PersistentDataPath; }
        }

        public static void LoadLevel(string name)
        {
            Engine.RequestLoad(name, false);
        }

        public static void LoadLevel(int index)
        {
            Engine.RequestLoad(Engine.LevelName(index), false);
        }

        public static void LoadLevelAdditive(string name)
        {
            Engine.RequestLoad(name, true);
        }

        public static void OpenURL(string url)
        {
            Engine.OpenedUrl = url;
        }

        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.QuitRequested = true;
        }
    }
}
