using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

namespace DarkTonic.MasterAudio.Multiplayer {
    [RequireComponent(typeof(NetworkIdentity))]
    public partial class MasterAudioMultiplayerAdapter : NetworkBehaviour {
        public bool LogDiagnostics = false;
        /// <summary>
        /// When true, receiving clients also compare the target's name, not just its network id,
        /// before acting.
        /// </summary>
        public bool CheckClientTargetName = false;
        
        #region Constants
        private const string CalledWithoutTransform = "You have called {0} without passing in a Transform. Aborting.";
        private const string ActorMissingNetworkView = "You will not be able to play sounds across more than one client because you have passed in an object that has no NetworkIdentity: '{0}'. Please ensure that it or one of its parents have a NetworkIdentity.";
        private const string MissingMasterAudioView = "You will not be able to play sounds across more than one client because you are missing a NetworkIdentity component on the Master Audio game object.";
        /// <summary>
        /// These separators split fields within the strings exchanged between clients. A Sound
        /// Group or Transform name that contains one of them would be split wrongly.
        /// </summary>
        private const char IndexSeparator = ',';
        private const char NameSeparator = '~';
        /// <summary>
        /// This is the number of trailing characters of a Transform name compared when matching an
        /// actor on a receiving client.
        /// </summary>
        private const int LastXCharsOfNameToMatch = 5;
        #endregion

        /// <summary>
        /// This is the NetworkIdentity of the Master Audio object. Without one, no command can
        /// reach other clients.
        /// </summary>
        private static NetworkIdentity _multiView;
        /// <summary>
        /// This is the single adapter through which every outgoing command is sent. The static
        /// wrappers all call Instance.CallCmd..., so a scene needs one of these components.
        /// </summary>
        private static MasterAudioMultiplayerAdapter _instance;

        #region Play Sound Commands
        /// <summary>
        /// This method will play a Sound Group and also replicate it on other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients who to play the sound on.</param>
        /// <param name="sType">the name of the Sound Group to play</param>
        /// <param name="volumePercentage">Percentage of the shown maximum volume you want this to be played at</param>
        /// <param name="pitch">Pich of sound</param>
        /// <param name="delaySoundTime">The amount of time to delay playing the sound</param>
        /// <returns></returns>
        public static PlaySoundResult PlaySound(Transform actor, string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null) {
            // The true flag marks this as the variant that returns a full PlaySoundResult. The
            // AndForget variants pass false and reduce the result to a bool.
            return PlaySound("PlaySound", true, actor, sType, volumePercentage, pitch, delaySoundTime, variationName);
        }

        /// <summary>
        /// This method will play a Sound Group not in MasterAudio scene but will still replicate it on all other clients.
        /// Will return true/false without tying up memory.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients who to play the sound on.</param>
        /// <param name="sType">the name of the Sound Group to play</param>
        /// <param name="volumePercentage">Percentage of the shown maximum volume you want this to be played at</param>
        /// <param name="pitch">Pich of sound</param>
        /// <param name="delaySoundTime">The amount of time to delay playing the sound</param>
        /// <returns></returns>
        public static bool PlaySoundAndForget(Transform actor, string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null) {
            var result = PlaySound("PlaySoundAndForget", false, actor, sType, volumePercentage, pitch, delaySoundTime, variationName);
            // A null or failed result becomes false, so callers never hold onto the result object.
            return MasterAudio.PSRAsSuccessBool(result);
        }

        /// <summary>
        /// This method will play a Sound Group in a 3D location and replicate it on all other clients. The volume
        /// will attenuate over distance.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients who to play the sound on.</param>
        /// <param name="sType">the name of the Sound Group to play</param>
        /// <param name="volumePercentage">Percentage of the shown maximum volume you want this to be played at</param>
        /// <param name="pitch">Pich of sound</param>
        /// <param name="delaySoundTime">The amount of time to delay playing the sound</param>
        /// <returns></returns>
        public static PlaySoundResult PlaySound3DAtVector3(Transform actor, string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null) {
            // The position is read from actor below, so a null actor is rejected here and the
            // method returns null instead of throwing.
            if (actor == null) {
                LogMissingTransform("PlaySound3DAtVector3");
                return null;
            }

            // The position is sampled once at call time. Other clients receive this fixed point,
            // and the sound does not track the actor afterwards.
            return PlaySound3DAtVector3("PlaySound3DAtVector3", true, actor, sType, actor.position, volumePercentage, pitch, delaySoundTime, variationName);
        }

