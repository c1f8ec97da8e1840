/*
 * Runs each static wrapper of MasterAudioMultiplayerAdapter against a live Master Audio setup on a
 * UNET host, then reads the results back from Master Audio's groups, buses, variations, playlists
 * and custom events. xUnit builds a new instance per test, so the constructor rebuilds the whole
 * scene each time. Dispose undoes the constructor's global changes. Tests that need time to pass,
 * such as fades, following a transform or waiting on a clip, advance it with EngineLoop frames.
 * Error and info log lines are captured so the refusal tests can check what was reported as well
 * as what did not change.
 */
using System;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using DarkTonic.MasterAudio.Multiplayer;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;
using Object = UnityEngine.Object;

// The adapter as a scene holds it, on a UNET host with one remote client: the Master Audio object with its
// NetworkIdentity and the adapter, and a networked player whose child "Barrel" is the actor of every call.
// On a host each wrapper acts locally and then runs its own command too (PLAN decision 3), so plays count twice.
public class AdapterTests : IDisposable
{
    /// <summary>
    /// The component on the Master Audio object; tests use it for instance-level members:
    /// StartCoroutine, LogDiagnostics, Instance commands and the CallCmd entry points.
    /// </summary>
    private readonly MasterAudioMultiplayerAdapter adapter;
    private readonly GameObject player;
    /// <summary>
    /// Has no NetworkIdentity of its own, so every wrapper must resolve it through the player's
    /// identity.
    /// </summary>
    private readonly Transform actor;
    /// <summary>
    /// Filled by OnLog with LogType.Error messages only; the refusal theory counts these.
    /// </summary>
    private readonly List<string> errors = new List<string>();
    /// <summary>
    /// Filled by OnLog with LogType.Log messages, which is where diagnostics for unknown names
    /// arrive when LogDiagnostics is on.
    /// </summary>
    private readonly List<string> infos = new List<string>();

    public AdapterTests()
    {
        // Clearing before the host starts keeps frames or coroutines queued by an earlier test out
        // of this one.
        EngineLoop.Clear();
        NetworkServer.StartHost();
        // Subscribed before the scene is built, so errors raised during setup are captured as
        // well.
        Application.logMessageReceived += OnLog;
        var masterAudio = new GameObject("MasterAudio");
        masterAudio.AddComponent<MasterAudio>();
        adapter = masterAudio.AddComponent<MasterAudioMultiplayerAdapter>();
        MasterAudio.AddGroup("Gun", 4);
        MasterAudio.AddGroup("Horn", 4);
        MasterAudio.CreateBus("SFX");
        // Only Gun is on SFX, so the bus tests reach Gun's voices through it while Horn stays off
        // any bus.
        MasterAudio.RouteGroupToBus("Gun", "SFX");
        // Boom starts with a FireCount of 0; the tests count its firings from there.
        MasterAudio.CreateCustomEvent("Boom", MasterAudio.CustomEventReceiveMode.Always, 0f, MasterAudio.EventReceiveFilter.All, 0);
        player = new GameObject("Player");
        // The identity sits on the player, not the actor, so its net id plus a child path is what
        // a command carries.
        player.AddComponent<NetworkIdentity>();
        actor = Child(player, "Barrel");
    }

    public void Dispose()
    {
        // Application.logMessageReceived is static; without removing the handler, this instance
        // would keep collecting the logs of later tests.
        Application.logMessageReceived -= OnLog;
        NetworkServer.Shutdown();
        EngineLoop.Clear();
    }

    private void OnLog(string message, string stackTrace, LogType type)
    {
        // Warnings, asserts and exceptions fall through both branches and are not recorded.
        if (type == LogType.Error)
        {
            errors.Add(message);
        }
        else if (type == LogType.Log)
        {
            infos.Add(message);
        }
    }

