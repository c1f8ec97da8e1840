/*
 * Owns game audio as a persistent singleton that sets up the MasterAudio object and a background
 * playlist, and exposes one call per sound effect. The first read of instance loads the MusicCtrl
 * prefab from Resources and keeps it across scene loads. OnDestroy clears the cached reference, so
 * a later read builds a fresh one. Effects are played by MasterAudio sound group name. A separate
 * pair of methods disables every AudioSource in the scene, or re-enables them after a short delay.
 */
using DarkTonic.MasterAudio;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MusicCtrl : MonoBehaviour
{
    static MusicCtrl _instance;

    public GameObject masterAudio;

    public GameObject goPlaylist;//背景音乐播放器

    PlaylistController playlistController;//背景音乐控制

    public static MusicCtrl instance
    {
        get
        {
            if (_instance == null)
            {
                // When the prefab is active, Awake runs inside Instantiate, so the audio setup is
                // done before the instance is returned.
                GameObject obj = (GameObject)Instantiate(Resources.Load("MusicCtrl"));
                DontDestroyOnLoad(obj);
                _instance = obj.GetComponent<MusicCtrl>();
            }
            return _instance;
        }
    }

    Coroutine startAudio;

    public void StopAudioSource()
    {
        // A pending re-enable would undo this stop.
        if (startAudio != null) StopCoroutine(startAudio);
        AudioSource[] musicSource = (AudioSource[])GameObject.FindObjectsOfType(typeof(AudioSource));
        foreach (AudioSource audio in musicSource)
        {
            audio.enabled = false;
        }
    }

    public void StartAudioSource()
    {
        if (startAudio != null) StopCoroutine(startAudio);
        // Restarting cancels any earlier pending re-enable, so only the latest call's timer runs.
        startAudio = StartCoroutine(CorunStartAudioSource());
    }

    IEnumerator CorunStartAudioSource()
    {
        // After half a second, every AudioSource found at that moment is enabled, including ones
        // created since the stop.
        yield return new WaitForSeconds(0.5f);
        AudioSource[] musicSource = (AudioSource[])GameObject.FindObjectsOfType(typeof(AudioSource));
        foreach (AudioSource audio in musicSource)
        {
            audio.enabled = true;
        }
    }

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);

        //背景音乐
        var materaudio = Instantiate(masterAudio);
        DontDestroyOnLoad(materaudio);
        GameObject go = Instantiate(goPlaylist);
        playlistController = go.GetComponent<PlaylistController>();
        playlistController.PlaylistVolume = 0.3f;
        // Parenting the playlist under this persistent object keeps it alive across scene loads
        // too.
        go.transform.SetParent(this.transform);

        // Both master levels read the same saved key and default to full volume, 1.
        MasterAudio.MasterVolumeLevel = PlayerPrefs.GetFloat(PrefsString.SFX_VOLUME, 1f);
        MasterAudio.PlaylistMasterVolume = PlayerPrefs.GetFloat(PrefsString.SFX_VOLUME, 1f);

    }

    void OnDestroy()
    {
        // Clearing the reference lets the instance getter build a new controller after this one is
        // destroyed.
        _instance = null;
    }
    public void PlayList(string str)
    {
        playlistController.StartPlaylist(str);
    }

    public void StopList(string str)
    {
        playlistController.StopPlaylist(false);
    }

    public void Mute()
    {
        MasterAudio.MuteEverything();
    }

    public void UnMute()
    {
        MasterAudio.UnmuteEverything();
    }

    public void ButtonClick()
    {
        Debug.LogError(111111111111111);
        MasterAudio.PlaySound("ButtonClick");

    }

    public void Missile()
    {
        MasterAudio.PlaySound("Missile");
    }

    public void MutiMissile()
    {
        StartCoroutine(CorunMutiMissile());
    }
    /// <summary>
    /// Plays three missile sounds 0.1 s apart; the coroutine runs on this object, so it stops if
    /// the object is deactivated or destroyed.
    /// </summary>
    IEnumerator CorunMutiMissile()
    {
        MasterAudio.PlaySound("Missile");
        yield return new WaitForSeconds(0.1f);
        MasterAudio.PlaySound("Missile");
        yield return new WaitForSeconds(0.1f);
        MasterAudio.PlaySound("Missile");
    }

    /// <summary>
    /// Method names and group names differ in places; Bullet plays the group named Shell, and each
    /// name must exist in the MasterAudio setup.
    /// </summary>
    public void Bullet()
    {
        MasterAudio.PlaySound("Shell");

    }

    public void Laser()
    {
        MasterAudio.PlaySound("Laser");

    }

    public void RuningFire()
    {
        MasterAudio.PlaySound("stutterer");

    }

    public void ChangeSkin()
    {
        MasterAudio.PlaySound("skinbutton");
    }

    public void Coin()
    {
        MasterAudio.PlaySound("Coin");
    }

    /// <summary>
    /// BlackCloud plays the thunder group.
    /// </summary>
    public void BlackCloud()
    {
        MasterAudio.PlaySound("thunder");
    }

    public void KillPlane()
    {
        MasterAudio.PlaySound("Destroy");
    }

    public void KillLater()
    {
        MasterAudio.PlaySound("kill");
    }

    public void GetItem()
    {
        MasterAudio.PlaySound("getitem");
    }

    public void GetHealth()
    {
        MasterAudio.PlaySound("gethealth");
    }

    public void AttackClick()
    {
        MasterAudio.PlaySound("attackclick");
    }

    public void ButtonClickback()
    {
        MasterAudio.PlaySound("ButtonClickback");
    }

    public void ReformSuccess()
    {
        MasterAudio.PlaySound("success");
    }

    public void Hit()
    {
        MasterAudio.PlaySound("hit");
    }
}