        /// <summary>
        /// This method will play a Sound Group in a 3D location NOT in MasterAudio scene but will replicate it on all other clients. 
        /// The volume will attenuate over distance. It will also return true/false without tying up memory.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients who to play the sound on.</param>
        /// <param name="sType">the name of the Sound Group to play</param>
        /// <param name="volumePercentage">Percentage of the shown maximum volume you want this to be played at</param>
        /// <param name="pitch">Pich of sound</param>
        /// <param name="delaySoundTime">The amount of time to delay playing the sound</param>
        public static bool PlaySound3DAtVector3AndForget(Transform actor, string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null) {
            // The null check comes first because actor.position is dereferenced below. The method
            // returns false to match the bool contract.
            if (actor == null) {
                LogMissingTransform("PlaySound3DAtVector3AndForget");
                return false;
            }

            var result = PlaySound3DAtVector3("PlaySound3DAtVector3AndForget", false, actor, sType, actor.position, volumePercentage, pitch,
                delaySoundTime, variationName);
            return MasterAudio.PSRAsSuccessBool(result);
        }

        /// <summary>
        /// This method will play a Sound Group attached to the Transform in "actor" and will replicate it on all other 
        /// clients. If you want the sound to move with the actor, use PlaySound3DFollowTransform instead.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients who to play the sound on.</param>
        /// <param name="sType">the name of the Sound Group to play</param>
        /// <param name="volumePercentage">Percentage of the shown maximum volume you want this to be played at</param>
        /// <param name="pitch">Pich of sound</param>
        /// <param name="delaySoundTime">The amount of time to delay playing the sound</param>
        public static PlaySoundResult PlaySound3DAtTransform(string sType, Transform actor, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null) {
            // Like PlaySound and PlaySound3DFollowTransform, this passes true so that the full
            // PlaySoundResult, not the shared AndForget result, comes back.
            return PlaySoundAtTransform("PlaySound3DAtTransform", true, sType, actor, volumePercentage, pitch, delaySoundTime, variationName);
        }

        /// <summary>
        /// This method will play a Sound Group NOT in MasterAudio scene attached to the Transform in "actor" and will replicate it on all other 
        /// clients. If you want the sound to move with the actor, use PlaySound3DFollowTransform instead. It will also return true/false 
        /// without tying up memory.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients who to play the sound on.</param>
        /// <param name="sType">the name of the Sound Group to play</param>
        /// <param name="volumePercentage">Percentage of the shown maximum volume you want this to be played at</param>
        /// <param name="pitch">Pich of sound</param>
        /// <param name="delaySoundTime">The amount of time to delay playing the sound</param>
        public static bool PlaySound3DAtTransformAndForget(string sType, Transform actor, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null) {
            var result = PlaySoundAtTransform("PlaySound3DAtTransformAndForget", false, sType, actor, volumePercentage, pitch, delaySoundTime, variationName);
            return MasterAudio.PSRAsSuccessBool(result);
        }

        /// <summary>
        /// This method will play a Sound Group that follows the Transform in "actor" and replicate it on all other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients who to play the sound on.</param>
        /// <param name="sType">the name of the Sound Group to play</param>
        /// <param name="volumePercentage">Percentage of the shown maximum volume you want this to be played at</param>
        /// <param name="pitch">Pich of sound</param>
        /// <param name="delaySoundTime">The amount of time to delay playing the sound</param>
        public static PlaySoundResult PlaySound3DFollowTransform(string sType, Transform actor, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null) {
            return PlaySound3DFollowTransform("PlaySound3DFollowTransform", true, sType, actor, volumePercentage, pitch, delaySoundTime, variationName);
        }

