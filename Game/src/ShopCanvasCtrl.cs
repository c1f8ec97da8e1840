/*
 * Switches the shop among three commodity panels (gem, prop, fuel) with three toggles. Turning a
 * toggle on makes its panel visible and clickable and hides its not-chosen overlay; turning it off
 * reverses all three. OnEnable resets the toggles so the gem panel is selected first, and
 * OnDisable removes the handlers added there.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopCanvasCtrl : MonoBehaviour
{
    public Image[] notonchooseImage;

    public Toggle[] Toggle;
    public CanvasGroup[] CommoditiesPanel;
    private void OnEnable()
    {
        Toggle[0].onValueChanged.AddListener(ChooseGem);
        Toggle[1].onValueChanged.AddListener(ChooseProp);
        Toggle[2].onValueChanged.AddListener(chooseFuel);
        // Listeners are attached first so these changes reach the handlers. Toggles 1 and 2 go off
        // before 0 goes on; a handler runs only when its toggle's value actually changes.
        for (int i = 1; i < 3; i++)
        {
            Toggle[i].isOn = false;
        }
        Toggle[0].isOn = true;
    }

    void chooseFuel(bool isOn)
    {
        MusicCtrl.instance.ButtonClick();

        if (isOn == true)
        {
            // The not-chosen overlay is fully transparent on the chosen tab and opaque on the
            // others.
            notonchooseImage[2].color = new Color(1, 1, 1, 0);
            //显示这个面板的数据
            CommoditiesPanel[2].alpha = 1;
            CommoditiesPanel[2].blocksRaycasts = true;
            CommoditiesPanel[2].interactable = true;
        }
        else
        {
            notonchooseImage[2].color = new Color(1, 1, 1, 1);
            // Hidden panels also stop blocking raycasts, so they cannot catch clicks meant for the
            // visible one.
            CommoditiesPanel[2].alpha = 0;
            CommoditiesPanel[2].blocksRaycasts = false;
            CommoditiesPanel[2].interactable = false;
        }
    }

    void ChooseProp(bool isOn)
    {
        MusicCtrl.instance.ButtonClick();

        if (isOn == true)
        {
            notonchooseImage[1].color = new Color(1, 1, 1, 0);
            //显示这个面板的数据
            CommoditiesPanel[1].alpha = 1;
            CommoditiesPanel[1].blocksRaycasts = true;
            CommoditiesPanel[1].interactable = true;
        }
        else
        {
            notonchooseImage[1].color = new Color(1, 1, 1, 1);
            CommoditiesPanel[1].alpha = 0;
            CommoditiesPanel[1].blocksRaycasts = false;
            CommoditiesPanel[1].interactable = false;
        }
    }

    /// <summary>
    /// Unlike the other two handlers, this one plays no click sound, so the default selection made
    /// in OnEnable is silent.
    /// </summary>
    void ChooseGem(bool isOn)
    {
        if (isOn == true)
        {
            notonchooseImage[0].color = new Color(1, 1, 1, 0);
            //显示这个面板的数据
            CommoditiesPanel[0].alpha = 1;
            CommoditiesPanel[0].blocksRaycasts = true;
            CommoditiesPanel[0].interactable = true;
        }
        else
        {
            notonchooseImage[0].color = new Color(1, 1, 1, 1);
            CommoditiesPanel[0].alpha = 0;
            CommoditiesPanel[0].blocksRaycasts = false;
            CommoditiesPanel[0].interactable = false;
        }
    }

    private void OnDisable()
    {
        // Each listener is removed individually, pairing with OnEnable so repeated enables do not
        // add duplicates.
        Toggle[0].onValueChanged.RemoveListener(ChooseGem);
        Toggle[1].onValueChanged.RemoveListener(ChooseProp);
        Toggle[2].onValueChanged.RemoveListener(chooseFuel);
    }
}
