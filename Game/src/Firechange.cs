/*
 * Toggles the local player's RightJoyStickMode between click and joyStick when the firechange
 * button is clicked, and shows the control for the new mode. The click handler is added in
 * OnEnable and removed in OnDisable. The Input and RightJoyStickMode group is looked up on enable
 * and read at each click.
 */
using Entitas;
using UnityEngine;
using UnityEngine.UI;

public class Firechange : MonoBehaviour
{ 
    public Button firechange;
    public CanvasGroup click_bt;
    public CanvasGroup joy_bt;
    private IGroup<GameEntity> inputs;
    void OnEnable ()
	{
	    inputs = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Input, GameMatcher.RightJoyStickMode));
        firechange.onClick.AddListener(ChangeFire);
	}

    void OnDisable()
    {
        firechange.onClick.RemoveListener(ChangeFire);
        inputs = null;
    }

    void ChangeFire()
    {
        Debug.LogError("click is ok");
        for (int j = 0; j < inputs.GetEntities().Length; j++)
        {
            GameEntity input = inputs.GetEntities()[j];
            if (input.iD.value == GamingData.Instance.LocalID)
            {
                // The Replace also raises the group update that ChangeFiremodel listens to, so the
                // controls it manages follow the same new mode.
                if (input.rightJoyStickMode.value == EnumType.RightJoyStickMode.click)
                {
                    input.ReplaceRightJoyStickMode(EnumType.RightJoyStickMode.joyStick);
                    click_bt.alpha = 0;
                    click_bt.interactable = false;
                    click_bt.blocksRaycasts = false;

                    joy_bt.alpha = 1;
                    joy_bt.interactable = true;
                    joy_bt.blocksRaycasts = true;
                }
                else
                {
                    input.ReplaceRightJoyStickMode(EnumType.RightJoyStickMode.click);
                    click_bt.alpha = 1;
                    click_bt.interactable=true;
                    click_bt.blocksRaycasts = true;
   
                    joy_bt.alpha = 0;
                    joy_bt.interactable = false;
                    joy_bt.blocksRaycasts = false;
                }
                Debug.LogError(input.rightJoyStickMode.value);
            }
        }
    }

}