        /// <summary>
        /// This method will play a Sound Group NOT in MasterAudio scene that follows the Transform in "actor" and replicate it on all other clients.
        /// Will return true/false without tying up memory.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients who to play the sound on.</param>
        /// <param name="sType">the name of the Sound Group to play</param>
        /// <param name="volumePercentage">Percentage of the shown maximum volume you want this to be played at</param>
        /// <param name="pitch">Pich of sound</param>
        /// <param name="delaySoundTime">The amount of time to delay playing the sound</param>
        public static bool PlaySound3DFollowTransformAndForget(string sType, Transform actor, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null) {
            var result = PlaySound3DFollowTransform("PlaySound3DFollowTransformAndForget", false, sType, actor, volumePercentage, pitch, delaySoundTime, variationName);
            return MasterAudio.PSRAsSuccessBool(result);
        }

        /// <summary>
        /// This method will play a Sound Group and also replicate it on other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients who to play the sound on.</param>
        /// <param name="sType">the name of the Sound Group to play</param>
        /// <param name="volumePercentage">Percentage of the shown maximum volume you want this to be played at</param>
        /// <param name="pitch">Pich of sound</param>
        /// <param name="delaySoundTime">The amount of time to delay playing the sound</param>
        /// <param name="completedAction">The action to execute when the Coroutine completes.</param>
        /// <returns></returns>
        public static IEnumerator PlaySoundAndWaitUntilFinished(Transform actor, string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null, Action completedAction = null) {
            // An unknown group ends the coroutine immediately. Nothing plays, nothing is sent, and
            // completedAction is never invoked.
            if (!DoesSoundGroupExist(sType)) {
                yield break;
            }
            
            var psr = PlaySound("PlaySoundAndWaitUntilFinished", true, actor, sType, volumePercentage, pitch, delaySoundTime, variationName);
            var done = false;

            // If playback did not start, for example because it was blocked or had no free
            // variation, there is no finish event to wait for. The coroutine ends without calling
            // completedAction.
            if (psr == null || psr.ActingVariation == null) {
                yield break;
            }
            
            // The handler is attached after playback starts. A sound that finishes in the same
            // frame still sets done because the check runs at frame end.
            psr.ActingVariation.SoundFinished += delegate { done = true; };

            // The coroutine polls once per end of frame until the variation reports it has
            // finished. If SoundFinished never fires, this loop never exits.
            while (!done) {
                yield return MasterAudio.EndOfFrameDelay;
            }

            // The callback runs only locally on the originator. It is never sent to other clients.
            completedAction?.Invoke();
        }

        /// <summary>
        /// This method will play a Sound Group NOT in MasterAudio scene attached to the Transform in "actor" and will replicate it on all other 
        /// clients. If you want the sound to move with the actor, use PlaySound3DFollowTransform instead.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients who to play the sound on.</param>
        /// <param name="sType">the name of the Sound Group to play</param>
        /// <param name="volumePercentage">Percentage of the shown maximum volume you want this to be played at</param>
        /// <param name="pitch">Pich of sound</param>
        /// <param name="delaySoundTime">The amount of time to delay playing the sound</param>
        /// <param name="completedAction">The action to execute when the Coroutine completes.</param>
        public static IEnumerator PlaySound3DAtTransformAndWaitUntilFinished(string sType, Transform actor, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null, Action completedAction = null) {
            if (!DoesSoundGroupExist(sType)) {
                yield break;
            }
            
            // Like the non-waiting PlaySound3DAtTransform, this passes true so that a full
            // result with ActingVariation comes back to wait on.
            var psr = PlaySoundAtTransform("PlaySound3DAtTransformAndWaitUntilFinished", true, sType, actor, volumePercentage, pitch, delaySoundTime, variationName);
            var done = false;

            if (psr == null || psr.ActingVariation == null) {
                yield break;
            }
            
            // The same finish-wait pattern as PlaySoundAndWaitUntilFinished applies. The callback
            // fires only after the variation stops.
            psr.ActingVariation.SoundFinished += delegate { done = true; };

            while (!done) {
                yield return MasterAudio.EndOfFrameDelay;
            }

            completedAction?.Invoke();
        }

