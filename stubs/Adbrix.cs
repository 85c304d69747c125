// Stand-in for the IGAWorks Adbrix analytics plugin (Android): it records each event it is given
// as a log line, nothing more.
namespace IgaworksUnityAOS
{
    public static class IgaworksUnityPluginAOS
    {
        public static class Adbrix
        {
            public static void retention(string _eventName) => UnityEngine.Debug.Log("Adbrix retention: " + _eventName);
            public static void firstTimeExperience(string _eventName) => UnityEngine.Debug.Log("Adbrix firstTimeExperience: " + _eventName);
        }
    }
}
