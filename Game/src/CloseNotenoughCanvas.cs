/*
 * Hides a dialog: the Button on this object zeroes the alpha of the CanvasGroup on its grandparent
 * and turns off raycasts and input.
 */
using UnityEngine;
using UnityEngine.UI;

public class CloseNotenoughCanvas : MonoBehaviour {
    Button closeCanvas;
    CanvasGroup notEnoughCanvas;
	// Use this for initialization
	void Start () {
		
	}
    void OnEnable()
    {
        closeCanvas=transform.GetComponent<Button>();
        // The CanvasGroup must sit exactly two levels up from this object.
        notEnoughCanvas=transform.parent.transform.parent.GetComponent<CanvasGroup>();
        closeCanvas.onClick.AddListener(CloseNotEnoughCanvas);
    }

    private void CloseNotEnoughCanvas()
    {
        MusicCtrl.instance.ButtonClick();
        notEnoughCanvas.alpha = 0;
        notEnoughCanvas.blocksRaycasts = false;
        notEnoughCanvas.interactable = false;
    }

    void OnDisable(){
        closeCanvas.onClick.RemoveListener(CloseNotEnoughCanvas);
    }
}