    /// <summary>
    /// A new child is appended after any existing ones, so Barrel is child 0 of Player and a later
    /// child such as Other comes after it.
    /// </summary>
    private static Transform Child(GameObject parent, string name)
    {
        var child = new GameObject(name).transform;
        child.SetParent(parent.transform);
        return child;
    }

    private static MasterAudioGroup Group(string name)
    {
        return MasterAudio.GrabGroup(name, false);
    }

    /// <summary>
    /// With from left null, voices from any origin count. On the host, one
    /// PlaySound3DAtTransform("Gun", actor) makes this return two voices, one local and one from
    /// the command.
    /// </summary>
    private static List<SoundGroupVariation> Playing(string group, Transform from = null)
    {
        return Group(group).groupVariations.FindAll(v => v.IsPlaying && (from == null || v.ObjectToTriggerFrom == from));
    }

    [Fact]
    public void A1_PlaysReplicatedSounds()
    {
        actor.position = new Vector3(1f, 2f, 3f);
        // The volume argument 0.5 reaches the variation unchanged, and the host's double play
        // leaves two Gun voices.
        Assert.Equal(0.5f, MasterAudioMultiplayerAdapter.PlaySound(actor, "Gun", 0.5f).ActingVariation.VolumePercentage);
        Assert.Equal(2, Playing("Gun").Count);
        MasterAudio.StopAllOfSound("Gun");

        // The play happens at the actor's position at call time, (1, 2, 3).
        Assert.Equal(actor.position, MasterAudioMultiplayerAdapter.PlaySound3DAtVector3(actor, "Gun").ActingVariation.Position);
        Assert.True(MasterAudioMultiplayerAdapter.PlaySound3DAtVector3AndForget(actor, "Horn"));
        MasterAudio.StopEverything();

        // The command finds the actor again from the player's net id and the child path "0".
        Assert.Same(actor, MasterAudioMultiplayerAdapter.PlaySound3DAtTransform("Gun", actor).ActingVariation.ObjectToTriggerFrom);
        Assert.Equal(2, Playing("Gun", actor).Count);
        MasterAudio.StopAllOfSound("Gun");

        // Following voices take the transform's new position on the next frame; moving the actor
        // to (7, 0, 0) and advancing one frame shows that each voice tracks it.
        Assert.True(MasterAudioMultiplayerAdapter.PlaySound3DFollowTransformAndForget("Gun", actor));
        actor.position = new Vector3(7f, 0f, 0f);
        EngineLoop.Frame();
        Assert.All(Playing("Gun", actor), v => Assert.Equal(actor.position, v.Position));
        MasterAudio.StopAllOfSound("Gun");

        var finished = false;
        // The returned enumerator does nothing until a MonoBehaviour runs it, so the adapter hosts
        // the coroutine.
        adapter.StartCoroutine(MasterAudioMultiplayerAdapter.PlaySoundAndWaitUntilFinished(actor, "Horn", completedAction: () => finished = true));
        // The check is split across frame counts: the callback is still pending after 20 frames
        // and has run by 35.
        EngineLoop.Frames(20);
        Assert.False(finished);
        EngineLoop.Frames(15);
        Assert.True(finished);
    }

