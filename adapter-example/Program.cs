// Builds what a scene holds for the Master Audio multiplayer adapter: the Master Audio object with its
// NetworkIdentity and the adapter. The adapter's Awake decides: without the multiplayer kit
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

var masterAudioObject = new GameObject("MasterAudio");
masterAudioObject.AddComponent<MasterAudio>();
masterAudioObject.AddComponent<NetworkIdentity>();
masterAudioObject.AddComponent<MasterAudioMultiplayerAdapter>();
EngineLoop.Frame();

if (masterAudioObject == null)
{
    Console.WriteLine("REFUSED: the adapter's purchase gate is in force (built without MULTIPLAYER_NORMAL).");
}
foreach (var error in errors)
{
    Console.WriteLine("  Awake logged: " + error);
}
Console.WriteLine("  The Master Audio object was destroyed: " + (masterAudioObject == null) + "; adapter instance: " + (MasterAudioMultiplayerAdapter.Instance == null ? "none" : "present") + ".");