        /// <summary>
        /// This method will play a Sound Group that follows the Transform in "actor" and replicate it on all other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients who to play the sound on.</param>
        /// <param name="sType">the name of the Sound Group to play</param>
        /// <param name="volumePercentage">Percentage of the shown maximum volume you want this to be played at</param>
        /// <param name="pitch">Pich of sound</param>
        /// <param name="delaySoundTime">The amount of time to delay playing the sound</param>
        /// <param name="completedAction">The action to execute when the Coroutine completes.</param>
        public static IEnumerator PlaySound3DFollowTransformAndWaitUntilFinished(string sType, Transform actor, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null, Action completedAction = null) {
            if (!DoesSoundGroupExist(sType)) {
                yield break;
            }
            
            // Here true is needed because the waiting logic reads psr.ActingVariation.
            var psr = PlaySound3DFollowTransform("PlaySound3DFollowTransformAndWaitUntilFinished", true, sType, actor, volumePercentage, pitch, delaySoundTime, variationName);
            var done = false;

            if (psr == null || psr.ActingVariation == null) {
                yield break;
            }
            
            // The follow-transform sound may outlive the call by a long time. The coroutine keeps
            // polling every frame until the sound ends.
            psr.ActingVariation.SoundFinished += delegate { done = true; };

            while (!done) {
                yield return MasterAudio.EndOfFrameDelay;
            }

            completedAction?.Invoke();
        }
        #endregion

        #region Controls
        #region Stop, Pause and Unpause
        /// <summary>
        /// This will stop all Sound Groups that were triggered by the GameObject "actor".
        /// This will also replicate on all other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients.</param>
        /// <returns></returns>
        public static void StopAllSoundsOfTransform(Transform actor) {
            if (actor == null) {
                LogMissingTransform("StopAllSoundsOfTransform");
                return;
            }
            // The id stays null unless the lookup below fills it in through the ref parameter.
            uint? actorViewId = null;
            // This name is sent with the id so the receiving client can pick out the right
            // Transform under that network object.
            string actorTransformName = string.Empty;
            
            // The NetworkIdentity lookup only runs when commands can be sent. Offline, the actor
            // needs no NetworkIdentity and the name stays empty.
            if (CanSendRPCs) {
                actorTransformName = CheckHasRequiredComponents(actor, "StopAllSoundsOfTransform", ref actorViewId);
                // If the lookup yields no id, the actor cannot be addressed on other clients. The
                // method aborts entirely rather than acting only locally.
                if (!actorViewId.HasValue) {
                    return;
                }
            }

            MasterAudio.StopAllSoundsOfTransform(actor);

            // When networking is unavailable the call still works as a purely local action. No
            // NetworkIdentity is then required on the actor.
            if (!CanSendRPCs) {
                return;
            }
            
            // This is reached only when CanSendRPCs is true. In that case actorViewId was set by
            // the lookup above, or the method already returned, so reading .Value cannot throw
            // here. Reading .Value outside the CanSendRPCs branch would throw whenever networking
            // is off.
            Instance.CallCmdStopAllSoundsOfTransform(actorViewId.Value, actorTransformName);
        }

        /// <summary>
        /// This will stop Sound Group "sType" of direction "direction" that was triggered by the 
        /// GameObject "actor". This will also replicate on all other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients.</param>
        /// <param name="sType">the name of the Sound Group to stop</param>
        /// <returns></returns>
        public static void StopSoundGroupOfTransform(Transform actor, string sType) {
            // In the group-specific variants, an unknown group is checked before the actor, so a
            // null actor with a bad group name logs nothing about the Transform.
            if (!DoesSoundGroupExist(sType)) {
                return;
            }
            if (actor == null) {
                LogMissingTransform("StopSoundGroupOfTransform");
                return;
            }

            uint? actorViewId = null;
            string actorTransformName = string.Empty;

            if (CanSendRPCs) {
                actorTransformName = CheckHasRequiredComponents(actor, "StopSoundGroupOfTransform", ref actorViewId);
                if (!actorViewId.HasValue) {
                    return;
                }
            }

            // The local action runs only after the lookup has succeeded, or when networking is
            // off.
            MasterAudio.StopSoundGroupOfTransform(actor, sType);

            if (!CanSendRPCs) {
                return;
            }
            
            // The group name, the actor's network id and its Transform name are sent together so
            // receivers can find the same actor and group.
            Instance.CallCmdStopSoundGroupOfTransform(sType, actorViewId.Value, actorTransformName);
        }

