/*
 * Turns holding the fire button into repeated fire for the local player. Start adds PointerDown
 * and PointerUp entries to the EventTrigger. A press plays a click sound, pulses the effect image
 * and starts AutoFireLoop for the local input entity. A release sets FirePress to up, clears
 * isdown and stops the loop. isdown is shared state, and the loop runs only while it stays true.
 */
using System.Collections;
using DG.Tweening;
using Entitas;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class FireButton : MonoBehaviour
{

    private IGroup<GameEntity> inputs;

    /// <summary>
    /// Set by a press and cleared by a release or by OnDisable; AutoFireLoop checks it before each
    /// step.
    /// </summary>
    private bool isdown;

    private Coroutine autoFire;

    public Image effectiveimage;
	// Use this for initialization
	void Start ()
	{
	    effectiveimage.enabled = false;
        inputs=Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Input,GameMatcher.ID,GameMatcher.FirePress));
	    var eventTrigger = GetComponent<EventTrigger>();

	    EventTrigger.Entry downtrigger = new EventTrigger.Entry();
	    EventTrigger.Entry uptrigger = new EventTrigger.Entry();
        downtrigger.eventID = EventTriggerType.PointerDown;
        uptrigger.eventID = EventTriggerType.PointerUp;

        downtrigger.callback.AddListener(data => { OnPointerDownDelegate((PointerEventData) data); });
        uptrigger.callback.AddListener(data => { OnPointerUpDelegate((PointerEventData)data); });

        eventTrigger.triggers.Add(downtrigger);
        eventTrigger.triggers.Add(uptrigger);
	    StopCoroutine(AutoFireLoop(null));
	}

    void OnDestroy()
    {
        GetComponent<EventTrigger>().enabled = false;
    }


    /// <summary>
    /// 松开
    /// </summary>
    /// <param name="data"></param>
    private void OnPointerUpDelegate(PointerEventData data)
    {
        for (int i = 0; i < inputs.GetEntities().Length; i++)
        {
            if(inputs.GetEntities()[i].iD.value == GamingData.Instance.LocalID)
            { 
            // Setting isdown to false and stopping the running loop ends the auto fire.
            inputs.GetEntities()[i].ReplaceFirePress(EnumType.ButtonState.up);
            isdown=false;
            if (autoFire != null) StopCoroutine(autoFire);
            }
        }
    }


/// <summary>
    /// 攻击按下
    /// </summary>
    /// <param name="data"></param>
    private void OnPointerDownDelegate(PointerEventData data)
    {
        MusicCtrl.instance.AttackClick();
        effectiveimage.enabled = true;
        effectiveimage.transform.localScale=Vector3.one;
        effectiveimage.transform.DOKill();
        // DOKill and the scale reset let a new press restart the pulse from 1 instead of stacking
        // on a pulse still running; the image grows to 1.5 over 0.5 seconds and is then hidden.
        effectiveimage.transform.DOScale(1.5f, 0.5f).OnComplete(() =>
        {
        effectiveimage.enabled = false;
        });
        for (int i = 0; i < inputs.GetEntities().Length; i++)
        {
            if (inputs.GetEntities()[i].iD.value == GamingData.Instance.LocalID)
            {
                isdown = true;
                // A loop left from a quick release is stopped, so only one runs.
                if (autoFire != null) StopCoroutine(autoFire);
                autoFire = StartCoroutine(AutoFireLoop(inputs.GetEntities()[i]));
            }
        }
    }

    IEnumerator AutoFireLoop(GameEntity input)
    {
        while(isdown)
        {

            // FirePress is set to down only while attackSpeedCoolDown is 0 or less; the loop
            // checks every 0.1 seconds, so a press held for 0.35 seconds checks at 0, 0.1, 0.2 and
            // 0.3 seconds.
            if (input.attackSpeedCoolDown.value <= 0)
            {
                input.ReplaceFirePress(EnumType.ButtonState.down);
            }
            yield return  new WaitForSeconds(0.1f);
        }

    }

    void OnDisable()
    {
        isdown = false;
        if (autoFire != null) StopCoroutine(autoFire);
    }
}