    [Fact]
    public void A2_ControlsTheSoundsOfOneTransform()
    {
        // A second child under the same net identity, so transform-scoped commands must tell
        // siblings apart by their child path.
        var other = Child(player, "Other");
        MasterAudioMultiplayerAdapter.PlaySound3DAtTransform("Gun", actor);
        MasterAudioMultiplayerAdapter.PlaySound3DAtTransform("Gun", other);

        MasterAudioMultiplayerAdapter.PauseAllSoundsOfTransform(actor);
        // Both of the actor's voices pause (local and command), while the sibling's voices keep
        // playing.
        Assert.Equal(2, Playing("Gun", actor).FindAll(v => v.IsPaused).Count);
        Assert.Empty(Playing("Gun", other).FindAll(v => v.IsPaused));

        MasterAudioMultiplayerAdapter.UnpauseSoundGroupOfTransform(actor, "Gun");
        // Only the actor's voices were paused, so unpausing its Gun group leaves no paused Gun
        // voice anywhere.
        Assert.Empty(Playing("Gun").FindAll(v => v.IsPaused));

        MasterAudioMultiplayerAdapter.FadeOutSoundGroupOfTransform(actor, "Gun", 0.5f);
        // Twenty frames cover the 0.5 s fade, after which the actor's voices have stopped and the
        // sibling's two are untouched.
        EngineLoop.Frames(20);
        Assert.Empty(Playing("Gun", actor));
        Assert.Equal(2, Playing("Gun", other).Count);

        // Stopping the sibling's sounds clears the last Gun voices.
        MasterAudioMultiplayerAdapter.StopAllSoundsOfTransform(other);
        Assert.Empty(Playing("Gun"));
    }

    [Fact]
    public void A3_SoundGroupCommandsAndDucking()
    {
        // These settings apply without a frame passing, so they are asserted straight away.
        MasterAudioMultiplayerAdapter.SetGroupVolume(actor, "Gun", 0.25f);
        MasterAudioMultiplayerAdapter.SoloGroup(actor, "Horn");
        MasterAudioMultiplayerAdapter.RouteGroupToBus(actor, "Horn", "SFX");
        Assert.Equal(0.25f, Group("Gun").groupMasterVolume);
        Assert.True(Group("Horn").isSoloed);
        Assert.Equal("SFX", Group("Horn").busName);

        // "[All]" is expanded by the server's handler over every group.
        MasterAudioMultiplayerAdapter.Instance.CmdMuteGroup("[All]");
        // After every group was muted, unmuting Gun alone leaves Horn muted, which shows both that
        // "[All]" reached each group and that unmute targets one.
        MasterAudioMultiplayerAdapter.UnmuteGroup(actor, "Gun");
        Assert.False(Group("Gun").isMuted);
        Assert.True(Group("Horn").isMuted);

        MasterAudioMultiplayerAdapter.AddSoundGroupToDuckList(actor, "Gun", 0.5f, -20f, 1f);
        MasterAudioMultiplayerAdapter.PlaySound(actor, "Gun");
        // Ducking takes effect on a frame update, so one frame passes before DuckFactor is read.
        EngineLoop.Frame();
        Assert.True(MasterAudio.DuckFactor < 0.2f);
        MasterAudioMultiplayerAdapter.RemoveSoundGroupFromDuckList(actor, "Gun");
        // The list is empty after removing Gun, so Gun was its only entry.
        Assert.Empty(MasterAudio.GroupsToDuck);

        MasterAudioMultiplayerAdapter.PauseSoundGroup(actor, "Gun");
        Assert.All(Playing("Gun"), v => Assert.True(v.IsPaused));
        MasterAudioMultiplayerAdapter.StopAllOfSound(actor, "Gun");
        Assert.Empty(Playing("Gun"));

        MasterAudioMultiplayerAdapter.FadeSoundGroupToVolume(actor, "Horn", 0f, 0.5f);
        // Twenty frames cover the 0.5 s fade to 0.
        EngineLoop.Frames(20);
        Assert.Equal(0f, Group("Horn").groupMasterVolume);
        MasterAudioMultiplayerAdapter.DeleteSoundGroup(actor, "Horn");
        // Group passes false to GrabGroup, and a deleted group comes back null.
        Assert.Null(Group("Horn"));
    }