        /// <summary>
        /// This will pause all Sound Groups that were triggered by the GameObject in "actor".
        /// This will replicate this action on all other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients.</param>
        /// <returns></returns>
        public static void PauseAllSoundsOfTransform(Transform actor) {
            // A null actor ends the call after logging. Nothing happens locally or remotely.
            if (actor == null) {
                LogMissingTransform("PauseAllSoundsOfTransform");
                return;
            }

            uint? actorViewId = null;
            string actorTransformName = string.Empty;
            
            if (CanSendRPCs) {
                actorTransformName = CheckHasRequiredComponents(actor, "PauseAllSoundsOfTransform", ref actorViewId);
                if (!actorViewId.HasValue) {
                    return;
                }
            }

            // Pausing happens on the originator first. Other clients follow when the command
            // arrives, so they lag by network latency.
            MasterAudio.PauseAllSoundsOfTransform(actor);

            if (!CanSendRPCs) {
                return;
            }
            
            Instance.CallCmdPauseAllSoundsOfTransform(actorViewId.Value, actorTransformName);
        }

        /// <summary>
        /// This will pause Sound Group "sType" of direction "direction" that was triggered by the 
        /// GameObject in "actor" and replicate it on all other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients.</param>
        /// <param name="sType">the name of the Sound Group to pause</param>
        public static void PauseSoundGroupOfTransform(Transform actor, string sType) {
            // An unknown Sound Group name makes the whole call a silent no-op, both local and
            // remote.
            if (!DoesSoundGroupExist(sType)) {
                return;
            }
            if (actor == null) {
                LogMissingTransform("PauseSoundGroupOfTransform");
                return;
            }

            uint? actorViewId = null;
            string actorTransformName = string.Empty;
            
            if (CanSendRPCs) {
                actorTransformName = CheckHasRequiredComponents(actor, "PauseSoundGroupOfTransform", ref actorViewId);
                if (!actorViewId.HasValue) {
                    return;
                }
            }

            // The pause applies only to this group's sounds triggered by this actor. Other actors'
            // sounds in the same group keep playing.
            MasterAudio.PauseSoundGroupOfTransform(actor, sType);

            if (!CanSendRPCs) {
                return;
            }
            
            Instance.CallCmdPauseSoundGroupOfTransform(sType, actorViewId.Value, actorTransformName);
        }

        /// <summary>
        /// This will unpause all Sound Groups that were triggered by the GameObject in "actor"
        /// This will replicate the action on all other clients
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients.</param>
        /// <returns></returns>
        public static void UnpauseAllSoundsOfTransform(Transform actor) {
            // The null check comes first because CheckHasRequiredComponents and the local call
            // both need the Transform.
            if (actor == null) {
                LogMissingTransform("UnpauseAllSoundsOfTransform");
                return;
            }

            uint? actorViewId = null;
            string actorTransformName = string.Empty;
            
            if (CanSendRPCs) {
                actorTransformName = CheckHasRequiredComponents(actor, "UnpauseAllSoundsOfTransform", ref actorViewId);
                if (!actorViewId.HasValue) {
                    return;
                }
            }

            // The unpause runs locally before the command is sent.
            MasterAudio.UnpauseAllSoundsOfTransform(actor);

            if (!CanSendRPCs) {
                return;
            }
            
            Instance.CallCmdUnpauseAllSoundsOfTransform(actorViewId.Value, actorTransformName);
        }

