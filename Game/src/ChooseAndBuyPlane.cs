/*
 * Runs a plane selection screen for eleven plane types. On enable it loads three model prefabs per
 * type, hides the price tag of each type whose ownership flag in PlayerPrefs is 1, attaches one
 * click handler per plane button, and replays the click of the plane stored as in use. Each
 * ChooseOrBuy handler previews that plane's model, fills the attribute bars, moves the highlight,
 * and rebinds the shared action button to StartPlane if the plane is owned or BuyPlane if not.
 * BuyPlane spends the DIAMOND balance and records ownership, while StartPlane saves the selection
 * as IN_USE_JET. Both actions read nowinplane, so a plane handler must have run before the action
 * button is pressed.
 */
using Assets.Scripts.Resource;
using UnityEngine;
using UnityEngine.UI;
using System.Globalization;

public class ChooseAndBuyPlane : MonoBehaviour
{
    public Button[] planebtn;
    public Button startOrbybtn;
    public Text startOrbyText;
    private Transform showPlane;
    /// <summary>
    /// Flat table of model prefabs indexed as type * planelvmodelnum + level, so its 33 slots must
    /// equal planetypenum * planelvmodelnum; for example, type 4 at level 2 is slot 14.
    /// </summary>
    private GameObject[] planes=new GameObject[33];
    public GameObject[] priceImage;
    public Image[] diamondImage;
    public GameObject[] highlightImage;
    public Text diamond_text;
    /// <summary>
    /// Index of the plane currently previewed, set by each handler and read by StartPlane and
    /// BuyPlane.
    /// </summary>
    private int nowinplane;
    private int planetypenum=11;
    private int planelvmodelnum=3;
    public Image[] planeattributes;
    /// <summary>
    /// Dialog shown by BuyPlane when a purchase is refused; it is hidden by zeroing alpha and
    /// turning off raycasts and input.
    /// </summary>
    public CanvasGroup notenoughdiamonds;
    /// <summary>
    /// Resets the dialog and rebuilds the screen each time it is enabled, reading ownership fresh
    /// from PlayerPrefs.
    /// </summary>
    private void OnEnable()
    {
        notenoughdiamonds.alpha = 0;
        notenoughdiamonds.blocksRaycasts = false;
        notenoughdiamonds.interactable = false;
        // Preview root is looked up by name on every enable; Showplane expects it to have a child
        // at index 1 holding the current model.
        showPlane=GameObject.Find("渲染飞机").transform;
        // Plane 0 is written as owned on every enable, so it can always be chosen.
        PlayerPrefs.SetInt(PrefsString.JET_0, 1);
        for (int i = 0; i < planetypenum; i++)
        {
            for (int j = 0; j < planelvmodelnum; j++)
            {
                // Prefab names use 1-based levels, so slot j loads Jet_i_(j+1); type 2 loads
                // Jet_2_1 to Jet_2_3.
                planes[i * planelvmodelnum + j] = Resources.Load<GameObject>("Jet_" + i + "_" + (j + 1));
                // The ownership key for type i is built by replacing "0" in JET_0 with i; the tag
                // is hidden only when the stored value is exactly 1.
                if (PlayerPrefs.HasKey(PrefsString.JET_0.Replace("0", i.ToString())) && PlayerPrefs.GetInt(PrefsString.JET_0.Replace("0", i.ToString())) == 1)
                {
                    priceImage[i].SetActive(false);
                    diamondImage[i].enabled = false;
                }
            }
        }
        // The in-use plane's price tag is shown again and relabelled "InUSE", so the tag doubles
        // as the in-use marker.
        priceImage[PlayerPrefs.GetInt(PrefsString.IN_USE_JET)].SetActive(true);
        priceImage[PlayerPrefs.GetInt(PrefsString.IN_USE_JET)].GetComponentInChildren<Text>().text = "InUSE";
        // Listeners are added here and removed one by one in OnDisable, so they do not pile up
        // when the screen is toggled.
        planebtn[0].onClick.AddListener(ChooseOrBuy0);
        planebtn[1].onClick.AddListener(ChooseOrBuy1);
        planebtn[2].onClick.AddListener(ChooseOrBuy2);
        planebtn[3].onClick.AddListener(ChooseOrBuy3);
        planebtn[4].onClick.AddListener(ChooseOrBuy4);
        planebtn[5].onClick.AddListener(ChooseOrBuy5);
        planebtn[6].onClick.AddListener(ChooseOrBuy6);
        planebtn[7].onClick.AddListener(ChooseOrBuy7);
        planebtn[8].onClick.AddListener(ChooseOrBuy8);
        planebtn[9].onClick.AddListener(ChooseOrBuy9);
        planebtn[10].onClick.AddListener(ChooseOrBuy10);
        // Must run after the listeners are attached, because it fires the in-use plane's button to
        // run its handler.
        ShowInUsePlane();
    }
    /// <summary>
    /// Same steps as ChooseOrBuy0, for plane 10.
    /// </summary>
    private void ChooseOrBuy10()
    {
        MusicCtrl.instance.ChangeSkin();
        ShowPlaneAttributes(10);
        Showplane(10);
        nowinplane = 10;
        for (int i = 0; i < highlightImage.Length; i++)
            highlightImage[i].SetActive(false);
        highlightImage[10].SetActive(true);
        if (PlayerPrefs.HasKey(PrefsString.JET_10) && PlayerPrefs.GetInt(PrefsString.JET_10) == 1)
        {
            startOrbyText.text = "Choose";
            startOrbybtn.onClick.RemoveAllListeners();
            startOrbybtn.onClick.AddListener(StartPlane);
        }
        else
        {
            startOrbyText.text = "Buy";
            startOrbybtn.onClick.RemoveAllListeners();
            startOrbybtn.onClick.AddListener(BuyPlane);
        }
    }
    /// <summary>
    /// Same steps as ChooseOrBuy0, for plane 9.
    /// </summary>
    private void ChooseOrBuy9()
    {
        MusicCtrl.instance.ChangeSkin();
        ShowPlaneAttributes(9);
        Showplane(9);
        nowinplane = 9;
        for (int i = 0; i < highlightImage.Length; i++)
            highlightImage[i].SetActive(false);
        highlightImage[9].SetActive(true);
        if (PlayerPrefs.HasKey(PrefsString.JET_9) && PlayerPrefs.GetInt(PrefsString.JET_9) == 1)
        {
            startOrbyText.text = "Choose";
            startOrbybtn.onClick.RemoveAllListeners();
            startOrbybtn.onClick.AddListener(StartPlane);
        }
        else
        {
            startOrbyText.text = "Buy";
            startOrbybtn.onClick.RemoveAllListeners();
            startOrbybtn.onClick.AddListener(BuyPlane);
        }
    }
    /// <summary>
    /// Same steps as ChooseOrBuy0, for plane 8.
    /// </summary>
    private void ChooseOrBuy8()
    {
        MusicCtrl.instance.ChangeSkin();
        ShowPlaneAttributes(8);
        Showplane(8);
        nowinplane = 8;
        for (int i = 0; i < highlightImage.Length; i++)
            highlightImage[i].SetActive(false);
        highlightImage[8].SetActive(true);
        if (PlayerPrefs.HasKey(PrefsString.JET_8) && PlayerPrefs.GetInt(PrefsString.JET_8) == 1)
        {
            startOrbyText.text = "Choose";
            startOrbybtn.onClick.RemoveAllListeners();
            startOrbybtn.onClick.AddListener(StartPlane);
        }
        else
        {
            startOrbyText.text = "Buy";
            startOrbybtn.onClick.RemoveAllListeners();
            startOrbybtn.onClick.AddListener(BuyPlane);
        }
    }
    /// <summary>
    /// Reads IN_USE_JET, which is 0 when absent, and invokes that plane's button so its handler
    /// builds the preview and binds the action button.
    /// </summary>
    private void ShowInUsePlane()
    {
        nowinplane = PlayerPrefs.GetInt(PrefsString.IN_USE_JET);
        planebtn[nowinplane].onClick.Invoke();
    }
    /// <summary>
    /// Swaps the preview model for the given type, choosing the model level from the type's stored
    /// reform level.
    /// </summary>
    private void Showplane(int planetype)
    {
        // Destroy is deferred to the end of the frame, so the old child still counts among the
        // children until then.
        Destroy(showPlane.GetChild(1).gameObject);
        // Reform level 0–2 maps to model 0, 3–9 to model 1, and exactly 10 to model 2; any other
        // value falls back to 0. For example, type 2 at reform level 5 uses slot 2*3+1 = 7, which
        // is Jet_2_2.
        int planelevel = 0;
        int planeRelevel = PlayerPrefs.GetInt(PrefsString.REFORM_PLANE_LEVEL + planetype.ToString(), 0);
        if (planeRelevel > 2 && planeRelevel < 10)
            planelevel = 1;
        else if (planeRelevel == 10)
            planelevel = 2;
        // The copy is parented to the preview root at its position and rotation, so it becomes the
        // root's new child.
        GameObject plane = Instantiate(planes[planetype * planelvmodelnum + planelevel],showPlane.position,showPlane.rotation,showPlane);
        // Removes these two components from the copy, leaving only the model and its effects on
        // display.
        Destroy(plane.GetComponent<PlaneMonoScript>());
        Destroy(plane.GetComponent<EntityLink>());
        // Starts the first particle system found in the copy.
        plane.GetComponentInChildren<ParticleSystem>().Play();
    }
    /// <summary>
    /// Previews plane 0, highlights only its slot, and binds the action button to StartPlane if its
    /// flag is 1, otherwise to BuyPlane.
    /// </summary>
    private void ChooseOrBuy0()
    {
        MusicCtrl.instance.ChangeSkin();
        ShowPlaneAttributes(0);
        Showplane(0);
        nowinplane = 0;
        // Every highlight is cleared before one is set, so exactly one slot is highlighted.
        for (int i = 0; i < highlightImage.Length; i++)
            highlightImage[i].SetActive(false);
        highlightImage[0].SetActive(true);
        if (PlayerPrefs.HasKey(PrefsString.JET_0)&&PlayerPrefs.GetInt(PrefsString.JET_0) == 1)
        {
            startOrbyText.text = "Choose";
            // Listeners are cleared first so the shared button runs only the action for the
            // current plane.
            startOrbybtn.onClick.RemoveAllListeners();
            startOrbybtn.onClick.AddListener(StartPlane);
        }
        else
        {
            startOrbyText.text = "Buy";
            startOrbybtn.onClick.RemoveAllListeners();
            startOrbybtn.onClick.AddListener(BuyPlane);
        }
    }
    /// <summary>
    /// Same steps as ChooseOrBuy0, for plane 1.
    /// </summary>
    private void ChooseOrBuy1()
    {
        MusicCtrl.instance.ChangeSkin();
        ShowPlaneAttributes(1);
        Showplane(1);
        nowinplane = 1;
        for (int i = 0; i < highlightImage.Length; i++)
            highlightImage[i].SetActive(false);
        highlightImage[1].SetActive(true);
        if (PlayerPrefs.HasKey(PrefsString.JET_1) && PlayerPrefs.GetInt(PrefsString.JET_1) == 1)
        {
            startOrbyText.text = "Choose";
            startOrbybtn.onClick.RemoveAllListeners();
            startOrbybtn.onClick.AddListener(StartPlane);
        }
        else
        {
            startOrbyText.text = "Buy";
            startOrbybtn.onClick.RemoveAllListeners();
            startOrbybtn.onClick.AddListener(BuyPlane);
        }
    }
    /// <summary>
    /// Same steps as ChooseOrBuy0, for plane 2.
    /// </summary>
    private void ChooseOrBuy2()
    {
        MusicCtrl.instance.ChangeSkin();
        ShowPlaneAttributes(2);
        Showplane(2);
        nowinplane = 2;
        for (int i = 0; i < highlightImage.Length; i++)
            highlightImage[i].SetActive(false);
        highlightImage[2].SetActive(true);
        if (PlayerPrefs.HasKey(PrefsString.JET_2) && PlayerPrefs.GetInt(PrefsString.JET_2) == 1)
        {
            startOrbyText.text = "Choose";
            startOrbybtn.onClick.RemoveAllListeners();
            startOrbybtn.onClick.AddListener(StartPlane);
        }
        else
        {
            startOrbyText.text = "Buy";
            startOrbybtn.onClick.RemoveAllListeners();
            startOrbybtn.onClick.AddListener(BuyPlane);
        }
    }
    /// <summary>
    /// Same steps as ChooseOrBuy0, for plane 3.
    /// </summary>
    private void ChooseOrBuy3()
    {
        MusicCtrl.instance.ChangeSkin();
        ShowPlaneAttributes(3);
        Showplane(3);
        nowinplane = 3;
        for (int i = 0; i < highlightImage.Length; i++)
            highlightImage[i].SetActive(false);
        highlightImage[3].SetActive(true);
        if (PlayerPrefs.HasKey(PrefsString.JET_3) && PlayerPrefs.GetInt(PrefsString.JET_3) == 1)
        {
            startOrbyText.text = "Choose";
            startOrbybtn.onClick.RemoveAllListeners();
            startOrbybtn.onClick.AddListener(StartPlane);
        }
        else
        {
            startOrbyText.text = "Buy";
            startOrbybtn.onClick.RemoveAllListeners();
            startOrbybtn.onClick.AddListener(BuyPlane);
        }
    }
    /// <summary>
    /// Same steps as ChooseOrBuy0, for plane 4.
    /// </summary>
    private void ChooseOrBuy4()
    {
        MusicCtrl.instance.ChangeSkin();
        ShowPlaneAttributes(4);
        Showplane(4);
        nowinplane = 4;
        for (int i = 0; i < highlightImage.Length; i++)
            highlightImage[i].SetActive(false);
        highlightImage[4].SetActive(true);
        if (PlayerPrefs.HasKey(PrefsString.JET_4) && PlayerPrefs.GetInt(PrefsString.JET_4) == 1)
        {
            startOrbyText.text = "Choose";
            startOrbybtn.onClick.RemoveAllListeners();
            startOrbybtn.onClick.AddListener(StartPlane);
        }
        else
        {
            startOrbyText.text = "Buy";
            startOrbybtn.onClick.RemoveAllListeners();
            startOrbybtn.onClick.AddListener(BuyPlane);
        }
    }
    /// <summary>
    /// Same steps as ChooseOrBuy0, for plane 5.
    /// </summary>
    private void ChooseOrBuy5()
    {
        MusicCtrl.instance.ChangeSkin();
        ShowPlaneAttributes(5);
        Destroy(showPlane.GetChild(1).gameObject);
        Showplane(5);
        nowinplane = 5;
        for (int i = 0; i < highlightImage.Length; i++)
            highlightImage[i].SetActive(false);
        highlightImage[5].SetActive(true);
        if (PlayerPrefs.HasKey(PrefsString.JET_5) && PlayerPrefs.GetInt(PrefsString.JET_5) == 1)
        {
            startOrbyText.text = "Choose";
            startOrbybtn.onClick.RemoveAllListeners();
            startOrbybtn.onClick.AddListener(StartPlane);
        }
        else
        {
            startOrbyText.text = "Buy";
            startOrbybtn.onClick.RemoveAllListeners();
            startOrbybtn.onClick.AddListener(BuyPlane);
        }
    }
    /// <summary>
    /// Same steps as ChooseOrBuy0, for plane 6.
    /// </summary>
    private void ChooseOrBuy6()
    {
        MusicCtrl.instance.ChangeSkin();
        ShowPlaneAttributes(6);
        Destroy(showPlane.GetChild(1).gameObject);
        Showplane(6);
        nowinplane = 6;
        for (int i = 0; i < highlightImage.Length; i++)
            highlightImage[i].SetActive(false);
        highlightImage[6].SetActive(true);
        if (PlayerPrefs.HasKey(PrefsString.JET_6) && PlayerPrefs.GetInt(PrefsString.JET_6) == 1)
        {
            startOrbyText.text = "Choose";
            startOrbybtn.onClick.RemoveAllListeners();
            startOrbybtn.onClick.AddListener(StartPlane);
        }
        else
        {
            startOrbyText.text = "Buy";
            startOrbybtn.onClick.RemoveAllListeners();
            startOrbybtn.onClick.AddListener(BuyPlane);
        }
    }
    /// <summary>
    /// Same steps as ChooseOrBuy0, for plane 7.
    /// </summary>
    private void ChooseOrBuy7()
    {
        MusicCtrl.instance.ChangeSkin();
        ShowPlaneAttributes(7);
        Showplane(7);
        nowinplane = 7;
        for (int i = 0; i < highlightImage.Length; i++)
            highlightImage[i].SetActive(false);
        highlightImage[7].SetActive(true);
        if (PlayerPrefs.HasKey(PrefsString.JET_7) && PlayerPrefs.GetInt(PrefsString.JET_7) == 1)
        {
            startOrbyText.text = "Choose";
            startOrbybtn.onClick.RemoveAllListeners();
            startOrbybtn.onClick.AddListener(StartPlane);
        }
        else
        {
            startOrbyText.text = "Buy";
            startOrbybtn.onClick.RemoveAllListeners();
            startOrbybtn.onClick.AddListener(BuyPlane);
        }
    }
    /// <summary>
    /// Saves the previewed plane as in use, then hides the tag of every other owned plane, which
    /// clears the old "InUSE" marker, and marks the new one. Tags of unowned planes are left
    /// showing their price.
    /// </summary>
    private void StartPlane()
    {
        MusicCtrl.instance.ChangeSkin();
        PlayerPrefs.SetInt(PrefsString.IN_USE_JET, nowinplane);
        for (int i = 0; i < planetypenum; i++)
        {
            if (i != PlayerPrefs.GetInt(PrefsString.IN_USE_JET) && PlayerPrefs.GetInt(PrefsString.JET_0.Replace("0", i.ToString()), 0) == 1)
            {
                priceImage[i].SetActive(false);
            }
            priceImage[PlayerPrefs.GetInt(PrefsString.IN_USE_JET)].SetActive(true);
            priceImage[PlayerPrefs.GetInt(PrefsString.IN_USE_JET)].GetComponentInChildren<Text>().text = "InUSE";
        }
    }
    /// <summary>
    /// Buys the previewed plane only if the balance covers the price and its ownership flag is 0 or
    /// missing. For example, 1200 diamonds and a price of 800 leave 400, which is saved and
    /// displayed. Any other case opens the dialog.
    /// </summary>
    private void BuyPlane()
    {
        MusicCtrl.instance.ChangeSkin();
        int money = PlayerPrefs.GetInt(PrefsString.DIAMOND);
        // The price comes as a string from config entry nowinplane and is parsed as an integer.
        int price = int.Parse(plane.config.LoadedConfigData.configData.initProperty[nowinplane].price);
        if (money >= price && PlayerPrefs.GetInt(PrefsString.JET_0.Replace("0", nowinplane.ToString()), 0) == 0)
        {
            money -= price;
            diamond_text.text = money.ToString();
            PlayerPrefs.SetInt(PrefsString.DIAMOND, money);
            priceImage[nowinplane].SetActive(false);
            diamondImage[nowinplane].enabled = false;
            // Setting the flag makes the plane count as owned the next time the screen loads.
            PlayerPrefs.SetInt(PrefsString.JET_0.Replace("0", nowinplane.ToString()), 1);
            startOrbyText.text = "Choose";
            startOrbybtn.onClick.RemoveAllListeners();
            // Rebinds the action button right away, so the next press selects the plane instead of
            // buying it again.
            startOrbybtn.onClick.AddListener(StartPlane);
            // Reports the purchase to analytics with the plane index and the currency.
            GA_Ctrl.GA_EVENT("SkinBuy", nowinplane, "Diamond");
        }
        else
        {
            notenoughdiamonds.alpha = 1;
            notenoughdiamonds.blocksRaycasts = true;
            notenoughdiamonds.interactable = true;
        }
    }
    /// <summary>
    /// Puts the saved in-use plane back on the preview, so browsing without choosing leaves no
    /// change, then detaches the button handlers.
    /// </summary>
    private void OnDisable()
    {
        nowinplane = PlayerPrefs.GetInt(PrefsString.IN_USE_JET, 0);
        Showplane(nowinplane);
        planebtn[0].onClick.RemoveListener(ChooseOrBuy0);
        planebtn[1].onClick.RemoveListener(ChooseOrBuy1);
        planebtn[2].onClick.RemoveListener(ChooseOrBuy2);
        planebtn[3].onClick.RemoveListener(ChooseOrBuy3);
        planebtn[4].onClick.RemoveListener(ChooseOrBuy4);
        planebtn[5].onClick.RemoveListener(ChooseOrBuy5);
        planebtn[6].onClick.RemoveListener(ChooseOrBuy6);
        planebtn[7].onClick.RemoveListener(ChooseOrBuy7);
        planebtn[8].onClick.RemoveListener(ChooseOrBuy8);
        planebtn[9].onClick.RemoveListener(ChooseOrBuy9);
        planebtn[10].onClick.RemoveListener(ChooseOrBuy10);
    }

    /// <summary>
    /// Parses health, attack power and speed with the invariant culture so a value like "1.5" reads
    /// the same in any locale. It divides them by 500, 50 and 5 and rounds to one decimal for the
    /// bar fill; health 320 gives 0.64, shown as 0.6. Math.Round rounds halves to even, so 0.25
    /// becomes 0.2.
    /// </summary>
    private void ShowPlaneAttributes(int planetype)
    {
        float health = float.Parse(plane.config.LoadedConfigData.configData.initProperty[planetype].health, CultureInfo.InvariantCulture);
        float attackPower = float.Parse(plane.config.LoadedConfigData.configData.initProperty[planetype].attackPower, CultureInfo.InvariantCulture);
        float speed = float.Parse(plane.config.LoadedConfigData.configData.initProperty[planetype].speed, CultureInfo.InvariantCulture);
        planeattributes[0].fillAmount = (float)System.Math.Round(health / 500, 1);
        planeattributes[1].fillAmount = (float)System.Math.Round(attackPower / 50, 1);
        planeattributes[2].fillAmount = (float)System.Math.Round(speed / 5, 1);
    }
}
