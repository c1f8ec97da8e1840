// Stand-in for the game's ads service AdMgr (ad SDK not available here): a rewarded video is
// always loaded and reports it was watched, unless a test makes it fail; interstitials show nothing.
using System;
using UnityEngine;

public class AdMgr
{
    static AdMgr instance;

    // Created on first use, so callers that do not wait for it never see null.
    public static AdMgr Instance
    {
        get { return instance ?? (instance = new AdMgr()); }
    }

    // Stand-in only (tests): no rewarded video loaded while false; the next video fails when FailNext.
    public static bool RewardVideoLoaded = true;
    public static bool FailNext;

    // Stand-in only: how many rewarded videos were asked for.
    public static int RewardVideosShown;

    // Stand-in only: back to the defaults above.
    public static void Reset()
    {
        RewardVideoLoaded = true;
        FailNext = false;
        RewardVideosShown = 0;
    }

    public bool IsRewardVideoAdLoaded
    {
        get { return RewardVideoLoaded; }
    }

    // Calls back at once in every outcome: true when watched, false when failed or not loaded.
    public void ShowRewardVideoAd(Action<bool> onFinished)
    {
        bool watched = RewardVideoLoaded && !FailNext;
        FailNext = false;
        if (RewardVideoLoaded)
        {
            RewardVideosShown++;
        }
        Debug.Log("AdMgr: rewarded video " + (watched ? "watched" : "failed"));
        if (onFinished != null)
        {
            onFinished(watched);
        }
    }

    public void ShowInterAd()
    {
        Debug.Log("AdMgr: interstitial");
    }
}