        /// <summary>
        /// This will unpause Sound Group "sType" of direction "direction" that was triggered by the 
        /// GameObject in "actor". This will replicate the action on all other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients.</param>
        /// <param name="sType">the name of the Sound Group to pause</param>
        public static void UnpauseSoundGroupOfTransform(Transform actor, string sType) {
            if (!DoesSoundGroupExist(sType)) {
                return;
            }
            if (actor == null) {
                LogMissingTransform("UnpauseSoundGroupOfTransform");
                return;
            }

            uint? actorViewId = null;
            string actorTransformName = string.Empty;
            
            if (CanSendRPCs) {
                actorTransformName = CheckHasRequiredComponents(actor, "UnpauseSoundGroupOfTransform", ref actorViewId);
                if (!actorViewId.HasValue) {
                    return;
                }
            }

            // This unpauses only the given group for this actor. It mirrors
            // PauseSoundGroupOfTransform in arguments and order.
            MasterAudio.UnpauseSoundGroupOfTransform(actor, sType);

            if (!CanSendRPCs) {
                return;
            }
            
            Instance.CallCmdUnpauseSoundGroupOfTransform(sType, actorViewId.Value, actorTransformName);
        }

        /// <summary>
        /// This will fade out Sound Group "sType" of direction "direction" that was triggered by the GameObject "actor"
        /// over "fadeTime" seconds and will replicate it on all other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients.</param>
        /// <param name="sType">the name of the Sound Group to fadeout</param>
        /// <param name="fadeTime">the time in seconds to fadeout</param>
        /// <returns></returns>
        public static void FadeOutSoundGroupOfTransform(Transform actor, string sType, float fadeTime) {
            // The group is validated before the actor, matching the other group-specific Transform
            // methods.
            if (!DoesSoundGroupExist(sType)) {
                return;
            }
            if (actor == null) {
                LogMissingTransform("FadeOutSoundGroupOfTransform");
                return;
            }

            uint? actorViewId = null;
            string actorTransformName = string.Empty;
            
            if (CanSendRPCs) {
                actorTransformName = CheckHasRequiredComponents(actor, "FadeOutSoundGroupOfTransform", ref actorViewId);
                if (!actorViewId.HasValue) {
                    return;
                }
            }

            // The fade starts locally now. Remote clients start their own fade of the same
            // fadeTime when the command arrives, so the fades are not in lockstep.
            MasterAudio.FadeOutSoundGroupOfTransform(actor, sType, fadeTime);

            if (!CanSendRPCs) {
                return;
            }
            
            // fadeTime is sent as given, so every client fades over the same duration.
            Instance.CallCmdFadeOutSoundGroupOfTransform(sType, actorViewId.Value, actorTransformName, fadeTime);
        }

        /// <summary>
        /// This will stop ALL variations that are playing of Sound Group "sType" and will replicate it on all other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients.</param>
        /// <param name="sType">the name of the Sound Group to stop</param>
        public static void StopAllOfSound(Transform actor, string sType) {
            if (!DoesSoundGroupExist(sType)) {
                return;
            }

            // For group-wide actions the actor is only a route for the command. The action itself
            // is not limited to sounds of this actor.
            FireAudioOnOriginatorAndSendRPC(actor, "StopAllOfSound", () => MasterAudio.StopAllOfSound(sType), () => Instance.CallCmdStopAllOfSound(sType));
        }

        /// <summary>
        /// This will fade out ALL variations that are playing of Sound Group "sType" over "fadeTime" seconds
        /// and will replicate it on all other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients.</param>
        /// <param name="sType">the name of the Sound Group to fadeout</param>
        /// <param name="fadeTime">the time in seconds to fadeout</param>
        public static void FadeOutAllOfSound(Transform actor, string sType, float fadeTime) {
            if (!DoesSoundGroupExist(sType)) {
                return;
            }

            // Both lambdas capture sType and fadeTime, so the local fade and the sent command use
            // identical values.
            FireAudioOnOriginatorAndSendRPC(actor, "FadeOutAllOfSound", () => MasterAudio.FadeOutAllOfSound(sType, fadeTime), () => Instance.CallCmdFadeOutAllOfSound(sType, fadeTime));
        }

        /// <summary>
        /// This will route a Sound Group to a Bus: pass null for busName to remove the routing and replicate it on all other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients.</param>
        /// <param name="sType">the name of the Sound Group to route</param>
        /// <param name="busName">the name of the Bus to route the Sound Group to</param>
        public static void RouteGroupToBus(Transform actor, string sType, string busName) {
            if (!DoesSoundGroupExist(sType)) {
                return;
            }

            // busName may be null to clear the routing. That null is forwarded unchanged in the
            // command.
            FireAudioOnOriginatorAndSendRPC(actor, "RouteGroupToBus", () => MasterAudio.RouteGroupToBus(sType, busName), () => Instance.CmdRouteGroupToBus(sType, busName));
        }

