/*
 * Shows the end-of-round reward box and pays the kill-count reward once, either plain or through a
 * reward video. On enable it picks the box sprite for the local kill count and wires the two
 * buttons. It also starts a scale tween that compBig and compSmall hand back and forth without
 * end. The get button pays multiplier 1 at once, while the double button shows a reward video and
 * LookAD pays 2 on success or 1 on failure. Both paths then open the account canvas, and OnDisable
 * kills the tween and unhooks the buttons.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CanvasReward : MonoBehaviour
{
    public Sprite[] spBoxs;
    public Transform box;
    public Transform btnGet;
    public Transform btnDouble;

    void OnEnable()
    {
        MusicCtrl.instance.StopList("gameplay");
        // With no config loaded the box keeps whatever sprite it had before.
        if (plane.config.LoadedConfigData.configData != null)
        {
            int type = plane.config.LoadedConfigData.RewardBoxLevelByKilled(GamingData.Instance.localKillNum);
            // The returned level is used directly as an index, so spBoxs needs one sprite for each
            // level it can return.
            box.GetComponent<Image>().sprite = spBoxs[type];
        }
        btnGet.GetComponent<Button>().onClick.AddListener(OnclickGet);
        btnDouble.GetComponent<Button>().onClick.AddListener(OnclickDouble);
        box.transform.localScale = Vector3.one;
        // Any tween left on the box is killed first so the new loop starts from scale 1.
        box.DOKill();
        box.DOScale(new Vector3(1.2f, 1.2f, 1f), 1).OnComplete(compBig);
        StopCoroutine(CorunLoaded());
        StartCoroutine(CorunLoaded());
    }

    /// <summary>
    /// Waits for AdMgr to exist. The double button is enabled only while a reward video is loaded,
    /// so it cannot start an ad without one.
    /// </summary>
    IEnumerator CorunLoaded()
    {
        while (AdMgr.Instance == null)
        {
            yield return null;
        }
        btnDouble.GetComponent<Button>().enabled = AdMgr.Instance.IsRewardVideoAdLoaded;
    }

    void OnDisable()
    {
        box.DOKill();
        btnGet.GetComponent<Button>().onClick.RemoveListener(OnclickGet);
        btnDouble.GetComponent<Button>().onClick.RemoveListener(OnclickDouble);
    }
    void OnclickGet()
    {
        // Unhooking first means a second click cannot pay the reward twice.
        btnGet.GetComponent<Button>().onClick.RemoveListener(OnclickGet);
        MusicCtrl.instance.ButtonClick();
        plane.config.LoadedConfigData.RewardByKilled(GamingData.Instance.localKillNum, 1);
        MainCanvasCtrl.instance.ShowAccountCanvas();
    }
    void OnclickDouble()
    {
        // The get button is taken away too, so the ad's callback pays the only reward.
        btnGet.GetComponent<Button>().onClick.RemoveListener(OnclickGet);
        btnDouble.GetComponent<Button>().onClick.RemoveListener(OnclickDouble);
        MusicCtrl.instance.ButtonClick();
        StopCoroutine(CorunLookAD());
        StartCoroutine(CorunLookAD());
    }

    IEnumerator CorunLookAD()
    {
        while (AdMgr.Instance == null)
        {
            yield return null;
        }
        Debug.LogWarning("Show AD CanvasReward1");
        MusicCtrl.instance.StopAudioSource();
        AdMgr.Instance.ShowRewardVideoAd(LookAD);
    }

    /// <summary>
    /// Audio stopped before the ad is started again here, whichever way the ad ends.
    /// </summary>
    void LookAD(bool obj)
    {
        if (obj)
        {
            GamingData.Instance.doubleReward = true;
            plane.config.LoadedConfigData.RewardByKilled(GamingData.Instance.localKillNum, 2);
            MainCanvasCtrl.instance.ShowAccountCanvas();
        }
        else
        {
            GamingData.Instance.doubleReward = false;
            plane.config.LoadedConfigData.RewardByKilled(GamingData.Instance.localKillNum, 1);
            MainCanvasCtrl.instance.ShowAccountCanvas();
        }
        MusicCtrl.instance.StartAudioSource();
    }

    /// <summary>
    /// Each leg takes one second, so the box grows to 1.2 and back every two seconds.
    /// </summary>
    void compBig()
    {
        box.DOKill();
        box.DOScale(new Vector3(1f, 1f, 1f), 1).OnComplete(compSmall);
    }
    void compSmall()
    {
        box.DOKill();
        box.DOScale(new Vector3(1.2f, 1.2f, 1f), 1).OnComplete(compBig);
    }
}
