/*
 * Lets five on-screen buttons switch the local player's bullet type directly. Start registers a
 * PointerDown entry on each button's EventTrigger, so the change happens when the button is
 * pressed, not on release. Each handler finds the input entity carrying the local ID, clears every
 * bullet level-up flag on it and then sets the new bullet type. A switch therefore always starts
 * from no upgrades.
 */
using Entitas;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class TestChangeBulletType : MonoBehaviour 
{

	public Button btn1;
    public Button btn2;
    public Button btn3;
    public Button btn4;
    public Button btn5;

    IGroup<GameEntity> inputs;

	// Use this for initialization
	void Start () 
    {
        // Requiring FirePress means an input entity is reachable here only once it has a fire
        // press component.
        inputs = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Input, GameMatcher.ID, GameMatcher.FirePress));


        // Each button must already carry an EventTrigger component; the new entry is appended to
        // its existing trigger list.
        EventTrigger trigger1 = btn1.GetComponent<EventTrigger> ();
		EventTrigger.Entry entry1 = new EventTrigger.Entry ();
		entry1.eventID = EventTriggerType.PointerDown;
		// The event data is cast to PointerEventData, but the handlers do not read it.
		entry1.callback.AddListener ((data) => {
			OnBtn1((PointerEventData)data);
		});
		trigger1.triggers.Add (entry1);

        EventTrigger trigger2 = btn2.GetComponent<EventTrigger>();
        EventTrigger.Entry entry2 = new EventTrigger.Entry();
        entry2.eventID = EventTriggerType.PointerDown;
        entry2.callback.AddListener((data) =>
        {
            OnBtn2((PointerEventData)data);
        });
        trigger2.triggers.Add(entry2);


        EventTrigger trigger3 = btn3.GetComponent<EventTrigger>();
        EventTrigger.Entry entry3 = new EventTrigger.Entry();
        entry3.eventID = EventTriggerType.PointerDown;
        entry3.callback.AddListener((data) =>
        {
            OnBtn3((PointerEventData)data);
        });
        trigger3.triggers.Add(entry3);

        EventTrigger trigger4 = btn4.GetComponent<EventTrigger>();
        EventTrigger.Entry entry4 = new EventTrigger.Entry();
        entry4.eventID = EventTriggerType.PointerDown;
        entry4.callback.AddListener((data) =>
        {
            OnBtn4((PointerEventData)data);
        });
        trigger4.triggers.Add(entry4);

        EventTrigger trigger5 = btn5.GetComponent<EventTrigger>();
        EventTrigger.Entry entry5 = new EventTrigger.Entry();
        entry5.eventID = EventTriggerType.PointerDown;
        entry5.callback.AddListener((data) =>
        {
            OnBtn5((PointerEventData)data);
        }); trigger5.triggers.Add(entry5);
    }

    /// <summary>
    /// Missile button: the loop checks every input entity, so each one with the local ID is
    /// changed.
    /// </summary>
    void OnBtn1(PointerEventData data) 
    {
        for (int i = 0; i < inputs.GetEntities().Length; i++)
        {
            if (inputs.GetEntities()[i].iD.value == GamingData.Instance.LocalID) 
            {
                // Flags are cleared before the type is set, so level-ups earned with the old
                // weapon do not carry over.
                CleanLevelUpComponents(inputs.GetEntities()[i]);
                inputs.GetEntities()[i].ReplaceBulletType(EnumType.BulletType.missile);
            }
        }
    }

    void OnBtn2(PointerEventData data) 
    {
        for (int i = 0; i < inputs.GetEntities().Length; i++)
        {
            if (inputs.GetEntities()[i].iD.value == GamingData.Instance.LocalID) 
            {
                CleanLevelUpComponents(inputs.GetEntities()[i]);
                inputs.GetEntities()[i].ReplaceBulletType(EnumType.BulletType.smallPlane);
            }
        }
    }

    void OnBtn3(PointerEventData data) 
    {
        for (int i = 0; i < inputs.GetEntities().Length; i++)
        {
            if (inputs.GetEntities()[i].iD.value == GamingData.Instance.LocalID) 
            {
                CleanLevelUpComponents(inputs.GetEntities()[i]);
                inputs.GetEntities()[i].ReplaceBulletType(EnumType.BulletType.multiBullet);
            }
        }
    }

    void OnBtn4(PointerEventData data) 
    {
        for (int i = 0; i < inputs.GetEntities().Length; i++)
        {
            if (inputs.GetEntities()[i].iD.value == GamingData.Instance.LocalID) 
            {
                CleanLevelUpComponents(inputs.GetEntities()[i]);
                inputs.GetEntities()[i].ReplaceBulletType(EnumType.BulletType.laser);
            }
        }
    }

    void OnBtn5(PointerEventData data) 
    {
        for (int i = 0; i < inputs.GetEntities().Length; i++)
        {
            if (inputs.GetEntities()[i].iD.value == GamingData.Instance.LocalID) 
            {
                CleanLevelUpComponents(inputs.GetEntities()[i]);
                inputs.GetEntities()[i].ReplaceBulletType(EnumType.BulletType.runningFire);
            }
        }
    }

    /// <summary>
    /// Setting an Entitas flag to false removes that tag component, and clearing a flag that is
    /// absent does nothing.
    /// </summary>
    void CleanLevelUpComponents(GameEntity input) 
    {
        input.isBulletLevelUpAttackSpeedUp = false;
        input.isBulletLevelUpHitRangeDown = false;
        input.isBulletLevelUpHitRangeUp = false;
        input.isBulletLevelUpNumUp = false;
        input.isBulletLevelUpPowerUp = false;
        input.isBulletLevelUpAttackRangeUp = false;
        // Seven flags are cleared here; a new level-up flag must also be added to this list to be
        // reset on a switch.
        input.isBulletLevelUpRuningNumUp = false;

    }
}