        /// <summary>
        /// This method can be used to replenish a Sound Group's variation pool.
        /// It will also be replicated on all other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients.</param>
        /// <param name="sType">the name of the Sound Group to refill</param>
        public static void RefillSoundGroupPool(Transform actor, string sType) {
            if (!DoesSoundGroupExist(sType)) {
                return;
            }

            // The local pool refill and the remote refills happen separately, so each client
            // refills its own pool.
            FireAudioOnOriginatorAndSendRPC(actor, "RefillSoundGroupPool", () => MasterAudio.RefillSoundGroupPool(sType), () => Instance.CmdRefillSoundGroupPool(sType));
        }

        /// <summary>
        /// This will Pause Sound Group "sType" of direction "direction" and will replicate it on all other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients.</param>
        /// <param name="sType">the name of the Sound Group to pause</param>
        public static void PauseSoundGroup(Transform actor, string sType) {
            if (!DoesSoundGroupExist(sType)) {
                return;
            }
            
            // This pauses the whole group on every client, not just the sounds of this actor.
            FireAudioOnOriginatorAndSendRPC(actor, "PauseSoundGroup", () => MasterAudio.PauseSoundGroup(sType), () => Instance.CmdPauseSoundGroup(sType));
        }

        /// <summary>
        /// This will unpause the Sound Group "sType" of direction "direction" and will replicate it on all other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients.</param>
        /// <param name="sType">the name of the Sound Group to unpause</param>
        public static void UnpauseSoundGroup(Transform actor, string sType) {
            if (!DoesSoundGroupExist(sType)) {
                return;
            }

            FireAudioOnOriginatorAndSendRPC(actor, "UnpauseSoundGroup", () => MasterAudio.UnpauseSoundGroup(sType), () => Instance.CmdUnpauseSoundGroup(sType));
        }
        #endregion

        /// <summary>
        /// This will fade Sound Group "sType" of direction "direction" to a new volume over "fadeTime" seconds
        /// and will replicate it on all other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients.</param>
        /// <param name="sType">the name of the Sound Group to fade</param>
        /// <param name="newVolume">the new volume between 0.0f and 1.0f</param>
        /// <param name="fadeTime">the time it will take to fade from the current volume to new volume</param>
        /// <param name="completionCallback">Coroutine that will be executed after the action has finished.</param>
        /// <param name="willStopAfterFade">whether or not the sound should stop after the current fade</param>
        /// <param name="willResetVolumeAfterFade">Whether or not to reset the volume after fade completes. Use if calling with stops if you even want it to be usable again.</param>
        public static void FadeSoundGroupToVolume(Transform actor, string sType, float newVolume, float fadeTime, Action completionCallback = null, bool willStopAfterFade = false, bool willResetVolumeAfterFade = false) {
            if (!DoesSoundGroupExist(sType)) {
                return;
            }

            // completionCallback is used only for the local fade and is not part of the command.
            // Remote clients fade without any callback.
            FireAudioOnOriginatorAndSendRPC(actor, "FadeSoundGroupToVolume", () => MasterAudio.FadeSoundGroupToVolume(sType, newVolume, fadeTime, completionCallback, willStopAfterFade, willResetVolumeAfterFade), () => Instance.CmdFadeSoundGroupToVolume(sType, newVolume, fadeTime, willStopAfterFade, willResetVolumeAfterFade));
        }

        /// <summary>
        /// This will delete the Sound Group "sType" out of the cachced Master Audio prefab
        /// and will replicate it on all other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients.</param>
        /// <param name="sType">the name of the Sound Group to delete</param>
        public static void DeleteSoundGroup(Transform actor, string sType) {
            if (!DoesSoundGroupExist(sType)) {
                return;
            }

            // Deleting the group on every client means later calls naming it fail
            // DoesSoundGroupExist and become no-ops.
            FireAudioOnOriginatorAndSendRPC(actor, "DeleteSoundGroup", () => MasterAudio.DeleteSoundGroup(sType), () => Instance.CmdDeleteSoundGroup(sType));
        }

