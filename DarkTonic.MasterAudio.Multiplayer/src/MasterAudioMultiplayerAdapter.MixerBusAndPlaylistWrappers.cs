#if MULTIPLAYER_NATIVE
using UnityEngine.Networking;
#endif

using System;
using DarkTonic.MasterAudio;
using UnityEngine;

namespace DarkTonic.MasterAudio.Multiplayer {
	public partial class MasterAudioMultiplayerAdapter
#if MULTIPLAYER_NATIVE
		: NetworkBehaviour
#endif
	{
		public static void SetPlaylistMasterVolume(Transform actor, float volume) {
			FireAudioOnOriginatorAndSendRPC(actor, "SetPlaylistMasterVolume", () => {
				MasterAudio.PlaylistMasterVolume = volume;
			}, () => {
				Instance.CmdSetPlaylistMasterVolume(volume);
			});
		}

		public static void PauseMixer(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "PauseMixer", () => {
				MasterAudio.PauseMixer();
			}, () => {
				Instance.CmdPauseMixer();
			});
		}

		public static void UnpauseMixer(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "UnpauseMixer", () => {
				MasterAudio.UnpauseMixer();
			}, () => {
				Instance.CmdUnpauseMixer();
			});
		}

		public static void StopMixer(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "StopMixer", () => {
				MasterAudio.StopMixer();
			}, () => {
				Instance.CmdStopMixer();
			});
		}

		public static void StopEverything(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "StopEverything", () => {
				MasterAudio.StopEverything();
			}, () => {
				Instance.CmdStopEverything();
			});
		}

		public static void PauseEverything(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "PauseEverything", () => {
				MasterAudio.PauseEverything();
			}, () => {
				Instance.CmdPauseEverything();
			});
		}

		public static void UnpauseEverything(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "UnpauseEverything", () => {
				MasterAudio.UnpauseEverything();
			}, () => {
				Instance.CmdUnpauseEverything();
			});
		}

		public static void MuteEverything(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "MuteEverything", () => {
				MasterAudio.MuteEverything();
			}, () => {
				Instance.CmdMuteEverything();
			});
		}

		public static void UnmuteEverything(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "UnmuteEverything", () => {
				MasterAudio.UnmuteEverything();
			}, () => {
				Instance.CmdUnmuteEverything();
			});
		}

		public static void ChangeBusPitch(Transform actor, string busName, float pitch) {
			if (!DoesBusExist(busName)) {
				return;
			}

			FireAudioOnOriginatorAndSendRPC(actor, "ChangeBusPitch",
				() => MasterAudio.ChangeBusPitch(busName, pitch),
				() => Instance.CmdChangeBusPitch(busName, pitch));
		}

		public static void MuteBus(Transform actor, string busName) {
			if (!DoesBusExist(busName)) {
				return;
			}

			FireAudioOnOriginatorAndSendRPC(actor, "MuteBus",
				() => MasterAudio.MuteBus(busName),
				() => Instance.CmdMuteBus(busName));
		}

		public static void UnmuteBus(Transform actor, string busName) {
			if (!DoesBusExist(busName)) {
				return;
			}

			FireAudioOnOriginatorAndSendRPC(actor, "UnmuteBus",
				() => MasterAudio.UnmuteBus(busName),
				() => Instance.CmdUnmuteBus(busName));
		}

		public static void ToggleMuteBus(Transform actor, string busName) {
			if (!DoesBusExist(busName)) {
				return;
			}

			FireAudioOnOriginatorAndSendRPC(actor, "ToggleMuteBus",
				() => MasterAudio.ToggleMuteBus(busName),
				() => Instance.CmdToggleMuteBus(busName));
		}

		public static void PauseBus(Transform actor, string busName) {
			if (!DoesBusExist(busName)) {
				return;
			}

			FireAudioOnOriginatorAndSendRPC(actor, "PauseBus",
				() => MasterAudio.PauseBus(busName),
				() => Instance.CmdPauseBus(busName));
		}

		public static void PauseBusOfTransform(Transform actor, string busName) {
			if (!DoesBusExist(busName)) {
				return;
			}

			if (actor == null) {
				LogMissingTransform("PauseBusOfTransform");
				return;
			}

			uint? playingSourceId = null;

			var sourceTransformPath = string.Empty;

			if (CanSendRPCs) {
				sourceTransformPath = CheckHasRequiredComponents(actor, "PauseBusOfTransform", ref playingSourceId);

				if (!playingSourceId.HasValue) {
					return;
				}
			}

			MasterAudio.PauseBusOfTransform(actor, busName);

			if (CanSendRPCs) {
				Instance.CmdPauseBusOfTransform(busName, playingSourceId.Value, sourceTransformPath);
			}
		}

		public static void SoloBus(Transform actor, string busName) {
			if (!DoesBusExist(busName)) {
				return;
			}

			FireAudioOnOriginatorAndSendRPC(actor, "SoloBus",
				() => MasterAudio.SoloBus(busName),
				() => Instance.CmdSoloBus(busName));
		}

		public static void StopBusOfTransform(Transform actor, string busName) {
			if (!DoesBusExist(busName)) {
				return;
			}

			if (actor == null) {
				LogMissingTransform("StopBusOfTransform");
				return;
			}
			
			uint? playingSourceId = null;

			var sourceTransformPath = string.Empty;

			if (CanSendRPCs) {
				sourceTransformPath = CheckHasRequiredComponents(actor, "StopBusOfTransform", ref playingSourceId);

				if (!playingSourceId.HasValue) {
					return;
				}
			}

			MasterAudio.StopBusOfTransform(actor, busName);

			if (CanSendRPCs) {
				Instance.CmdStopBusOfTransform(busName, playingSourceId.Value, sourceTransformPath);
			}
		}

		public static void UnpauseBusOfTransform(Transform actor, string busName) {
			if (!DoesBusExist(busName)) {
				return;
			}

			if (actor == null) {
				LogMissingTransform("UnpauseBusOfTransform");
				return;
			}
			
			uint? playingSourceId = null;

			var sourceTransformPath = string.Empty;

			if (CanSendRPCs) {
				sourceTransformPath = CheckHasRequiredComponents(actor, "UnpauseBusOfTransform", ref playingSourceId);

				if (!playingSourceId.HasValue) {
					return;
				}
			}

			MasterAudio.UnpauseBusOfTransform(actor, busName);

			if (CanSendRPCs) {
				Instance.CmdUnpauseBusOfTransform(busName, playingSourceId.Value, sourceTransformPath);
			}
		}

		public static void UnsoloBus(Transform actor, string busName) {
			if (!DoesBusExist(busName)) {
				return;
			}

			FireAudioOnOriginatorAndSendRPC(actor, "UnsoloBus",
				() =>MasterAudio.UnsoloBus(busName),
				() => Instance.CmdUnsoloBus(busName));
		}

		public static void StopBus(Transform actor, string busName) {
			if (!DoesBusExist(busName)) {
				return;
			}

			FireAudioOnOriginatorAndSendRPC(actor, "StopBus",
				() => MasterAudio.StopBus(busName),
				() => Instance.CmdStopBus(busName));
		}

		public static void UnpauseBus(Transform actor, string busName) {
			if (!DoesBusExist(busName)) {
				return;
			}

			FireAudioOnOriginatorAndSendRPC(actor, "UnpauseBus",
				() => MasterAudio.UnpauseBus(busName),
				() => Instance.CmdUnpauseBus(busName));
		}

		public static bool CreateBus(Transform actor, string busName, bool errorOnExisting = true) {
			if (actor == null) {
				Debug.LogError(string.Format(CalledWithoutTransform, "CreateBus"));
				return false;
			}

			if (CanSendRPCs) {
				var sourceIdentity = CheckHasRequiredComponentsWithoutTransformPath(actor, "CreateBus");
				if (sourceIdentity == null) {
					return false;
				}
			}

			var retVal = MasterAudio.CreateBus(busName, errorOnExisting);
			if (!retVal) {
				return false;
			}

			if (CanSendRPCs) {
				Instance.CmdCreateBus(busName, errorOnExisting);
			}
			
			return retVal;
		}

		public static void DeleteBusByName(Transform actor, string busName) {
			if (!DoesBusExist(busName)) {
				return;
			}

			FireAudioOnOriginatorAndSendRPC(actor, "DeleteBusByName",
				() => MasterAudio.DeleteBusByName(busName),
				() => Instance.CmdDeleteBusByName(busName));
		}

		public static void FadeBusToVolume(Transform actor, string busName, float newVolume, float fadeTime,
			Action completionCallback = null, bool willStopAfterFade = false, bool willResetVolumeAfterFade = false) {

			if (!DoesBusExist(busName)) {
				return;
			}

			FireAudioOnOriginatorAndSendRPC(actor, "FadeBusToVolume",
				() => MasterAudio.FadeBusToVolume(busName, newVolume, fadeTime, completionCallback, willStopAfterFade, willResetVolumeAfterFade),
				() => Instance.CmdFadeBusToVolume(busName, newVolume, fadeTime, willStopAfterFade, willResetVolumeAfterFade));
		}

		public static void AddSoundGroupToDuckList(Transform actor, string sType, float riseVolumeStart, float duckedVolCut, float unduckTime) {
			FireAudioOnOriginatorAndSendRPC(actor, "AddSoundGroupToDuckList",
				() => MasterAudio.AddSoundGroupToDuckList(sType, riseVolumeStart, duckedVolCut, unduckTime),
				() => Instance.CmdAddSoundGroupToDuckList(sType, riseVolumeStart, duckedVolCut, unduckTime));
		}

		public static void RemoveSoundGroupFromDuckList(Transform actor, string sType) {
			FireAudioOnOriginatorAndSendRPC(actor, "RemoveSoundGroupFromDuckList",
				() => MasterAudio.RemoveSoundGroupFromDuckList(sType),
				() => Instance.CmdRemoveSoundGroupFromDuckList(sType));
		}

		public static void ChangePlaylistPitch(Transform actor, string playlistName, float pitch, string songName = null) {
			FireAudioOnOriginatorAndSendRPC(actor, "ChangePlaylistPitch",
				() => MasterAudio.ChangePlaylistPitch(playlistName, pitch, songName), 
				() => Instance.CmdChangePlaylistPitch(playlistName, pitch, songName));
		}

		public static void MutePlaylist(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "MutePlaylist",
				MasterAudio.MutePlaylist,
				() => Instance.CallCmdMutePlaylist());
		}

		public static void MutePlaylist(Transform actor, string playlistControllerName) {
			FireAudioOnOriginatorAndSendRPC(actor, "MutePlaylist",
				() => MasterAudio.MutePlaylist(playlistControllerName),
				() => Instance.CallCmdMutePlaylistControllerByName(playlistControllerName));
		}

		public static void MuteAllPlaylists(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "MuteAllPlaylists",
				MasterAudio.MuteAllPlaylists,
				() => Instance.CallCmdMuteAllPlaylists());
		}

		public static void UnmutePlaylist(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "UnmutePlaylist",
				MasterAudio.UnmutePlaylist,
				() => Instance.CallCmdUnmutePlaylist());
		}

		public static void UnmutePlaylist(Transform actor, string playlistControllerName) {
			FireAudioOnOriginatorAndSendRPC(actor, "UnmutePlaylist",
				() => MasterAudio.UnmutePlaylist(playlistControllerName),
				() => Instance.CallCmdUnmutePlaylistControllerByName(playlistControllerName));
		}

		public static void UnmuteAllPlaylists(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "UnmuteAllPlaylists",
				MasterAudio.UnmuteAllPlaylists,
				() => Instance.CallCmdUnmuteAllPlaylists());
		}

		public static void ToggleMutePlaylist(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "ToggleMutePlaylist",
				MasterAudio.ToggleMutePlaylist,
				() => Instance.CallCmdToggleMutePlaylist());
		}

		public static void ToggleMutePlaylist(Transform actor, string playlistControllerName) {
			FireAudioOnOriginatorAndSendRPC(actor, "ToggleMutePlaylist",
				() => MasterAudio.ToggleMutePlaylist(playlistControllerName),
				() => Instance.CallCmdToggleMutePlaylistControllerByName(playlistControllerName));
		}

		public static void ToggleMuteAllPlaylists(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "ToggleMuteAllPlaylists",
				MasterAudio.ToggleMuteAllPlaylists,
				() => Instance.CallCmdToggleMuteAllPlaylists());
		}

		public static void PausePlaylist(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "PausePlaylist",
				MasterAudio.PausePlaylist,
				() => Instance.CallCmdPausePlaylist());
		}

		public static void PausePlaylist(Transform actor, string playlistControllerName) {
			FireAudioOnOriginatorAndSendRPC(actor, "PausePlaylist",
				() => MasterAudio.PausePlaylist(playlistControllerName),
				() => Instance.CallCmdPausePlaylistControllerByName(playlistControllerName));
		}

		public static void PauseAllPlaylists(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "PauseAllPlaylists",
				MasterAudio.PauseAllPlaylists,
				() => Instance.CallCmdPauseAllPlaylists());
		}

		public static void UnpausePlaylist(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "UnpausePlaylist",
				MasterAudio.UnpausePlaylist,
				() => Instance.CallCmdUnpausePlaylist());
		}

		public static void UnpausePlaylist(Transform actor, string playlistControllerName) {
			FireAudioOnOriginatorAndSendRPC(actor, "ResumePlaylist",
				() => MasterAudio.UnpausePlaylist(playlistControllerName),
				() => Instance.CallCmdUnpausePlaylistControllerByName(playlistControllerName));
		}

		public static void UnpauseAllPlaylists(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "UnpauseAllPlaylists",
				MasterAudio.UnpauseAllPlaylists,
				() => Instance.CallCmdUnpauseAllPlaylists());
		}

		public static void StopPlaylist(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "StopPlaylist",
				MasterAudio.StopPlaylist,
				() => Instance.CallCmdStopPlaylist());
		}

		public static void StopPlaylist(Transform actor, string playlistControllerName) {
			FireAudioOnOriginatorAndSendRPC(actor, "StopPlaylist",
				() => MasterAudio.StopPlaylist(playlistControllerName),
				() =>Instance.CallCmdStopPlaylistControllerByName(playlistControllerName));
		}

		public static void StopAllPlaylists(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "StopAllPlaylists",
				MasterAudio.StopAllPlaylists,
				() => Instance.CallCmdStopAllPlaylists());
		}

		public static void TriggerNextPlaylistClip(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "TriggerNextPlaylistClip",
				MasterAudio.TriggerNextPlaylistClip,
				() => Instance.CallCmdTriggerNextPlaylistClip());
		}

		public static void TriggerNextPlaylistClip(Transform actor, string playlistControllerName) {
			FireAudioOnOriginatorAndSendRPC(actor, "TriggerNextPlaylistClip",
				() => MasterAudio.TriggerNextPlaylistClip(playlistControllerName),
				() => Instance.CallCmdTriggerNextClipInPlaylistControllerByName(playlistControllerName));
		}

		public static void TriggerNextClipAllPlaylists(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "TriggerNextClipAllPlaylists",
				MasterAudio.TriggerNextClipAllPlaylists,
				() => Instance.CallCmdTriggerNextClipAllPlaylists());
		}

		public static void TriggerRandomPlaylistClip(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "TriggerRandomPlaylistClip",
				MasterAudio.TriggerRandomPlaylistClip,
				() => Instance.CallCmdTriggerRandomPlaylistClip());
		}

		public static void TriggerRandomPlaylistClip(Transform actor, string playlistControllerName) {
			FireAudioOnOriginatorAndSendRPC(actor, "TriggerRandomPlaylistClip",
				() => MasterAudio.TriggerRandomPlaylistClip(playlistControllerName),
				() => Instance.CallCmdTriggerRandomClipInPlaylistControllerByName(playlistControllerName));
		}

		public static void TriggerRandomClipAllPlaylists(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "TriggerRandomClipAllPlaylists",
				MasterAudio.TriggerRandomClipAllPlaylists,
				() => Instance.CallCmdTriggerRandomClipAllPlaylists());
		}

		public static void RestartPlaylist(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "RestartPlaylist",
				MasterAudio.RestartPlaylist,
				() => Instance.CallCmdRestartPlaylist());
		}

		public static void RestartPlaylist(Transform actor, string playlistControllerName) {
			FireAudioOnOriginatorAndSendRPC(actor, "RestartPlaylist",
				() => MasterAudio.RestartPlaylist(playlistControllerName),
				() => Instance.CallCmdRestartPlaylistControllerByName(playlistControllerName));
		}

		public static void RestartAllPlaylists(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "RestartAllPlaylists",
				() => MasterAudio.RestartAllPlaylists(),
				() => Instance.CallCmdRestartAllPlaylists());
		}

		public static void StartPlaylist(Transform actor, string playlistName) {
			FireAudioOnOriginatorAndSendRPC(actor, "StartPlaylist",
				() => MasterAudio.StartPlaylist(playlistName),
				() => Instance.CallCmdStartPlaylist(playlistName));
		}

		public static void StartPlaylist(Transform actor, string playlistControllerName, string playlistName) {
			FireAudioOnOriginatorAndSendRPC(actor, "StartPlaylist",
				() => MasterAudio.StartPlaylist(playlistControllerName, playlistName),
				() => Instance.CallCmdStartPlaylistInPlaylistControllerByName(playlistControllerName, playlistName));
		}

		public static void StopLoopingAllCurrentSongs(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "StopLoopingAllCurrentSongs",
				MasterAudio.StopLoopingAllCurrentSongs,
				() => Instance.CallCmdStopLoopingAllCurrentSongs());
		}

		public static void StopLoopingCurrentSong(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "StopLoopingCurrentSong",
				MasterAudio.StopLoopingCurrentSong,
				() => Instance.CallCmdStopLoopingCurrentSong());
		}

		public static void StopLoopingCurrentSong(Transform actor, string playlistControllerName) {
			FireAudioOnOriginatorAndSendRPC(actor, "StopLoopingCurrentSong",
				() => MasterAudio.StopLoopingCurrentSong(playlistControllerName),
				() => Instance.CallCmdStopLoopingCurrentSongInPlaylistControllerByName(playlistControllerName));
		}

		public static void StopPlaylistAfterCurrentSong(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "StopLoopingAllCurrentSongs",
				MasterAudio.StopPlaylistAfterCurrentSong,
				() => Instance.CallCmdStopPlaylistAfterCurrentSong());
		}

		public static void StopPlaylistAfterCurrentSong(Transform actor, string playlistControllerName) {
			FireAudioOnOriginatorAndSendRPC(actor, "StopLoopingCurrentSong",
				() => MasterAudio.StopPlaylistAfterCurrentSong(playlistControllerName),
				() => Instance.CallCmdStopPlaylistAfterCurrentSongInPlaylistControllerByName(playlistControllerName));
		}

		public static void StopAllPlaylistsAfterCurrentSongs(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "StopPlaylistAfterAllCurrentSongs",
				MasterAudio.StopAllPlaylistsAfterCurrentSongs,
				() => Instance.CallCmdStopAllPlaylistsAfterCurrentSongs());
		}

		public static void QueuePlaylistClip(Transform actor, string clipName) {
			FireAudioOnOriginatorAndSendRPC(actor, "QueuePlaylistClip",
				() => MasterAudio.QueuePlaylistClip(clipName),
				() => Instance.CallCmdQueuePlaylistClip(clipName));
		}

		public static void QueuePlaylistClip(Transform actor, string playlistControllerName, string clipName) {
			FireAudioOnOriginatorAndSendRPC(actor, "QueuePlaylistClip",
				() => MasterAudio.QueuePlaylistClip(playlistControllerName, clipName),
				() => Instance.CallCmdQueueClipInPlaylistControllerByName(playlistControllerName, clipName));
		}

		public static bool TriggerPlaylistClip(Transform actor, string clipName) {
			if (actor == null) {
				Debug.LogError(string.Format(CalledWithoutTransform, "TriggerPlaylistClip"));
				return false;
			}

			if (CanSendRPCs) {
				var sourceIdentity = CheckHasRequiredComponentsWithoutTransformPath(actor, "TriggerPlaylistClip");
				if (sourceIdentity == null) {
					return false;
				}
			}

			var retVal = MasterAudio.TriggerPlaylistClip(clipName);
			if (CanSendRPCs) {
				Instance.CallCmdTriggerPlaylistClip(clipName);
			}
			
			return retVal;
		}

		public static bool TriggerPlaylistClip(Transform actor, string playlistControllerName, string clipName) {
			if (actor == null) {
				Debug.LogError(string.Format(CalledWithoutTransform, "TriggerPlaylistClip"));
				return false;
			}

			if (CanSendRPCs) {
				var sourceIdentity = CheckHasRequiredComponentsWithoutTransformPath(actor, "TriggerPlaylistClip");
				if (sourceIdentity == null) {
					return false;
				}
			}

			var retVal = MasterAudio.TriggerPlaylistClip(playlistControllerName, clipName);
			if (CanSendRPCs) {
				Instance.CallCmdTriggerClipInPlaylistControllerByName(playlistControllerName, clipName);
			}
			
			return retVal;
		}

		public static void ChangePlaylistByName(Transform actor, string playlistName, bool playFirstClip = true) {
			FireAudioOnOriginatorAndSendRPC(actor, "ChangePlaylistByName",
				() => MasterAudio.ChangePlaylistByName(playlistName, playFirstClip),
				() => Instance.CallCmdChangePlaylistByName(playlistName, playFirstClip));
		}

		public static void ChangePlaylistByName(Transform actor, string playlistControllerName, string playlistName, bool playFirstClip = true) {
			FireAudioOnOriginatorAndSendRPC(actor, "ChangePlaylistByName",
				() => MasterAudio.ChangePlaylistByName(playlistControllerName, playlistName, playFirstClip),
				() => Instance.CallCmdChangePlaylistInPlaylistControllerByName(playlistControllerName, playlistName, playFirstClip));
		}

		public static void FadePlaylistToVolume(Transform actor, float targetVolume, float fadeTime) {
			FireAudioOnOriginatorAndSendRPC(actor, "FadePlaylistToVolume",
				() => MasterAudio.FadePlaylistToVolume(targetVolume, fadeTime),
				() => Instance.CallCmdFadePlaylistToVolume(targetVolume, fadeTime));
		}

		public static void FadePlaylistToVolume(Transform actor, string playlistControllerName, float targetVolume, float fadeTime) {
			FireAudioOnOriginatorAndSendRPC(actor, "FadePlaylistToVolume",
				() => MasterAudio.FadePlaylistToVolume(playlistControllerName, targetVolume, fadeTime),
				() => Instance.CallCmdFadePlaylistToVolumeInPlaylistControllerByName(playlistControllerName, targetVolume, fadeTime));
		}

		public static void FadeAllPlaylistsToVolume(Transform actor, float targetVolume, float fadeTime) {
			FireAudioOnOriginatorAndSendRPC(actor, "FadeAllPlaylistsToVolume",
				() => MasterAudio.FadeAllPlaylistsToVolume(targetVolume, fadeTime),
				() => Instance.CallCmdFadeAllPlaylistsToVolume(targetVolume, fadeTime));
		}
		
		public static void DeletePlaylist(Transform actor, string playlistName) {
			FireAudioOnOriginatorAndSendRPC(actor, "DeletePlaylist",
				() => MasterAudio.DeletePlaylist(playlistName),
				() => Instance.CallCmdDeletePlaylist(playlistName));
		}
	}
}
