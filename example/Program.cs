// The start: plays the Unity player's part for the title scene. It builds the scene's objects as
// the scene holds them, steps frames, taps the screen, and prints where the title goes and the
// music that plays there. Progress (PlayerPrefs) is kept under $UNITY_DATA_DIR.
using System;
using UnityEngine;

static class Program
{
    static void Main()
    {
        Host.Build(() =>
        {
            new GameObject("DataManager").AddComponent<DataManager>();

            var sceneChanger = new GameObject("SceneChanger");
            sceneChanger.AddComponent<SceneChanger>().anim = sceneChanger.AddComponent<Animator>();

            var bgm = new GameObject("BGMManager");
            bgm.AddComponent<AudioSource>();
            bgm.AddComponent<BGMManager>();

            new GameObject("Login_Manager").AddComponent<GoogleManager>();

            var title = new GameObject("Title_Main");
            title.AddComponent<StartSceneManager>().anim = title.AddComponent<Animator>();
        });

        Host.Run(1f);
        Console.WriteLine("Title shown; tapping the screen");
        Host.PressMouse(0);
        for (int frame = 0; frame < 600 && Host.Scene == ""; frame++) Host.Step();

        Console.WriteLine("Title -> " + Host.Scene);
        Console.WriteLine("Music: " + BGMManager.Call().AS.clip.name);
        Console.WriteLine("FirstTutorial = " + PlayerPrefs.GetInt("FirstTutorial"));
    }
}