        /// <summary>
        /// This will set the group volume of the Sound Group "sType" and will replicate it on all other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients.</param>
        /// <param name="sType">the name of the Sound Group to set volume</param>
        /// <param name="volumeLevel">the volume percentage - between 0.0f and 1.0f</param>
        /// <returns></returns>
        public static void SetGroupVolume(Transform actor, string sType, float volumeLevel) {
            if (!DoesSoundGroupExist(sType)) {
                return;
            }

            // volumeLevel is forwarded unchanged, so any range limit is left to
            // MasterAudio.SetGroupVolume on each client.
            FireAudioOnOriginatorAndSendRPC(actor, "SetGroupVolume", () => MasterAudio.SetGroupVolume(sType, volumeLevel), () => Instance.CmdSetGroupVolume(sType, volumeLevel));
        }

        /// <summary>
        /// This will mute Sound Group "sType" of direction "direction".
        /// Will replicate on all other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients.</param>
        /// <param name="sType">the name of the Sound Group to mute</param>
        public static void MuteGroup(Transform actor, string sType) {
            if (!DoesSoundGroupExist(sType)) {
                return;
            }

            // The local call passes true as the second argument. The command sends only the group
            // name.
            FireAudioOnOriginatorAndSendRPC(actor, "MuteGroup", () => MasterAudio.MuteGroup(sType, true), () => Instance.CmdMuteGroup(sType));
        }

        /// <summary>
        /// This will unmute Sound Group "sType" of direction "direction"
        /// Will replicate on all other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients.</param>
        /// <param name="sType">the name of the Sound Group to unmute</param>
        public static void UnmuteGroup(Transform actor, string sType) {
            if (!DoesSoundGroupExist(sType)) {
                return;
            }

            // This mirrors MuteGroup. The local call passes true and only the group name goes over
            // the network.
            FireAudioOnOriginatorAndSendRPC(actor, "UnmuteGroup", () => MasterAudio.UnmuteGroup(sType, true), () => Instance.CmdUnmuteGroup(sType));
        }

        /// <summary>
        /// This will solo Sound Group "sType" of direction "direction"
        /// Will replicate on all other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients.</param>
        /// <param name="sType">the name of the Sound Group to solo</param>
        public static void SoloGroup(Transform actor, string sType) {
            if (!DoesSoundGroupExist(sType)) {
                return;
            }

            // Soloing is replicated, so every client hears only the soloed group or groups
            // afterwards.
            FireAudioOnOriginatorAndSendRPC(actor, "SoloGroup", () => MasterAudio.SoloGroup(sType, true), () => Instance.CmdSoloGroup(sType));
        }

        /// <summary>
        /// This will unsolo Sound Group "sType" of direction "direction"
        /// Will replicate on all other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients.</param>
        /// <param name="sType">the name of the Sound Group to unsolo</param>
        public static void UnsoloGroup(Transform actor, string sType) {
            if (!DoesSoundGroupExist(sType)) {
                return;
            }

            // This mirrors SoloGroup for undoing the solo on every client.
            FireAudioOnOriginatorAndSendRPC(actor, "UnsoloGroup", () => MasterAudio.UnsoloGroup(sType, true), () => Instance.CmdUnsoloGroup(sType));
        }

        /// <summary>
        /// This will set the master mixer volume and replicate it on all other clients.
        /// </summary>
        /// <param name="actor">the object playing the sound - needed to tell all other clients.</param>
        /// <param name="volume">value between 0-1</param>
        public static void SetMasterMixerVolume(Transform actor, float volume) {
            // The assignment runs only as the local action. The command carries the same volume to
            // every other client.
            FireAudioOnOriginatorAndSendRPC(actor, "SetMasterMixerVolume", () => MasterAudio.MasterVolumeLevel = volume, () => Instance.CmdSetMasterMixerVolume(volume));
        }
        #endregion
    }
}
