// Stand-in for Google Play Games services: it signs in a local player, records unlocked
// achievements and the opening of the achievements view, and keeps the cloud save in files under
// Application.persistentDataPath/CloudSave, so a save and a later load in another run give back the
// same data. No server is reached.
using System;
using System.Collections.Generic;
using System.IO;

namespace GooglePlayGames
{
    public static class PlayGames
    {
        public static bool SignedIn { get; private set; }
        public static readonly List<string> UnlockedAchievements = new List<string>();
        public static int AchievementsViewOpened { get; private set; }

        internal static void Reset()
        {
            SignedIn = false;
            UnlockedAchievements.Clear();
            AchievementsViewOpened = 0;
        }

        public static void SignIn(Action<bool> onResult)
        {
            SignedIn = true;
            onResult(true);
        }

        public static void UnlockAchievement(string id)
        {
            if (SignedIn && !UnlockedAchievements.Contains(id)) UnlockedAchievements.Add(id);
        }

        public static void ShowAchievements()
        {
            if (SignedIn) AchievementsViewOpened++;
        }

        static string SaveFile(string name) =>
            Path.Combine(Directory.CreateDirectory(Path.Combine(UnityEngine.Application.persistentDataPath, "CloudSave")).FullName, name);

        public static void Save(string name, byte[] data, Action<bool> onDone)
        {
            if (SignedIn) File.WriteAllBytes(SaveFile(name), data);
            onDone(SignedIn);
        }

        public static void Load(string name, Action<bool, byte[]> onDone)
        {
            bool found = SignedIn && File.Exists(SaveFile(name));
            onDone(found, found ? File.ReadAllBytes(SaveFile(name)) : null);
        }
    }
}
