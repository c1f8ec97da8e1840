/*
 * Fills the diamond and coin labels once at Start from PlayerPrefs, showing 0 when a key is unset.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyCanvasCtrl : MonoBehaviour
{
    public Text diamond_text;//钻石Text
    public Text money_text;//金币Text

    void Start ()
    {
        diamond_text.text =PlayerPrefs.GetInt(PrefsString.DIAMOND).ToString();

        money_text.text = PlayerPrefs.GetInt(PrefsString.MONEY).ToString();
    }
}