    [Fact]
    public void A4_MixerAndGlobalCommands()
    {
        MasterAudioMultiplayerAdapter.SetMasterMixerVolume(actor, 0.3f);
        MasterAudioMultiplayerAdapter.SetPlaylistMasterVolume(actor, 0.4f);
        Assert.Equal(0.3f, MasterAudio.MasterVolumeLevel);
        Assert.Equal(0.4f, MasterAudio.PlaylistMasterVolume);

        MasterAudioMultiplayerAdapter.PlaySound(actor, "Gun");
        // Pausing the mixer pauses the Gun voices started just before it, and unpausing everything
        // resumes them.
        MasterAudioMultiplayerAdapter.PauseMixer(actor);
        Assert.All(Playing("Gun"), v => Assert.True(v.IsPaused));
        MasterAudioMultiplayerAdapter.UnpauseEverything(actor);
        Assert.All(Playing("Gun"), v => Assert.False(v.IsPaused));

        MasterAudioMultiplayerAdapter.MuteEverything(actor);
        Assert.True(MasterAudio.MixerMuted);
        MasterAudioMultiplayerAdapter.UnmuteEverything(actor);
        Assert.False(MasterAudio.MixerMuted);

        MasterAudioMultiplayerAdapter.StopEverything(actor);
        Assert.Empty(Playing("Gun"));
    }

    [Fact]
    public void A5_BusCommands()
    {
        // Held from before the changes, so the asserts below show that the same bus object was
        // changed, not replaced.
        var sfx = MasterAudio.GrabBusByName("SFX");
        // CreateBus reports success as true.
        Assert.True(MasterAudioMultiplayerAdapter.CreateBus(actor, "Music", false));
        Assert.NotNull(MasterAudio.GrabBusByName("Music"));

        MasterAudioMultiplayerAdapter.PlaySound3DAtTransform("Gun", actor);
        // Pausing the bus for one transform pauses both of the actor's Gun voices, which reach it
        // through Gun's routing to SFX.
        MasterAudioMultiplayerAdapter.PauseBusOfTransform(actor, "SFX");
        Assert.Equal(2, Playing("Gun", actor).FindAll(v => v.IsPaused).Count);
        MasterAudioMultiplayerAdapter.ChangeBusPitch(actor, "SFX", 2f);
        MasterAudioMultiplayerAdapter.MuteBus(actor, "SFX");
        Assert.Equal(2f, sfx.pitch);
        Assert.True(sfx.isMuted);
        MasterAudioMultiplayerAdapter.StopBus(actor, "SFX");
        Assert.Empty(Playing("Gun"));

        MasterAudioMultiplayerAdapter.Instance.CmdSoloBus("[All]");
        // Soloing "[All]" reaches both the original bus and the one just created.
        Assert.True(sfx.isSoloed && MasterAudio.GrabBusByName("Music").isSoloed);

        MasterAudioMultiplayerAdapter.FadeBusToVolume(actor, "Music", 0f, 0.5f);
        EngineLoop.Frames(20);
        Assert.Equal(0f, MasterAudio.GrabBusByName("Music").volume);
        MasterAudioMultiplayerAdapter.DeleteBusByName(actor, "Music");
        Assert.Null(MasterAudio.GrabBusByName("Music"));
    }

