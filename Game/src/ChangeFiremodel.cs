/*
 * Shows either the click fire button or the fire joystick, following the local player's
 * RightJoyStickMode. OnEnable finds the input entity whose ID is GamingData.Instance.LocalID and
 * applies its current mode. It also subscribes to updates of the Input and RightJoyStickMode
 * group, so a later Replace of the mode, such as the one Firechange makes, switches the controls
 * again. Each control is shown or hidden by setting alpha, interactable and blocksRaycasts
 * together, so a hidden one neither draws nor takes touches.
 */
using Entitas;
using UnityEngine;
using UnityEngine.UI;

public class ChangeFiremodel : MonoBehaviour
{
    public CanvasGroup click_bt;
    public CanvasGroup joy_bt;
    private IGroup<GameEntity> inputs;
    void OnEnable()
    {
        inputs = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Input, GameMatcher.RightJoyStickMode));
        inputs.OnEntityUpdated += HaveChangeFire;
        // If no entity carries the local ID, both canvas groups keep whatever state they already
        // had.
        for (int j = 0; j < inputs.GetEntities().Length; j++)
        {
            GameEntity input = inputs.GetEntities()[j];
            if (input.iD.value == GamingData.Instance.LocalID)
            {
                // Click mode shows the click button; any other mode value shows the joystick
                // instead.
                if (input.rightJoyStickMode.value == EnumType.RightJoyStickMode.click)
                {
                    click_bt.alpha = 1;
                    click_bt.interactable = true;
                    click_bt.blocksRaycasts = true;

                    joy_bt.alpha = 0;
                    joy_bt.interactable = false;
                    joy_bt.blocksRaycasts = false;
                }
                else
                {

                    click_bt.alpha = 0;
                    click_bt.interactable = false;
                    click_bt.blocksRaycasts = false;

                    joy_bt.alpha = 1;
                    joy_bt.interactable = true;
                    joy_bt.blocksRaycasts = true;
                }
            }
        }
    }
    void HaveChangeFire(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        // Only a change on the local entity changes the controls here, to the new mode's control.
        if (entity.iD.value == GamingData.Instance.LocalID && entity.rightJoyStickMode.value == EnumType.RightJoyStickMode.joyStick)
        {
            click_bt.alpha = 0;
            click_bt.interactable = false;
            click_bt.blocksRaycasts = false;

            joy_bt.alpha = 1;
            joy_bt.interactable = true;
            joy_bt.blocksRaycasts = true;
        }
        else if (entity.iD.value == GamingData.Instance.LocalID)
        {
            click_bt.alpha = 1;
            click_bt.interactable = true;
            click_bt.blocksRaycasts = true;

            joy_bt.alpha = 0;
            joy_bt.interactable = false;
            joy_bt.blocksRaycasts = false;
        }
    }

    void OnDisable()
    {
        // Unsubscribing here pairs with OnEnable, so disabling and enabling again leaves exactly
        // one subscription.
        inputs.OnEntityUpdated -= HaveChangeFire;
        inputs = null;
    }
}
