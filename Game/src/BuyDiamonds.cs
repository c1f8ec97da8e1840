/*
 * Sells five diamond packs through in-app purchase and credits them to the saved diamond balance.
 * OnEnable wires button i to the handler BuyN with the same number. That handler locks the button
 * for three seconds, plays a click and asks the IAP controller to buy a fixed product id, passing
 * IsBuyN as the result callback. On success the callback adds adddiamods[i] to the PlayerPrefs
 * DIAMOND value and refreshes showdiamonds. Either way the outcome is recorded through GA_EVENT,
 * and OnDisable removes the same listeners so re-enabling does not attach them twice.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BuyDiamonds : MonoBehaviour
{
    public Text showdiamonds;
    /// <summary>
    /// Must hold at least five buttons, or OnEnable throws. Index i pairs with adddiamods[i] and
    /// with the BuyN/IsBuyN of the same number.
    /// </summary>
    public Button[] buydiamondsbtn;

    /// <summary>
    /// Diamonds granted per pack, indexed like the buttons: pack 2 adds 800, so a balance of 50
    /// becomes 850.
    /// </summary>
    private int[] adddiamods = { 100, 350, 800, 1450, 3000};

    private void OnEnable()
    {
        buydiamondsbtn[0].onClick.AddListener(Buy0);
        buydiamondsbtn[1].onClick.AddListener(Buy1);
        buydiamondsbtn[2].onClick.AddListener(Buy2);
        buydiamondsbtn[3].onClick.AddListener(Buy3);
        buydiamondsbtn[4].onClick.AddListener(Buy4);
    }
    private void OnDisable()
    {
        buydiamondsbtn[0].onClick.RemoveListener(Buy0);
        buydiamondsbtn[1].onClick.RemoveListener(Buy1);
        buydiamondsbtn[2].onClick.RemoveListener(Buy2);
        buydiamondsbtn[3].onClick.RemoveListener(Buy3);
        buydiamondsbtn[4].onClick.RemoveListener(Buy4);
    }
    /// <summary>
    /// Buy0 to Buy4 differ only in index and product id. The cooldown starts before the purchase
    /// request, so the button is locked even if the request fails at once.
    /// </summary>
    private void Buy4()
    {
        StartCoroutine(CoolBtn(4));
        
        MusicCtrl.instance.ButtonClick();
        ZALNERIO.IAPCtrl.BuyProduct("plane.commodity11", IsBuy4);
    }

    /// <summary>
    /// obj is the purchase result handed back by BuyProduct, and only true changes the stored
    /// balance.
    /// </summary>
    private void IsBuy4(bool obj)
    {
        if (obj)
        {
            // The balance is read at callback time rather than when the purchase started, so any
            // change to DIAMOND in between is kept. A missing key reads as 0.
            int goldtext = PlayerPrefs.GetInt(PrefsString.DIAMOND);
            PlayerPrefs.SetInt(PrefsString.DIAMOND, goldtext + adddiamods[4]);
            // The label shows the same sum that was saved: 1000 stored plus 3000 shows 4000.
            showdiamonds.text = (goldtext + adddiamods[4]).ToString();
            GA_Ctrl.GA_EVENT("ShopBuy", "plane.commodity11", true);
        }
        else
        {
            GA_Ctrl.GA_EVENT("ShopBuy", "plane.commodity11", false);
        }
        
    }

    private void Buy3()
    {
        StartCoroutine(CoolBtn(3));

        MusicCtrl.instance.ButtonClick();
        ZALNERIO.IAPCtrl.BuyProduct("plane.commodity10", IsBuy3);
    }

    private void IsBuy3(bool obj)
    {
        if (obj)
        {
            int goldtext = PlayerPrefs.GetInt(PrefsString.DIAMOND);
            PlayerPrefs.SetInt(PrefsString.DIAMOND, goldtext + adddiamods[3]);
            showdiamonds.text = (goldtext + adddiamods[3]).ToString();
            GA_Ctrl.GA_EVENT("ShopBuy", "plane.commodity10", true);
        }
        else
        {
            GA_Ctrl.GA_EVENT("ShopBuy", "plane.commodity10", false);
        }

        
    }

    private void Buy2()
    {
        StartCoroutine(CoolBtn(2));

        MusicCtrl.instance.ButtonClick();
        ZALNERIO.IAPCtrl.BuyProduct("plane.commodity9", IsBuy2);
    }

    private void IsBuy2(bool obj)
    {
        if (obj)
        {
            int goldtext = PlayerPrefs.GetInt(PrefsString.DIAMOND);
            PlayerPrefs.SetInt(PrefsString.DIAMOND, goldtext + adddiamods[2]);
            showdiamonds.text = (goldtext + adddiamods[2]).ToString();
            GA_Ctrl.GA_EVENT("ShopBuy", "plane.commodity9", true);
        }
        else
        {
            GA_Ctrl.GA_EVENT("ShopBuy", "plane.commodity9", false);
        }

        
    }

    private void Buy1()
    {
        StartCoroutine(CoolBtn(1));

        MusicCtrl.instance.ButtonClick();
        ZALNERIO.IAPCtrl.BuyProduct("plane.commodity8", IsBuy1);
    }

    private void IsBuy1(bool obj)
    {
        if (obj)
        {
            int goldtext = PlayerPrefs.GetInt(PrefsString.DIAMOND);
            PlayerPrefs.SetInt(PrefsString.DIAMOND, goldtext + adddiamods[1]);
            showdiamonds.text = (goldtext + adddiamods[1]).ToString();
            GA_Ctrl.GA_EVENT("ShopBuy", "plane.commodity8", true);
        }
        else
        {
            GA_Ctrl.GA_EVENT("ShopBuy", "plane.commodity8", false);
        }
        
    }

    private void Buy0()
    {
        StartCoroutine(CoolBtn(0));

        MusicCtrl.instance.ButtonClick();
        ZALNERIO.IAPCtrl.BuyProduct("plane.commodity7", IsBuy0);
    }

    private void IsBuy0(bool obj)
    {
        if (obj)
        {
            int goldtext = PlayerPrefs.GetInt(PrefsString.DIAMOND);
            PlayerPrefs.SetInt(PrefsString.DIAMOND, goldtext + adddiamods[0]);
            showdiamonds.text = (goldtext + adddiamods[0]).ToString();
            GA_Ctrl.GA_EVENT("ShopBuy", "plane.commodity7", true);
        }
        else
        {
            GA_Ctrl.GA_EVENT("ShopBuy", "plane.commodity7", false);
        }
        
    }
    /// <summary>
    /// Turns off the Button component, waits three seconds, then turns it back on. WaitForSeconds
    /// counts scaled time, so while Time.timeScale is 0 the button stays off.
    /// </summary>
    IEnumerator CoolBtn(int i)
    {
        buydiamondsbtn[i].enabled = false;
        yield return new WaitForSeconds(3);
        buydiamondsbtn[i].enabled = true;
    }
}