    [Fact]
    public void A6_PlaylistCommands()
    {
        // Two controllers: one named PC for the named calls, and main, which the unnamed calls act
        // on.
        var main = new GameObject("Main").AddComponent<PlaylistController>();
        var named = new GameObject("PC").AddComponent<PlaylistController>();
        MasterAudio.AddPlaylist("Tunes", new[] { "a", "b", "c" });
        MasterAudioMultiplayerAdapter.StartPlaylist(actor, "Tunes");
        MasterAudioMultiplayerAdapter.StartPlaylist(actor, "PC", "Tunes");

        // Only the named controller moves on: locally, then once more by the host's command.
        MasterAudioMultiplayerAdapter.TriggerNextPlaylistClip(actor, "PC");
        Assert.Equal("a", main.CurrentSongName);
        Assert.Equal("c", named.CurrentSongName);
        // The unnamed call likewise moves main from a to c, and restarting PC puts it back on a.
        MasterAudioMultiplayerAdapter.TriggerNextPlaylistClip(actor);
        MasterAudioMultiplayerAdapter.RestartPlaylist(actor, "PC");
        Assert.Equal("c", main.CurrentSongName);
        Assert.Equal("a", named.CurrentSongName);
        MasterAudioMultiplayerAdapter.RestartAllPlaylists(actor);
        Assert.Equal("a", main.CurrentSongName);
        // With no client connected only the local call runs, and it restarts every playlist.
        MasterAudioMultiplayerAdapter.TriggerNextPlaylistClip(actor, "PC");
        // With the server shut down, each call below runs once.
        NetworkServer.Shutdown();
        // Before this call PC was on c after a host-run TriggerNextPlaylistClip; this call resets
        // it to a.
        MasterAudioMultiplayerAdapter.RestartAllPlaylists(actor);
        Assert.Equal("a", named.CurrentSongName);

        // TriggerPlaylistClip reports success as true when the named clip is found on PC.
        Assert.True(MasterAudioMultiplayerAdapter.TriggerPlaylistClip(actor, "PC", "b"));
        MasterAudioMultiplayerAdapter.MutePlaylist(actor, "PC");
        MasterAudioMultiplayerAdapter.PauseAllPlaylists(actor);
        Assert.Equal("b", named.CurrentSongName);
        // Muting by name touches only PC, while PauseAllPlaylists pauses both controllers.
        Assert.True(named.IsMuted && !main.IsMuted);
        Assert.True(named.IsPaused && main.IsPaused);
    }

    [Fact]
    public void A7_CustomEvents()
    {
        // The read-back distance threshold of 5 shows that the arguments reach the created event.
        MasterAudioMultiplayerAdapter.CreateCustomEvent(actor, "Bang", MasterAudio.CustomEventReceiveMode.WhenDistanceLessThan, 5f, MasterAudio.EventReceiveFilter.Closest, 1, "", false);
        Assert.Equal(5f, MasterAudio.GetCustomEventByName("Bang").distanceThreshold);

        MasterAudioMultiplayerAdapter.FireCustomEvent("Boom", actor);
        var boom = MasterAudio.GetCustomEventByName("Boom");
        // On the host the event fires twice, once locally and once by command, and the command
        // resolves the actor again as the origin.
        Assert.Equal(2, boom.FireCount);
        Assert.Same(actor, boom.LastOrigin);
    }

    [Fact]
    public void A8_ClientCommandReachesTheServerHandler()
    {
        // In UNET, a client may send commands only through an object it has authority over, so the
        // remote connection is given the adapter's identity.
        adapter.GetComponent<NetworkIdentity>().AssignClientAuthority(NetworkServer.connections[1]);
        // Together with child path "0", this id lets the server handler find Barrel again.
        var playerId = player.GetComponent<NetworkIdentity>().netId.Value;
        NetworkClient.RunAsRemoteClient(() =>
        {
            // Inside the remote-client scope the adapter is not the server, so the CallCmd calls
            // go out as commands rather than running locally.
            Assert.False(adapter.isServer);
            adapter.CallCmdPlaySoundAtVector3("Gun", new Vector3(4f, 5f, 6f), 0.5f, true, 1.5f, 0f, "Gun3");
            adapter.CallCmdFireCustomEvent("Boom", playerId, "0");
            adapter.CallCmdCreateCustomEvent("Bang", MasterAudio.CustomEventReceiveMode.Never, 9f, MasterAudio.EventReceiveFilter.Random, 300, "cat", true);
        });

        // A client command runs once on the server with no local play, so exactly one voice
        // results.
        var voice = Assert.Single(Playing("Gun"));
        Assert.Equal(("Gun3", new Vector3(4f, 5f, 6f), 0.5f, 1.5f), (voice.name, voice.Position, voice.VolumePercentage, voice.Pitch));
        var boom = MasterAudio.GetCustomEventByName("Boom");
        // Fired once by command, unlike the host's two, with the origin still resolved to the
        // actor.
        Assert.Equal(1, boom.FireCount);
        Assert.Same(actor, boom.LastOrigin);
        var bang = MasterAudio.GetCustomEventByName("Bang");
        Assert.Equal((MasterAudio.CustomEventReceiveMode.Never, 9f, MasterAudio.EventReceiveFilter.Random, 300, "cat"), (bang.eventReceiveMode, bang.distanceThreshold, bang.eventRcvFilterMode, bang.filterModeQty, bang.categoryName));
    }

