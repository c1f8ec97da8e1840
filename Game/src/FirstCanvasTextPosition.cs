/*
 * Each time the object is enabled, places its first two children 52 units below and 46.8 units
 * above their anchors, so child order matters.
 */
using UnityEngine;

public class FirstCanvasTextPosition : MonoBehaviour {
    private RectTransform playtextrect;
    private RectTransform gamemodeltextrect;

    void OnEnable () {
        playtextrect = transform.GetChild(0).GetComponent<RectTransform>();
        gamemodeltextrect = transform.GetChild(1).GetComponent<RectTransform>();
        playtextrect.anchoredPosition = new Vector2(0f,-52f);
        gamemodeltextrect.anchoredPosition = new Vector2(0f,  46.8f);
    }
}
