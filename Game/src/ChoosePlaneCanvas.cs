/*
 * Switches a customization screen between three tab groups, plane, shell and trailing, each held
 * as an array of CanvasGroups. It fades the groups through alpha and gives input only to element 0
 * of the chosen array. The three tab buttons get their listeners in OnEnable and lose them in
 * OnDisable. Each handler loops over one array's length and indexes the other two with the same
 * index, so every array needs at least that many elements.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChoosePlaneCanvas : MonoBehaviour
{
    public Button planebtn;
    public CanvasGroup[] planeShowCanvas;
    public Button shellbtn;
    public CanvasGroup[] shellShowCanvas;
    public Button trailingbtn;
    public CanvasGroup[] trailingShowCanvas;
    void OnEnable() {
        planebtn.onClick.AddListener(InPlaneCanvas);
        shellbtn.onClick.AddListener(InShellCanvas);
        trailingbtn.onClick.AddListener(InTrailingCanvas);
    }

    void OnDisable() {
        planebtn.onClick.RemoveListener(InPlaneCanvas);
        shellbtn.onClick.RemoveListener(InShellCanvas);
        trailingbtn.onClick.RemoveListener(InTrailingCanvas);
    }

    /// <summary>
    /// Shows every trailing group and hides the rest; only element 0 of each array has its raycast
    /// and input flags changed.
    /// </summary>
    private void InTrailingCanvas()
    {
        MusicCtrl.instance.ButtonClick();
        for (int i = 0; i < planeShowCanvas.Length; i++)
        {
            planeShowCanvas[i].alpha = 0;
            shellShowCanvas[i].alpha = 0;
            trailingShowCanvas[i].alpha = 1;
            if (i==0)
            {
                planeShowCanvas[i].blocksRaycasts = false;
                planeShowCanvas[i].interactable = false;
                shellShowCanvas[i].blocksRaycasts = false;
                shellShowCanvas[i].interactable = false;
                trailingShowCanvas[i].interactable = true;
                trailingShowCanvas[i].blocksRaycasts = true;
            }
        }
    }
    /// <summary>
    /// Same as InTrailingCanvas, but shows the shell groups instead.
    /// </summary>
    private void InShellCanvas()
    {
        MusicCtrl.instance.ButtonClick();
        for (int i = 0; i < shellShowCanvas.Length; i++)
        {
            planeShowCanvas[i].alpha = 0;
            trailingShowCanvas[i].alpha = 0;
            shellShowCanvas[i].alpha = 1;
            if (i==0)
            {
                planeShowCanvas[i].blocksRaycasts = false;
                planeShowCanvas[i].interactable = false;
                shellShowCanvas[i].blocksRaycasts = true;
                shellShowCanvas[i].interactable = true;
                trailingShowCanvas[i].interactable = false;
                trailingShowCanvas[i].blocksRaycasts = false;
            }
        }
    }
    /// <summary>
    /// Hides the shell and trailing groups in the first loop, then raises every plane group to full
    /// alpha in the second.
    /// </summary>
    private void InPlaneCanvas()
    {
        MusicCtrl.instance.ButtonClick();
        for (int i = 0; i < planeShowCanvas.Length; i++)
        {
            shellShowCanvas[i].alpha = 0;
            trailingShowCanvas[i].alpha = 0;
            if(i==0)
            {
                planeShowCanvas[i].blocksRaycasts = true;
                planeShowCanvas[i].interactable = true;
                shellShowCanvas[i].blocksRaycasts = false;
                shellShowCanvas[i].interactable = false;
                trailingShowCanvas[i].interactable = false;
                trailingShowCanvas[i].blocksRaycasts = false;
            }
        }
        for (int i = 0; i < planeShowCanvas.Length; i++)
        {
            planeShowCanvas[i].alpha = 1;
        }
    }

	// Update is called once per frame
	void Update () {
		
	}
}
