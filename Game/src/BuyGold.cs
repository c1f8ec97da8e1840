/*
 * Sells five gold packs by in-app purchase and credits them to the saved MONEY balance. OnEnable
 * wires button i to BuyN, which locks that button for three seconds, plays a click and requests a
 * fixed product id with IsBuyN as the result callback. A true result adds addgold[i] to
 * PlayerPrefs MONEY and shows the new total in showgoldtext. Both outcomes are recorded with
 * GA_EVENT.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BuyGold: MonoBehaviour {
    /// <summary>
    /// Needs at least five entries. Button i maps to addgold[i] and to the BuyN of the same number.
    /// </summary>
    public Button[] buygoldbtn;
    public Text showgoldtext;

    /// <summary>
    /// Gold per pack by button index: index 3 adds 29500, so 500 becomes 30000.
    /// </summary>
    private int[] addgold = { 2000, 7000, 15500, 29500, 60000};

    void OnEnable()
    {
        buygoldbtn[0].onClick.AddListener(Buy0);
        buygoldbtn[1].onClick.AddListener(Buy1);
        buygoldbtn[2].onClick.AddListener(Buy2);
        buygoldbtn[3].onClick.AddListener(Buy3);
        buygoldbtn[4].onClick.AddListener(Buy4);
    }

    private void Buy4()
    {
        StartCoroutine(CoolBtn(4));
        MusicCtrl.instance.ButtonClick();
        ZALNERIO.IAPCtrl.BuyProduct("plane.commodity6", IsBuy4);
    }

    /// <summary>
    /// This callback updates goldtext in place with +=, so the saved value and the label both use
    /// the new sum: 1000 plus 60000 stores and shows 61000.
    /// </summary>
    private void IsBuy4(bool obj)
    {
        if (obj)
        {
            int goldtext = PlayerPrefs.GetInt(PrefsString.MONEY);
            PlayerPrefs.SetInt(PrefsString.MONEY, goldtext += addgold[4]);
            showgoldtext.text = goldtext.ToString();
            GA_Ctrl.GA_EVENT("ShopBuy", "plane.commodity6", true);
        }
        else
        {
            GA_Ctrl.GA_EVENT("ShopBuy", "plane.commodity6", false);
        }
        
    }

    private void Buy3()
    {
        StartCoroutine(CoolBtn(3));
        MusicCtrl.instance.ButtonClick();
        ZALNERIO.IAPCtrl.BuyProduct("plane.commodity5", IsBuy3);
    }

    private void IsBuy3(bool obj)
    {
        if (obj)
        {
            // The missing key defaults to 0, so a first purchase stores exactly addgold[3].
            int goldtext = PlayerPrefs.GetInt(PrefsString.MONEY);
            PlayerPrefs.SetInt(PrefsString.MONEY, goldtext + addgold[3]);
            showgoldtext.text = (goldtext + addgold[3]).ToString();
            GA_Ctrl.GA_EVENT("ShopBuy", "plane.commodity5", true);
        }
        else
        {
            GA_Ctrl.GA_EVENT("ShopBuy", "plane.commodity5", false);
        }
    }


    private void Buy2()
    {
        StartCoroutine(CoolBtn(2));
        MusicCtrl.instance.ButtonClick();
        ZALNERIO.IAPCtrl.BuyProduct("plane.commodity4", IsBuy2);
    }

    private void IsBuy2(bool obj)
    {
        if (obj)
        {
            int goldtext = PlayerPrefs.GetInt(PrefsString.MONEY);
            PlayerPrefs.SetInt(PrefsString.MONEY, goldtext + addgold[2]);
            showgoldtext.text = (goldtext + addgold[2]).ToString();
            GA_Ctrl.GA_EVENT("ShopBuy", "plane.commodity4", true);
        }
        else
        {
            GA_Ctrl.GA_EVENT("ShopBuy", "plane.commodity4", false);
        }
        
    }

    private void Buy1()
    {
        StartCoroutine(CoolBtn(1));
        MusicCtrl.instance.ButtonClick();
        ZALNERIO.IAPCtrl.BuyProduct("plane.commodity3", IsBuy1);
    }

    private void IsBuy1(bool obj)
    {
        if (obj)
        {
            int goldtext = PlayerPrefs.GetInt(PrefsString.MONEY);
            PlayerPrefs.SetInt(PrefsString.MONEY, goldtext + addgold[1]);
            showgoldtext.text = (goldtext + addgold[1]).ToString();
            GA_Ctrl.GA_EVENT("ShopBuy", "plane.commodity3", true);
        }
        else
        {
            GA_Ctrl.GA_EVENT("ShopBuy", "plane.commodity3", false);
        }
        
    }

    private void Buy0()
    {
        StartCoroutine(CoolBtn(0));
        MusicCtrl.instance.ButtonClick();
        ZALNERIO.IAPCtrl.BuyProduct("plane.commodity2", IsBuy0);
    }

    private void IsBuy0(bool obj)
    {
        if (obj)
        {
            int goldtext = PlayerPrefs.GetInt(PrefsString.MONEY);
            PlayerPrefs.SetInt(PrefsString.MONEY, goldtext + addgold[0]);
            showgoldtext.text = (goldtext + addgold[0]).ToString();
            GA_Ctrl.GA_EVENT("ShopBuy", "plane.commodity2", true);
        }
        else
        {
            GA_Ctrl.GA_EVENT("ShopBuy", "plane.commodity2", false);
        }
        
    }
    /// <summary>
    /// The same three-second lock as the diamond shop: it disables the Button component, waits
    /// three seconds of scaled time, then enables it again.
    /// </summary>
    IEnumerator CoolBtn(int i)
    {
        buygoldbtn[i].enabled = false;
        yield return new WaitForSeconds(3);
        buygoldbtn[i].enabled = true;
    }
}
