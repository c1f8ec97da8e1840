/*
 * Shows this object's CanvasGroup only while the joystick is hidden and hides it while the
 * joystick is visible, checking every frame.
 */
using UnityEngine;

public class FakemoveimageCtrl : MonoBehaviour
{
    public ETCJoystick joystick;
    CanvasGroup fakeImage;
	void OnEnable ()
	{
	    fakeImage = transform.GetComponent<CanvasGroup>();
	    fakeImage.alpha = 1;
	}

    void Update()
    {
        if (joystick.visible )
        {
            if (fakeImage.alpha != 0)
            {
                fakeImage.alpha = 0;
            }
        }
        else
        {
            if (fakeImage.alpha != 1)
            {
                fakeImage.alpha = 1;
            }
        }
    }

}
