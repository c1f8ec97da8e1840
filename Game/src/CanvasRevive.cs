/*
 * Runs the revive offer screen. OnEnable hooks the close and watch-ad buttons and starts an
 * endless heart pulse. It also starts a countdown of about eleven seconds that presses close when
 * it ends, and logs whether a reward video is loaded. Closing ends with the reward branch.
 * Watching an ad ends with revive on success or reward on failure, and raises reviveCount either
 * way, so the ad path runs only while the count is below 1.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/** 
 *  复活界面控制
 */
public class CanvasRevive : MonoBehaviour
{
    //右下角复活倒计时闪烁
    public Transform heart;
    //关闭按钮
    public Button btnReviveClose;
    //观看视频按钮
    public Button btnReviveLookAD;

    public Text  skillcooltext;

    public Image skillcoolImage;
    //右上角倒计时文字
    public Text CountdownText;

    /// <summary>
    /// Kept so the watch-ad handler can stop the countdown. The ad coroutines are not tracked.
    /// </summary>
    private Coroutine countDownCoroutine;

    void OnEnable()
    {
        GA_Ctrl.GA_EVENT("ReviveScreen", "Show", GamingData.Instance.rank);

        btnReviveClose.onClick.AddListener(OnclickReviveClose);
        btnReviveLookAD.onClick.AddListener(OnclickReviveLookAD);

        // Killing old tweens first keeps a second enable from running two pulse chains on the same
        // transform.
        heart.DOKill();
        heart.DOScale(new Vector3(1.2f, 1.2f, 1), 1.5f).OnComplete(compBig);
        
        countDownCoroutine = StartCoroutine(CountDown());

        StopCoroutine(CorunLoaded());
        StartCoroutine(CorunLoaded());
    }

    IEnumerator CorunLoaded()
    {
        while (AdMgr.Instance == null)
        {
            yield return null;
        }
        if (AdMgr.Instance.IsRewardVideoAdLoaded)
        {
            GA_Ctrl.GA_EVENT("ReviveScreen", "RewardVideoLoaded", true);
        }
        else
        {
            GA_Ctrl.GA_EVENT("ReviveScreen", "RewardVideoLoaded", false);
        }
    }

    void OnDisable()
    {
        heart.DOKill();
        btnReviveClose.onClick.RemoveListener(OnclickReviveClose);
        btnReviveLookAD.onClick.RemoveListener(OnclickReviveLookAD);
    }

    //点击关闭
    private void OnclickReviveClose()
    {
        GA_Ctrl.GA_EVENT("ReviveScreen", "ContinueBtn", GamingData.Instance.rank);

        MusicCtrl.instance.ButtonClick();
        GameCtrl.instance.GameOver(EnumType.GameOverBranch.reward);
    }

    //观看视频复活
    private void OnclickReviveLookAD()
    {
        GA_Ctrl.GA_EVENT("ReviveScreen", "ReviveWatchVideoBtn", GamingData.Instance.rank);

        // The countdown stops before the reviveCount check, so once a revive has been used, a tap
        // here stops the timer and does nothing else.
        if (countDownCoroutine != null)
        {
            StopCoroutine(countDownCoroutine);
        }
        if (GamingData.Instance.reviveCount < 1)
        {
            MusicCtrl.instance.ButtonClick();
            skillcooltext.text = "0";
            skillcoolImage.fillAmount = 0f;

            //广告需要统一调用

            StopCoroutine(CorunLookAD());
            StartCoroutine(CorunLookAD());
            
            
        }
    }

    IEnumerator CorunLookAD()
    {
        while (AdMgr.Instance == null)
        {
            yield return null;
        }
        Debug.LogWarning("Show AD CanvasReward3");
        MusicCtrl.instance.StopAudioSource();
        AdMgr.Instance.ShowRewardVideoAd(LookAD);
    }

    /// <summary>
    /// A true obj means the video reward was earned and play continues with revive; otherwise it
    /// falls back to the reward branch. The music muted before the ad resumes in both cases.
    /// </summary>
    private void LookAD(bool obj)
    {
        Debug.Log("Reward Show AD obj value:" + obj);
        if (obj)
        {
            GameCtrl.instance.GameOver(EnumType.GameOverBranch.revive);
            GamingData.Instance.reviveCount++;
        }
        else
        {
            GamingData.Instance.reviveCount++;
            GameCtrl.instance.GameOver(EnumType.GameOverBranch.reward);
        }

        MusicCtrl.instance.StartAudioSource();
    }

    private IEnumerator CountDown()
    {
        // Shows 10 down to 0, one number per second. After 0 has been shown for a second the close
        // button's click is invoked, about 11 seconds after enable.
        for (var i = 10; i>-1; i--)
        {
            CountdownText.text = i.ToString();
            yield return new WaitForSeconds(1f);
            if (i <= 0)
            {
                btnReviveClose.onClick.Invoke();
            }
        }
    }

    /// <summary>
    /// compBig and compSmall start each other on completion, scaling between 1.2 and 1 over 1.5
    /// seconds each. This makes a 3-second loop that runs until DOKill in OnDisable.
    /// </summary>
    private void compBig()
    {
        heart.DOKill();
        heart.DOScale(new Vector3(1, 1, 1), 1.5f).OnComplete(compSmall);
    }

    private void compSmall()
    {
        heart.DOKill();
        heart.DOScale(new Vector3(1.2f, 1.2f, 1), 1.5f).OnComplete(compBig);
    }
}
