/*
 * Controls which panels of the home screen and the in-game flow are visible, using CanvasGroups
 * that SetCanvasGroup switches together with their GameObjects. Start registers the static
 * instance, counts launches in PlayerPrefs, wires buttons to navigation and analytics handlers,
 * and picks the first-play intro from FIRST_IN_GAME. The public Show methods first call
 * HideAllCanvas and then reveal a single group, so only one of the gaming, revive, reward or
 * account screens is up at a time. The home screen instead shows the main and interface groups
 * together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

public class MainCanvasCtrl : MonoBehaviour
{
    /// <summary>
    /// This is assigned in Start and cleared in OnDestroy, so it is null until this component's
    /// Start has run.
    /// </summary>
    public static MainCanvasCtrl instance;

    public Button BacktoMain;//切换至主画布按钮

    public CanvasGroup cgGaming;//游戏中的UI——CanvasGroup
    public CanvasGroup BacktoMain_cg;//返回主画布按钮——CanvasGroup
    public CanvasGroup MainCanvas_cg;//切换为主画布的按钮——CanvasGroup

    public Button[] AddWealthbtn;//跳转商城的按钮
    public Button Shop_btn;//更改飞机面板与购买飞机面板
    public CanvasGroup Shop_cg;//商城的CanvasGroup

    public Button ChoosePlane_btn;//选择飞机按钮
    public CanvasGroup ChoosePlane_cg;

    public Button ReformPlane_btn;//改造飞机的按钮
    public CanvasGroup ReformPlane_cg;

    public Image miancanvas_bg;//主场景背景图片

    public Button Fights_btn;//战斗模式
    public Button TimeMood_btn;//限时模式

    public Button Expect_btn;//拯救鸽子模式
    public Button Challenge_btn;//FlyingKING模式

    public CanvasGroup InterfaceCanvas_cg;//复活画布以及死亡画布

    public Button firstingamebtn;
    public Image firstingameImage;//首次进入游戏的图片
    public Image firstingamepanel;//首次进入游戏的背景图片

    public CanvasGroup cgRevive;//复活画布
    public CanvasGroup cgReward;//获得奖励画布
    public CanvasGroup cgAccount;//结算画布

    private GameObject showPlane;//渲染飞机的Obj

    void Start ()
    {
        instance = this;
        // The launch counter starts at 0 when unset, so the analytics event below fires only on
        // the run that raises it to 1.
        int OpenGame = PlayerPrefs.GetInt(PrefsString.OPEN_GAME, 0);
        OpenGame++;
        PlayerPrefs.SetInt(PrefsString.OPEN_GAME,OpenGame);
        if (OpenGame == 1)
        {
           GA_Ctrl.GA_EVENT("OpenGame",1,1);
        }

        // GameObject.Find returns only active objects, so an active object with this exact name
        // must exist when Start runs; GotoFightGame later hides it.
        showPlane = GameObject.Find("渲染飞机");

        BacktoMain.onClick.AddListener(BackToMianCanvas);
    
        // Listeners run in the order they were added, so the panel switch happens before the
        // ShopBtn event is logged.
        Shop_btn.onClick.AddListener(GotoShop);//点击主界面下的金币商城按钮
        Shop_btn.onClick.AddListener(ClickShop);

        for (int i = 0; i < AddWealthbtn.Length; i++)
        {
            AddWealthbtn[i].onClick.AddListener(GotoShop);//点击金币按钮跳转至商店
        }
        // Indexing element 0 requires at least one button in AddWealthbtn. That first button also
        // logs the CoinBtn event after opening the shop.
        AddWealthbtn[0].onClick.AddListener(ClickCoin);//增加金币的界面按钮

        ChoosePlane_btn.onClick.AddListener(GotoChoosePlane);
        ReformPlane_btn.onClick.AddListener(GotoReformPlane);

        Fights_btn.onClick.AddListener(GotoFightGame);


        // FIRST_IN_GAME reads 1 when unset. A value of 1 shows the intro with a clickable start
        // button, 0 hides it, and 2 shows it with no click listener added here and plays
        // ColorChange. Any other value leaves the three objects as they are in the scene.
        if (PlayerPrefs.GetInt(PrefsString.FIRST_IN_GAME, 1) == 1)
        {
            firstingamebtn.gameObject.SetActive(true);
            firstingamebtn.onClick.AddListener(GotoFightGame);

            firstingameImage.gameObject.SetActive(true);
            firstingamepanel.gameObject.SetActive(true);
        }
        else if(PlayerPrefs.GetInt(PrefsString.FIRST_IN_GAME, 1) == 0)
        {
            firstingamebtn.gameObject.SetActive(false);
            firstingameImage.gameObject.SetActive(false);
            firstingamepanel.gameObject.SetActive(false);
        }
        else if(PlayerPrefs.GetInt(PrefsString.FIRST_IN_GAME, 1) == 2)
        {
            firstingamebtn.gameObject.SetActive(true);
            firstingameImage.gameObject.SetActive(true);
            firstingamepanel.gameObject.SetActive(true);
            // White at zero alpha keeps the panel invisible while its GameObject is active.
            firstingamepanel.color= new Color(1f,1f,1f,0f);
            StartCoroutine(ColorChange());
        }

        SetCanvasGroup(InterfaceCanvas_cg, 1f, true);
        SetCanvasGroup(MainCanvas_cg, 1f, true);
        MusicCtrl.instance.PlayList("gamestart");

        miancanvas_bg.enabled = true;
    }

    IEnumerator ColorChange()
    {
        firstingamepanel.color = new Color(1f, 1f, 1f, 0f);
        yield return null;

        Transform[] gameModelImage = new Transform[4];
        // The first two mode buttons are scaled through their parents and the last two directly.
        // All four shrink to zero, then grow back to full size over 4 seconds.
        gameModelImage[0] = Fights_btn.transform.parent.transform;
        gameModelImage[1] = TimeMood_btn.transform.parent.transform;
        gameModelImage[2] = Expect_btn.transform;
        gameModelImage[3] = Challenge_btn.transform;
        for (int i = 0; i < gameModelImage.Length; i++)
        {
            gameModelImage[i].localScale = new Vector3(0f, 0f, 0f);
        }

        Vector3[] path = new Vector3[2];
        path[0] = new Vector3(521f,87.4f,0f);
        path[1]= new Vector3(-278.4f,540f,0f);
        // The start button moves linearly between the two fixed points in 3 seconds.
        firstingamebtn.transform.DOPath(path,3f,PathType.Linear,PathMode.Full3D,10);

        for (int i = 0; i < gameModelImage.Length; i++)
        {
            gameModelImage[i].transform.DOScale(1f, 4f);
        }

        // Each frame moves the image colour 2% of the way to transparent white, so alpha falls by
        // a factor of 0.98 per frame; from alpha 1 it reaches 0.1 after about 114 frames. At that
        // point alpha is forced to 0, which ends the loop. The panel and button are hidden, and
        // FIRST_IN_GAME is saved as 0 so later launches skip the intro.
        while (firstingameImage.color.a>0.05f)
        {
            yield return null;
            firstingameImage.color = Color.Lerp(firstingameImage.color, new Color(1f, 1f, 1f, 0f), 0.02f);
            if (firstingameImage.color.a <= 0.1f)
            {
                firstingameImage.color = new Color(1f, 1f, 1f, 0f);
                firstingamepanel.gameObject.SetActive(false); 
                firstingamebtn.onClick.RemoveAllListeners();
                firstingamebtn.gameObject.SetActive(false);
                PlayerPrefs.SetInt(PrefsString.FIRST_IN_GAME, 0);
            }
        }
    }
    void OnDestroy()
    {
        instance = null;
        BacktoMain.onClick.RemoveAllListeners();

        Shop_btn.onClick.RemoveAllListeners();

        Shop_btn.onClick.RemoveAllListeners();

        for (int i = 0; i < AddWealthbtn.Length; i++)
        {
            AddWealthbtn[i].onClick.RemoveAllListeners();
        }
        AddWealthbtn[0].onClick.RemoveAllListeners();
        ChoosePlane_btn.onClick.RemoveAllListeners();
        ReformPlane_btn.onClick.RemoveAllListeners();
        Fights_btn.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// 隐藏所有画布
    /// </summary>
    public void HideAllCanvas()
    {
        // Ten groups are set to alpha 0 and deactivated. miancanvas_bg is left unchanged, so
        // callers that need it must change it themselves.
        SetCanvasGroup(cgGaming, 0f, false);
        SetCanvasGroup(MainCanvas_cg, 0f, false);
        SetCanvasGroup(BacktoMain_cg, 0f, false);

        SetCanvasGroup(Shop_cg, 0f, false);
        SetCanvasGroup(ChoosePlane_cg, 0f, false);
        SetCanvasGroup(ReformPlane_cg, 0f, false);

        SetCanvasGroup(cgRevive, 0f, false);
        SetCanvasGroup(InterfaceCanvas_cg, 0f, false);
        SetCanvasGroup(cgReward, 0f, false);
        SetCanvasGroup(cgAccount, 0f, false);
    }

    /// <summary>
    /// 游戏模式
    /// </summary>
    public void GotoFightGame()
    {
        GA_Ctrl.GA_EVENT("HomeScreen", "ModeBtn", "classic");
        MusicCtrl.instance.StopList("gamestart");
        MusicCtrl.instance.ButtonClick();
        HideAllCanvas();
        SetCanvasGroup(cgGaming, 1f, true);
        // Panels are hidden before GameCtrl starts the game, so the gaming group is the only one
        // active when play begins.
        GameCtrl.instance.StartGame();

        showPlane.SetActive(false);//渲染飞机的Obj
    }

    /// <summary>
    /// 改造面板
    /// </summary>
    void GotoReformPlane()
    {
        miancanvas_bg.enabled = false;
        MusicCtrl.instance.ButtonClick();
        SetCanvasGroup(MainCanvas_cg, 0f, false);
        SetCanvasGroup(ReformPlane_cg, 1f, true);
        SetCanvasGroup(BacktoMain_cg, 1f, true);
    }
    void GotoChoosePlane()
    {
        miancanvas_bg.enabled = false;
        SetCanvasGroup(MainCanvas_cg, 0f, false);
        SetCanvasGroup(ChoosePlane_cg, 1f, true);
        SetCanvasGroup(BacktoMain_cg, 1f, true);
        GA_Ctrl.GA_EVENT("HomeScreen","SkinBtn",1);
    }
    /// <summary>
    /// 跳转至商店面板
    /// </summary>
    void GotoShop()
    {
        miancanvas_bg.enabled = false;
        MusicCtrl.instance.ButtonClick();
        SetCanvasGroup(MainCanvas_cg, 0f, false);
        // Closing the reform and choose-plane groups as well means the shop replaces whichever
        // sub-panel was open.
        SetCanvasGroup(ReformPlane_cg, 0f, false);
        SetCanvasGroup(ChoosePlane_cg, 0f, false);
        SetCanvasGroup(Shop_cg, 1f, true);

        SetCanvasGroup(BacktoMain_cg, 1f, true);

    }
    void ClickCoin()
    {
        GA_Ctrl.GA_EVENT("HomeScreen","CoinBtn",1);
    }
    void ClickShop()
    {
        GA_Ctrl.GA_EVENT("HomeScreen", "ShopBtn", 1);
    }
    void BackToMianCanvas()
    {
        // Restores the background that the Goto handlers hide and, after hiding every group, shows
        // the same two groups that Start shows.
        miancanvas_bg.enabled = true;
        MusicCtrl.instance.ButtonClickback();
        HideAllCanvas();
        SetCanvasGroup(InterfaceCanvas_cg, 1f, true);
        SetCanvasGroup(MainCanvas_cg, 1f, true);

    }

    public void ShowMaincanvas()
    {
        // Performs the same group switch as BackToMianCanvas, but without the click sound or the
        // background change.
        HideAllCanvas();
        SetCanvasGroup(InterfaceCanvas_cg, 1f, true);
        SetCanvasGroup(MainCanvas_cg, 1f, true);
    }

    /// <summary>
    /// 显示游戏中画布
    /// </summary>
    public void ShowGamingCanvas()
    {
        HideAllCanvas();
        SetCanvasGroup(cgGaming, 1f, true);
    }

    /// <summary>
    /// 显示复活画布
    /// </summary>
    public void ShowReviveCanvas()
    {
        HideAllCanvas();
        SetCanvasGroup(cgRevive, 1f, true);
    }

    /// <summary>
    /// 显示奖励画布
    /// </summary>
    public void ShowRewardCanvas()
    {
        HideAllCanvas();
        SetCanvasGroup(cgReward, 1f, true);
    }

    /// <summary>
    /// 显示结算画布
    /// </summary>
    public void ShowAccountCanvas()
    {
        HideAllCanvas();
        SetCanvasGroup(cgAccount, 1f, true);
    }

    /// <summary>
    /// shown sets interactable, raycast blocking and active state together. Alpha is set separately.
    /// </summary>
    void SetCanvasGroup(CanvasGroup cg,float alpha,bool shown)
    {
        // Because hiding also deactivates the GameObject, a hidden group's alpha has no visible
        // effect until it is shown again.
        cg.alpha = alpha;
        cg.interactable = shown;
        cg.blocksRaycasts = shown;
        cg.gameObject.SetActive(shown);
    }
}
