using GoogleMobileAds;
using UnityEngine;

// AdMob: the lobby's banner and the rewarded video. Lives across scenes.
public class AdMobManager : MonoBehaviour
{
    private static AdMobManager instance = null;

    public static AdMobManager GetInstance()
    {
        if (instance == null)
        {
            instance = FindObjectOfType<AdMobManager>();
        }
        return instance;
    }

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    // The lobby's banner shows when the menu opens
    void Start()
    {
        ShowBanner();
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void ShowBanner()
    {
        if (MenuManager.Call() != null && MenuManager.Call().GetShowBanner())
        {
            AdNetwork.ShowBanner();
        }
    }

    public void HideBanner()
    {
        AdNetwork.HideBanner();
    }

    public void ShowRewardVideo()
    {
        AdNetwork.ShowRewardedVideo(OnRewardVideoWatched);
    }

    // Reward : one ColorGem, and the video counts for today
    void OnRewardVideoWatched()
    {
        GameInfo.savedata.ColorGem += 1;
        PlayerPrefs.SetInt("ColorGem", GameInfo.savedata.ColorGem);

        GameInfo.nDailyAdCount += 1;
        PlayerPrefs.SetInt("dailyAdCnt", GameInfo.nDailyAdCount);

        if (MenuManager.Call() != null)
        {
            MenuManager.Call().SetCoin();
        }
    }
}
