/*
 * Fills the end-of-match results screen and routes its two buttons back into the game flow.
 * OnEnable shows an interstitial ad unless doubleReward is set, then bumps the saved play counter.
 * It logs the seconds since the stored start timestamp and copies rank, rewards, experience and
 * name into the labels. It also starts a coroutine that logs whether a reward video is loaded.
 * Home and Restart each hide all canvases and call GameCtrl.GameOver with a different branch.
 */
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.UI;

public class CanvasAccount : MonoBehaviour {
    // 当前排名
    public Text txtRank;
    // 获取金币 
    public Text txtMoney; 
    // 获取砖石 
    public Text txtDiamond;
    // 获取的经验
    public Text txtExp;
    // 返回主界面
    public Button btnHome;
    // 再来一局按钮
    public Button btnRestart;

    // 玩家本局名字
    public Text txtName;

    private void OnEnable()
    {
        if (!GamingData.Instance.doubleReward)
        {
            AdMgr.Instance.ShowInterAd();
        }
        
        GA_Ctrl.GA_EVENT("SettlementScreen", "Show", GamingData.Instance.rank);


        // The play count persists across sessions, so the first results screen ever shown stores
        // and logs 1.
        var playcount = PlayerPrefs.GetInt(PrefsString.PLAY_COUNT, 0);
        playcount++;
        PlayerPrefs.SetInt(PrefsString.PLAY_COUNT, playcount);

        GA_Ctrl.GA_EVENT("PlayCount", playcount, 1);

        // Current Unix time in whole seconds, on the same scale as the STARTGAME_TIMESPAN value
        // read below.
        DateTime currUnixTime = DateTime.UtcNow;
        DateTime oldUnixTime = new DateTime(1970, 1, 1, 0, 0, 0);
        System.TimeSpan diff = currUnixTime - oldUnixTime;
        var nowtimespan = (int)diff.TotalSeconds;

        var oldstartgametimespan = PlayerPrefs.GetInt(PrefsString.STARTGAME_TIMESPAN, 0);

        // Elapsed match time in seconds. If no start time was stored, the default 0 makes this the
        // full count of seconds since 1970.
        int timelen = nowtimespan - oldstartgametimespan;
        
        // Exactly one revive selects the revive event name. Zero or any other count uses the
        // normal one.
        if (GamingData.Instance.reviveCount==1)
        {
            GA_Ctrl.GA_EVENT("NormalTimeRevive", timelen, GamingData.Instance.localKillNum);
        }
        else
        {
            GA_Ctrl.GA_EVENT("NormalTime", timelen, GamingData.Instance.localKillNum);
        }
        


        txtRank.text = GamingData.Instance.rank.ToString();
        txtMoney.text = GamingData.Instance.rewardMoney.ToString();
        // The coin sound plays only when some gold was earned; a reward of 0 is silent.
        if (GamingData.Instance.rewardMoney>0)
        {
            MusicCtrl.instance.Coin();
        }
        
        txtDiamond.text = GamingData.Instance.rewardDiamond.ToString();
        txtExp.text = GamingData.Instance.totalExp.ToString();
        // Falls back to the default name when none is saved.
        txtName.text = PlayerPrefs.GetString(PrefsString.NAME, "Plane.io");
        btnHome.onClick.AddListener(OnclickHome);
        btnRestart.onClick.AddListener(OnclickRestart);
        StopCoroutine(CorunLookAD());
        StartCoroutine(CorunLookAD());

    }

    /// <summary>
    /// Waits one frame at a time until the ad manager singleton exists, then logs a single loaded
    /// or not-loaded flag.
    /// </summary>
    IEnumerator CorunLookAD()      //广告显示之前会调用该接口，判断广告是否被加载
    {
        while (AdMgr.Instance == null)
        {
            yield return null;
        }
        if (AdMgr.Instance.IsRewardVideoAdLoaded)
        {
            GA_Ctrl.GA_EVENT("SettlementScreen", "RewardVideoLoaded", true);
        }
        else
        {
            GA_Ctrl.GA_EVENT("SettlementScreen", "RewardVideoLoaded", false);
        }
    }

    private void OnDisable()
    {
        btnHome.onClick.RemoveListener(OnclickHome);
        btnRestart.onClick.RemoveListener(OnclickRestart);
    }

    private void OnclickHome()
    {
        GA_Ctrl.GA_EVENT("SettlementScreen", "HomeBtn", GamingData.Instance.rank);

        MusicCtrl.instance.ButtonClick();

        // FIRST_IN_GAME goes from 1 (the default) to 2 on the first Home press, from 2 to 0 on the
        // second, and then stays 0 because neither branch matches.
        if (PlayerPrefs.GetInt(PrefsString.FIRST_IN_GAME, 1) == 1)
        {
            PlayerPrefs.SetInt(PrefsString.FIRST_IN_GAME, 2);
        }
        else if (PlayerPrefs.GetInt(PrefsString.FIRST_IN_GAME, 1) == 2)
        {
            PlayerPrefs.SetInt(PrefsString.FIRST_IN_GAME, 0);
        }

        // Removing its own listener here means further taps do nothing until OnEnable adds it
        // again.
        btnHome.onClick.RemoveListener(OnclickHome);

        MainCanvasCtrl.instance.HideAllCanvas();
        GameCtrl.instance.GameOver(EnumType.GameOverBranch.toMainCanvas);
    }

    private void OnclickRestart()
    {
        GA_Ctrl.GA_EVENT("SettlementScreen", "RestartBtn", GamingData.Instance.rank);

        MusicCtrl.instance.ButtonClick();
        btnRestart.onClick.RemoveListener(OnclickRestart);
        MainCanvasCtrl.instance.HideAllCanvas();

        GameCtrl.instance.GameOver(EnumType.GameOverBranch.restart);
    }
}