    /// <summary>
    /// Each case breaks one precondition of the networked wrappers, and all three wrappers must
    /// then do nothing.
    /// </summary>
    [Theory]
    [InlineData("no actor", "without passing in a Transform")]
    [InlineData("actor without NetworkIdentity", "has no NetworkIdentity")]
    [InlineData("actor without authority", null)]
    [InlineData("no Master Audio identity", "missing a NetworkIdentity component on the Master Audio game object")]
    public void Refuses_WithoutAnOwnedNetworkedActor(string scene, string error)
    {
        var target = actor;
        switch (scene)
        {
            case "no actor":
                target = null;
                break;
            case "actor without NetworkIdentity":
                target = new GameObject("Loose").transform;
                break;
            case "actor without authority":
                // Handing the player's identity to the remote connection leaves the host without
                // authority over the actor; this refusal logs no error.
                player.GetComponent<NetworkIdentity>().AssignClientAuthority(NetworkServer.connections[1]);
                break;
            default:
                // DestroyImmediate removes the identity at once, so the calls below already see it
                // missing.
                Object.DestroyImmediate(adapter.GetComponent<NetworkIdentity>());
                break;
        }

        Assert.Null(MasterAudioMultiplayerAdapter.PlaySound(target, "Gun"));
        MasterAudioMultiplayerAdapter.MuteGroup(target, "Gun");
        MasterAudioMultiplayerAdapter.FireCustomEvent("Boom", target);

        Assert.Empty(Playing("Gun"));
        Assert.False(Group("Gun").isMuted);
        Assert.Equal(0, MasterAudio.GetCustomEventByName("Boom").FireCount);
        // One error per refused wrapper, three in all, except in the authority case, which refuses
        // silently.
        Assert.Equal(error == null ? 0 : 3, errors.Count);
        // When error is null the list is empty, so Assert.All passes without evaluating Contains.
        Assert.All(errors, e => Assert.Contains(error, e));
    }

    [Fact]
    public void Refuses_UnknownGroupBusOrCustomEvent()
    {
        // With diagnostics on, the refusals for unknown names are logged as LogType.Log and land
        // in infos.
        adapter.LogDiagnostics = true;
        Assert.Null(MasterAudioMultiplayerAdapter.PlaySound(actor, "Nope"));
        MasterAudioMultiplayerAdapter.MuteBus(actor, "Nope");
        MasterAudioMultiplayerAdapter.FireCustomEvent("Nope", actor);

        Assert.Empty(Playing("Gun"));
        Assert.Equal(new[] { "Sound Group 'Nope' does not exist", "Bus 'Nope' does not exist", "Custom Event 'Nope' does not exist" },
            infos.ConvertAll(m => m.Substring(0, m.IndexOf(" exist", StringComparison.Ordinal) + 6)));
    }

    [Fact]
    public void Offline_ActsLocallyOnceWithoutNetworkIdentity()
    {
        // Without a running server, a transform with no NetworkIdentity is accepted.
        NetworkServer.Shutdown();
        var loose = new GameObject("Loose").transform;
        MasterAudioMultiplayerAdapter.PlaySound(loose, "Gun");
        MasterAudioMultiplayerAdapter.ToggleMuteBus(loose, "SFX");

        // Offline, each call acts once: one voice, and one toggle that takes SFX from unmuted to
        // muted.
        Assert.Single(Playing("Gun"));
        Assert.True(MasterAudio.GrabBusByName("SFX").isMuted);
    }
}
