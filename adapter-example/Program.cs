// Builds what a scene holds for the Master Audio multiplayer adapter on a UNET host with one remote client: the
// Master Audio object (a sound group, a playlist, a custom event) with its NetworkIdentity and the adapter, a
// playlist controller and a networked player. The adapter's Awake decides: without the multiplayer kit
// (MULTIPLAYER_NORMAL, never defined by this build) it logs an error and destroys the Master Audio object.
using System;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using DarkTonic.MasterAudio.Multiplayer;
using UnityEngine;
using UnityEngine.Networking;

var errors = new List<string>();
Application.logMessageReceived += (message, stackTrace, type) =>
{
    if (type == LogType.Error)
    {
        errors.Add(message);
    }
};

NetworkServer.StartHost();
Console.WriteLine("UNET host started: " + NetworkServer.connections.Count + " connections (the host's own client and one remote client).");

var masterAudioObject = new GameObject("MasterAudio");
masterAudioObject.AddComponent<MasterAudio>();
MasterAudio.AddGroup("Explosion", 2);
MasterAudio.AddPlaylist("Battle", new[] { "Intro", "Fight" });
MasterAudio.CreateCustomEvent("Alarm", MasterAudio.CustomEventReceiveMode.Always, 0f, MasterAudio.EventReceiveFilter.All, 0);
var controller = new GameObject("PlaylistController").AddComponent<PlaylistController>();
var player = new GameObject("Player");
player.AddComponent<NetworkIdentity>();
var gun = new GameObject("Gun").transform;
gun.SetParent(player.transform);

masterAudioObject.AddComponent<NetworkIdentity>();
masterAudioObject.AddComponent<MasterAudioMultiplayerAdapter>();
EngineLoop.Frame();

if (masterAudioObject == null)
{
    Console.WriteLine();
    Console.WriteLine("REFUSED: the adapter's purchase gate is in force (built without MULTIPLAYER_NORMAL).");
    foreach (var error in errors)
    {
        Console.WriteLine("  Awake logged: " + error);
    }

    Console.WriteLine("  The Master Audio object was destroyed: " + (masterAudioObject == null) + "; adapter instance: " + (MasterAudioMultiplayerAdapter.Instance == null ? "none" : "present") + ".");
    Console.WriteLine("  Nothing is played or sent.");
    NetworkServer.Shutdown();
    return;
}

var result = MasterAudioMultiplayerAdapter.PlaySound3DAtTransform("Explosion", gun);
var playing = MasterAudio.GrabGroup("Explosion").ActiveVoices;
Console.WriteLine("PlaySound3DAtTransform: " + result.ActingVariation.name + " plays at " + result.ActingVariation.ObjectToTriggerFrom.name + "; voices playing: " + playing + " (the host also runs its own command).");

MasterAudioMultiplayerAdapter.MuteGroup(gun, "Explosion");
Console.WriteLine("MuteGroup: group muted = " + MasterAudio.GrabGroup("Explosion").isMuted + ".");

MasterAudioMultiplayerAdapter.StartPlaylist(gun, "Battle");
Console.WriteLine("StartPlaylist: controller plays '" + controller.CurrentSongName + "'.");

MasterAudioMultiplayerAdapter.FireCustomEvent("Alarm", gun);
Console.WriteLine("FireCustomEvent: 'Alarm' fired " + MasterAudio.GetCustomEventByName("Alarm").FireCount + " times, origin " + MasterAudio.GetCustomEventByName("Alarm").LastOrigin.name + ".");

var adapter = MasterAudioMultiplayerAdapter.Instance;
adapter.GetComponent<NetworkIdentity>().AssignClientAuthority(NetworkServer.connections[1]);
NetworkClient.RunAsRemoteClient(() => adapter.CallCmdTriggerNextPlaylistClip());
Console.WriteLine("Remote client's CmdTriggerNextPlaylistClip reached the server: controller plays '" + controller.CurrentSongName + "'.");

EngineLoop.Frames(45);
Console.WriteLine("After 1.5 s of frames: voices playing " + MasterAudio.GrabGroup("Explosion").ActiveVoices + ".");
NetworkServer.Shutdown();
