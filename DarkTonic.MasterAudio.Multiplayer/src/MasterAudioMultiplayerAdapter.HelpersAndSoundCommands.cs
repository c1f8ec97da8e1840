/*
 * Replicates Master Audio operations across a UNet session. Each static helper validates its
 * input, runs the MasterAudio call on the local machine, and then, when CanSendRPCs is true, calls
 * a matching [Command] on the shared Instance so the same operation runs where UNet executes
 * commands (the server). For sounds tied to an actor, the sender finds the nearest NetworkIdentity
 * on or above the actor and sends its netId plus a path of sibling indices, optionally followed by
 * the tail of the actor's name. The receiver resolves that netId with ClientScene and walks the
 * path back down. Most group commands also accept "[All]" to act on every runtime Sound Group.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

namespace DarkTonic.MasterAudio.Multiplayer {
    public partial class MasterAudioMultiplayerAdapter : NetworkBehaviour {
        /// <summary>
        /// Checks run in a fixed order: the event must exist, the actor must be non-null, and,
        /// while networking is active, the actor must resolve to an owned NetworkIdentity. Only
        /// after all of these pass does the event fire locally and then replicate, so a failed
        /// check produces neither local nor remote effect.
        /// </summary>
        public static void FireCustomEvent(string customEventName, Transform actor) {
            if (!DoesCustomEventExist(customEventName)) {
                return;
            }

            if (actor == null) {
                LogMissingTransform("FireCustomEvent");

                return;
            }

            // viewId stays null unless CheckHasRequiredComponents succeeds; the null test below is
            // the success signal, and the returned path string is not checked.
            uint? viewId = null;
            var transformPath = string.Empty;

            // When RPCs cannot be sent, the checks are skipped entirely and the event still fires
            // locally with an empty path.
            if (CanSendRPCs) {
                transformPath = CheckHasRequiredComponents(actor, "FireCustomEvent", ref viewId);
                if (viewId == null) {
                    return;
                }
            }

            // Runs locally first. The command below only carries the event name, netId and path,
            // so the receiving side must rebuild the actor Transform from them.
            MasterAudio.FireCustomEvent(customEventName, actor);

            // The second CanSendRPCs check guards viewId.Value. If networking were enabled without
            // the first check having run, viewId would still be null here.
            if (CanSendRPCs) {
                Instance.CmdFireCustomEvent(customEventName, viewId.Value, transformPath);
            }
        }

        /// <summary>
        /// Routes through FireAudioOnOriginatorAndSendRPC. The actor is used only for the ownership
        /// check and is not sent, so remote machines create the event globally with the same
        /// settings.
        /// </summary>
        public static void CreateCustomEvent(Transform actor, string customEventName, MasterAudio.CustomEventReceiveMode eventReceiveMode, 
            float distanceThreshold, MasterAudio.EventReceiveFilter receiveFilter, int filterModeQty, string categoryName = "", bool errorOnDuplicate = true) {
            // The first delegate is the local action and the second is the replication. The helper
            // runs them in that order, and only after the actor passes validation.
            FireAudioOnOriginatorAndSendRPC(actor, "CreateCustomEvent", delegate {
                MasterAudio.CreateCustomEvent(customEventName, eventReceiveMode, distanceThreshold, receiveFilter, filterModeQty, categoryName, errorOnDuplicate);
            }, delegate {
                Instance.CmdCreateCustomEvent(customEventName, eventReceiveMode, distanceThreshold, receiveFilter, filterModeQty, categoryName, errorOnDuplicate);
            });
        }

        /// <summary>
        /// Copies the runtime group names into a new list. The "[All]" branches in the commands
        /// below then iterate this copy, not MasterAudio's own collection.
        /// </summary>
        private static List<string> AllGroups() {
            var allGroups = new List<string>();
            allGroups.AddRange(MasterAudio.RuntimeSoundGroupNames);

            return allGroups;
        }

        /// <summary>
        /// Builds the same kind of copied list for bus names.
        /// </summary>
        private static List<string> AllBuses() {
            var allBuses = new List<string>();
            allBuses.AddRange(MasterAudio.RuntimeBusNames);

            return allBuses;
        }

        /// <summary>
        /// Ownership check for operations that need no actor path. It returns the closest
        /// NetworkIdentity only when the multiplayer view exists, the actor has an identity on
        /// itself or an ancestor, this peer has authority over it, and RPCs can be sent. Otherwise
        /// it returns null, and every caller then aborts both local and remote playback.
        /// </summary>
        private static NetworkIdentity CheckHasRequiredComponentsWithoutTransformPath(Transform actor, string functionName) {
            var mview = MultiView;
            if (mview == null) {
                LogMissingMasterAudioNetworkIdentity();
                return null;
            }

            var view = ClosestViewWithoutTransformPath(actor);
            if (view == null) {
                LogActorWithoutNetworkView(actor.name);
                return null;
            }

            // A peer without authority over the object stays silent: it neither plays nor sends.
            // This keeps one originator per networked object.
            if (!view.hasAuthority) {
                return null;
            }

            // The callers have already tested CanSendRPCs, so this is a second guard for any other
            // caller.
            if (!CanSendRPCs) {
                return null;
            }
            
            if (Instance.LogDiagnostics) {
                Debug.Log("Sending Master Audio RPC '" + functionName + "' to " + Network.connections.Length + " players.");
            }

            return view;
        }

        /// <summary>
        /// Path-producing version of the ownership check. On success it sets viewId to the
        /// identity's netId and returns the encoded path from that identity down to the actor. On
        /// any failure it returns null and leaves viewId untouched, which is why callers test
        /// viewId rather than the return value.
        /// </summary>
        private static string CheckHasRequiredComponents(Transform actor, string functionName, ref uint? viewId) {
            var mview = MultiView;
            if (mview == null) {
                LogMissingMasterAudioNetworkIdentity();
                return null;
            }

            // The builder starts at the largest path length seen so far, so deep hierarchies stop
            // reallocating after the first long path.
            var transformPath = new StringBuilder(_initialStringBuilderCapacity);
            var view = ClosestView(actor, ref transformPath);

            // resize capacity for next time.
            ResizeTransformPathIfNeeded(transformPath);

            // The capacity update above runs before this check, so even a failed lookup can raise
            // the shared capacity for later calls.
            if (view == null) {
                LogActorWithoutNetworkView(actor.name);
                return null;
            }

            if (!view.hasAuthority) {
                return null;
            }

            if (!CanSendRPCs) {
                return null;
            }

            // netId.Value is the raw uint that the Cmd methods accept as sourceViewId.
            viewId = view.netId.Value;

            if (Instance.LogDiagnostics) {
                Debug.Log("Sending Master Audio RPC '" + functionName + "' to " + Network.connections.Length + " players with transformPath: " + transformPath);
            }

            // Example: an actor that carries the NetworkIdentity itself yields an empty index
            // part. With CheckClientTargetName off, that makes the whole string empty, which
            // FindTransformFromPath treats as "use the view object itself".
            return transformPath.ToString();
        }

        /// <summary>
        /// Walks up from trans, checking each level for a NetworkIdentity, and stops at the first
        /// one found or at the scene root. It returns null when no ancestor has one.
        /// </summary>
        static NetworkIdentity ClosestViewWithoutTransformPath(Transform trans) {
            var view = trans.GetComponent<NetworkIdentity>();
            var currentParent = trans;

            while (view == null) {
                if (currentParent.parent == null) {
                    break;
                }

                currentParent = currentParent.parent;
                view = currentParent.GetComponent<NetworkIdentity>();
            }

            return view;
        }

        /// <summary>
        /// Same upward walk as ClosestViewWithoutTransformPath, but it also records the route. Each
        /// level climbed without finding an identity prepends that level's sibling index, so the
        /// finished string reads from the identity's child down to the actor.
        /// </summary>
        static NetworkIdentity ClosestView(Transform trans, ref StringBuilder transformPath) {
            // findFirst NetworkIdentity component if this GameObject
            var view = trans.GetComponent<NetworkIdentity>();
            var currentParent = trans;

            while (view == null) {
                // this GameObject doesn't have the NetworkIdentity, look for a parent with it.
                if (currentParent.parent == null) {
                    break;
                }

                // Prepending keeps the order top-down. Example: the actor is child 2 of a node
                // that is child 0 of the identity object. The first pass inserts "2" plus a
                // separator, the second inserts "0" plus a separator in front, giving "0", "2" and
                // a trailing separator.
                transformPath.Insert(0, currentParent.GetSiblingIndex() + IndexSeparator.ToString());

                currentParent = currentParent.parent;
                view = currentParent.GetComponent<NetworkIdentity>();
            }

            // Only the index section ends with a stray separator, so it is trimmed before the
            // optional name is appended. An empty path means the identity sat on the actor itself.
            if (transformPath.Length > 0) {
                transformPath.Remove(transformPath.Length - 1, 1); // remove the last comma
            }

            // With name checking off, the path holds indices only and the receiver skips its name
            // comparison.
            if (!Instance.CheckClientTargetName) {
                return view;
            }

            // Only a shortened, "(Clone)"-free tail of the name is sent. The receiver applies the
            // same shortening before comparing, so both sides produce matching text.
            var finalActorName = GetEndOfNameWithoutParen(trans.name);

            transformPath.Append(NameSeparator + finalActorName);

            return view;
        }

        /// <summary>
        /// Inverse of ClosestView: it splits off the optional name, then descends from callerTrans
        /// by child index. On an unparsable or out-of-range index it logs and returns the transform
        /// reached so far, which may be an intermediate node rather than the starting one.
        /// </summary>
        private static Transform FindTransformFromPath(string transformPathAndName, Transform callerTrans, string abortMessage = "") {
            if (string.IsNullOrEmpty(transformPathAndName)) {
                return callerTrans;
            }
            
            // Only the part after the first NameSeparator, if any, is read as the name. When no
            // name section was sent, lastChildName stays null.
            var split = transformPathAndName.Split(NameSeparator);
            string lastChildName = null;

            if (split.Length > 1) {
                lastChildName = split[1].Trim();
            }

            // The index section is trimmed before splitting, so whitespace around the path does
            // not break parsing.
            var transformPath = split[0].Trim();

            // RemoveEmptyEntries lets an empty path, or stray separators, produce no steps,
            // leaving the view object as the result.
            var pathSplit = transformPath.Split(new char[] {IndexSeparator}, StringSplitOptions.RemoveEmptyEntries);
            for (var i = 0; i < pathSplit.Length; i++) {
                int childNum;
                if (!Int32.TryParse(pathSplit[i], out childNum)) {
                    Debug.LogWarning("Could not read child number: " + pathSplit[i] + " of " + callerTrans.name + ". " + abortMessage);
                    return callerTrans;
                }

                // Rejects indices outside 0..childCount-1 before GetChild is called. Example: a
                // node with 3 children accepts 0, 1 and 2, and rejects 3 here.
                if (childNum < 0 || callerTrans.childCount - 1 < childNum) {
                    Debug.LogWarning("Could not find child number: " + childNum + " of " + callerTrans.name + ". " + abortMessage);
                    return callerTrans;
                }

                // callerTrans is reassigned at each level. The early returns above therefore hand
                // back the deepest node reached, not the original root.
                callerTrans = callerTrans.GetChild(childNum);
            }

            // The name check runs only when this peer's flag is on. If the sender did not append a
            // name, lastChildName is null and the comparison below will warn.
            if (!Instance.CheckClientTargetName) {
                return callerTrans;
            }

            var finalActorName = GetEndOfNameWithoutParen(callerTrans.name);

            // A mismatch only warns, and the found transform is still returned and used for
            // playback.
            if (finalActorName != lastChildName) {
                Debug.LogWarning("Last child name did not match: " + lastChildName + ". Was: " + finalActorName + ". This may be playing on the wrong game object.");
            }

            return callerTrans;
        }

        private static Transform FindTransformForReplicatedAudio(uint sourceViewId, string transformPath, string functionName) {
            // Find top view first, then walk through children by siblingIndex to find sound-playing actor
            var viewObject = ClientScene.FindLocalObject(new NetworkInstanceId(sourceViewId));
            // The object lookup fails when this peer has not spawned the sender's object. The
            // function is then dropped, and the log is emitted only when diagnostics are enabled.
            if (viewObject == null) {
                if (Instance.LogDiagnostics) {
                    Debug.LogWarning("Could not find view: " + sourceViewId);
                }

                return null;
            }

            if (Instance.LogDiagnostics) {
                if (string.IsNullOrEmpty(transformPath)) {
                    Debug.Log("Client will perform function '" + functionName + "' at empty path (NetworkIdentity is on same object.)");
                } else {
                    Debug.Log("Client will perform function '" + functionName + "' at path: " + transformPath);
                }
            }

            var actorTransform = viewObject.transform;

            // The abort message is appended to any path warning, so the log names the replicated
            // function that was affected.
            actorTransform = FindTransformFromPath(transformPath, actorTransform, "Aborting performing function: '" + functionName + "' on client.");
            
            if (Instance.LogDiagnostics) {
                Debug.Log("Performing function: '" + functionName + "' on " + actorTransform);
            }

            return actorTransform;
        }

        /// <summary>
        /// Shared template for actor-scoped operations that send no path. It validates the actor,
        /// requires ownership while networking is active, runs clientAction locally, and only then
        /// runs rpcAction. Any failed check skips both actions.
        /// </summary>
        private static void FireAudioOnOriginatorAndSendRPC(Transform actor, string functionName, Action clientAction, Action rpcAction) {
            if (actor == null) {
                Debug.LogError(string.Format(CalledWithoutTransform, functionName));
                return;
            }

            if (CanSendRPCs) {
                var view = CheckHasRequiredComponentsWithoutTransformPath(actor, functionName);
                if (view == null) {
                    return;
                }
            }

            // Local execution happens even when CanSendRPCs is false, so single-player use still
            // works through the same entry points.
            clientAction();

            if (CanSendRPCs) {
                rpcAction();
            }
        }

        /// <summary>
        /// Normalises a GameObject name for cross-peer comparison. It cuts everything from the
        /// first "(" when that bracket is not the first character, then keeps only the last
        /// LastXCharsOfNameToMatch characters.
        /// </summary>
        private static string GetEndOfNameWithoutParen(string actorName) {
            // truncate out (Clone)
            var parenIndex = actorName.IndexOf("(", StringComparison.Ordinal);
            // parenIndex > 0, not >= 0, so a name that starts with "(" is kept whole instead of
            // becoming empty. For example, "Enemy (Clone)" becomes "Enemy".
            if (parenIndex > 0) {
                actorName = actorName.Substring(0, parenIndex).Trim();
            }

            // Names at or under the limit are returned unchanged. Longer ones keep only their
            // ending, which is where instance suffixes usually differ.
            if (actorName.Length > LastXCharsOfNameToMatch) {
                actorName = actorName.Substring(actorName.Length - LastXCharsOfNameToMatch);
            }

            return actorName;
        }

        private static void LogActorWithoutNetworkView(string actorName) {
            Debug.LogError(string.Format(ActorMissingNetworkView, actorName));
        }

        private static void LogClientFunction(string functionName) {
            if (Instance.LogDiagnostics) {
                Debug.Log("Client will perform function '" + functionName + "'.");
            }
        }

        private static void LogMissingMasterAudioNetworkIdentity() {
            Debug.LogError(MissingMasterAudioView);
        }
        
        private static void LogMissingTransform(string functionName) {
            Debug.LogError(string.Format(CalledWithoutTransform, functionName));
        }

        /// <summary>
        /// Looks the group up without logging a missing-group error from GrabGroup. A missing group
        /// stops the operation before any local or remote playback.
        /// </summary>
        private static bool DoesSoundGroupExist(string sType) {
            if (MasterAudio.GrabGroup(sType, false) != null) {
                return true; 
            }

            if (Instance.LogDiagnostics) {
                Debug.Log("Sound Group '" + sType + "' does not exist. Will not perform audio operation for any players.");
            }

            return false;
        }

        private static bool DoesBusExist(string sType) {
            if (MasterAudio.GrabBusByName(sType) != null) {
                return true;
            }

            if (Instance.LogDiagnostics) {
                Debug.Log("Bus '" + sType + "' does not exist. Will not perform audio operation for any players.");
            }

            return false;
        }

        private static bool DoesCustomEventExist(string customEventName) {
            if (MasterAudio.GetCustomEventByName(customEventName) != null) {
                return true;
            }

            if (Instance.LogDiagnostics) {
                Debug.Log("Custom Event '" + customEventName + "' does not exist. Will not fire for any players.");
            }

            return false;
        }

        /// <summary>
        /// Non-positional play. Ownership is checked only when networking is active, and the
        /// command sends no actor, so every receiving machine plays the group non-positionally. A
        /// null result means a failed check or a failed local play.
        /// </summary>
        static PlaySoundResult PlaySound(string functionName, bool returnResult, Transform actor, string sType, float volPercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null) {
            if (!DoesSoundGroupExist(sType)) {
                return null;
            }

            if (actor == null) {
                LogMissingTransform(functionName);
                return null;
            }

            if (CanSendRPCs) {
                var view = CheckHasRequiredComponentsWithoutTransformPath(actor, functionName);
                if (view == null) {
                    return null;
                }
            }

            // With returnResult false, the fire-and-forget call is used, and success is reported
            // through the shared AndForgetSuccessResult instance instead of a fresh result.
            PlaySoundResult result = null;

            // The local result does not affect replication: the command is sent even when local
            // playback returned null.
            if (returnResult) {
                result = MasterAudio.PlaySound(sType, volPercentage, pitch, delaySoundTime, variationName);
            } else {
                if (MasterAudio.PlaySoundAndForget(sType, volPercentage, pitch, delaySoundTime, variationName)) {
                    result = MasterAudio.AndForgetSuccessResult;
                }
            }

            if (CanSendRPCs) {
                // Command parameters carry a flag plus a float instead of float?. A missing pitch
                // is sent as hasPitch false with a placeholder of 1, and the command rebuilds null
                // from the flag.
                var hasPitch = pitch != null;
                var pitchValue = pitch == null ? 1 : pitch.Value;
                Instance.CmdPlaySound(sType, volPercentage, hasPitch, pitchValue, delaySoundTime, variationName);
            }

            return result;
        }

        /// <summary>
        /// Like PlaySound, but it plays at a fixed world position. sourcePosition is sent as-is, so
        /// remote peers play at the same coordinates no matter where their copy of the actor is.
        /// </summary>
        static PlaySoundResult PlaySound3DAtVector3(string functionName, bool returnResult, Transform actor, string sType, Vector3 sourcePosition, float volPercentage, float? pitch = null, float delaySoundTime = 0f, string variationName = null) {
            if (!DoesSoundGroupExist(sType)) {
                return null;
            }

            if (actor == null) {
                LogMissingTransform(functionName);
                return null;
            }

            if (CanSendRPCs) {
                var view = CheckHasRequiredComponentsWithoutTransformPath(actor, functionName);
                if (view == null) {
                    return null;
                }
            }

            PlaySoundResult result = null;

            if (returnResult) {
                result = MasterAudio.PlaySound3DAtVector3(sType, sourcePosition, volPercentage, pitch, delaySoundTime, variationName);
            } else {
                if (MasterAudio.PlaySound3DAtVector3AndForget(sType, sourcePosition, volPercentage, pitch, delaySoundTime, variationName)) {
                    result = MasterAudio.AndForgetSuccessResult;
                }
            }

            if (CanSendRPCs) {
                var hasPitch = pitch != null;
                var pitchValue = pitch == null ? 1 : pitch.Value;
                Instance.CmdPlaySoundAtVector3(sType, sourcePosition, volPercentage, hasPitch, pitchValue, delaySoundTime, variationName);
            }

            return result;
        }

        /// <summary>
        /// Plays at the actor's position. Because remote peers need to find their own copy of the
        /// actor, this variant sends the owning netId and the sibling-index path instead of only
        /// checking ownership.
        /// </summary>
        static PlaySoundResult PlaySoundAtTransform(string functionName, bool returnResult, string sType, Transform actor, float volPercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null) {
            if (!DoesSoundGroupExist(sType)) {
                return null;
            }

            if (actor == null) {
                LogMissingTransform(functionName);
                return null;
            }

            // Same null-viewId success test as FireCustomEvent. Skipping it would throw on
            // viewId.Value once networking is enabled.
            uint? viewId = null;
            var transformPath = string.Empty;

            if (CanSendRPCs) {
                transformPath = CheckHasRequiredComponents(actor, functionName, ref viewId);
                if (viewId == null) {
                    return null;
                }
            }

            PlaySoundResult result = null;

            if (returnResult) {
                result = MasterAudio.PlaySound3DAtTransform(sType, actor, volPercentage, pitch, delaySoundTime, variationName);
            } else {
                if (MasterAudio.PlaySound3DAtTransformAndForget(sType, actor, volPercentage, pitch, delaySoundTime, variationName)) {
                    result = MasterAudio.AndForgetSuccessResult;
                }
            }

            if (CanSendRPCs) {
                var hasPitch = pitch != null;
                var pitchValue = pitch == null ? 1 : pitch.Value;
                Instance.CmdPlaySoundAtTransform(sType, viewId.Value, transformPath, volPercentage, hasPitch, pitchValue, delaySoundTime, variationName);
            }

            return result;
        }

        /// <summary>
        /// Same flow as PlaySoundAtTransform, but it uses the follow variants, so on every peer the
        /// sound tracks the resolved actor as it moves.
        /// </summary>
        static PlaySoundResult PlaySound3DFollowTransform(string functionName, bool returnResult, string sType, Transform actor, float volPercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null) {
            if (!DoesSoundGroupExist(sType)) {
                return null;
            }

            if (actor == null) {
                LogMissingTransform(functionName);
                return null;
            }

            uint? viewId = null;
            var transformPath = string.Empty;

            if (CanSendRPCs) {
                transformPath = CheckHasRequiredComponents(actor, functionName, ref viewId);
                if (viewId == null) {
                    return null;
                }
            }

            PlaySoundResult result = null;

            if (returnResult) {
                result = MasterAudio.PlaySound3DFollowTransform(sType, actor, volPercentage, pitch, delaySoundTime, variationName);
            } else {
                if (MasterAudio.PlaySound3DFollowTransformAndForget(sType, actor, volPercentage, pitch, delaySoundTime, variationName)) {
                    result = MasterAudio.AndForgetSuccessResult;
                }
            }

            if (CanSendRPCs) {
                var hasPitch = pitch != null;
                var pitchValue = pitch == null ? 1 : pitch.Value;
                Instance.CmdPlaySoundFollowTransform(sType, viewId.Value, transformPath, volPercentage, hasPitch, pitchValue, delaySoundTime, variationName);
            }

            return result;
        }

        /// <summary>
        /// Grows the shared initial capacity so that the next builder fits the longest path seen.
        /// It never shrinks.
        /// </summary>
        private static void ResizeTransformPathIfNeeded(StringBuilder transformPath) {
            // Example: with a capacity of 32 and a 40-character path, the capacity becomes 41.
            if (transformPath.Length > _initialStringBuilderCapacity) {
                // resize for next time +1  
                _initialStringBuilderCapacity = transformPath.Length + 1;
            }
        }

        #region PlaySound
        /// <summary>
        /// Counterpart of PlaySound. It is always fire-and-forget on the receiving side, since no
        /// result can be returned to the caller.
        /// </summary>
        [Command]
        public void CmdPlaySound(string sType, float volPercentage, bool useSpecificPitch, float pitch, float delaySoundTime, string variationName) {
            var functionName = AudioRPC.CmdPlaySound.ToString();
            LogClientFunction(functionName);

            // Rebuilds the nullable pitch: without useSpecificPitch, the placeholder pitch value
            // is ignored.
            float? pitchToUse = null;
            if (useSpecificPitch) {
                pitchToUse = pitch;
            }

            MasterAudio.PlaySoundAndForget(sType, volPercentage, pitchToUse, delaySoundTime, variationName);
        }
        #endregion

        #region PlaySoundAtVector3
        [Command]
        public void CmdPlaySoundAtVector3(string sType, Vector3 sourcePosition, float volPercentage, bool useSpecificPitch, float pitch, float delaySoundTime, string variationName) {
            var functionName = AudioRPC.CmdPlaySoundAtVector3.ToString();
            LogClientFunction(functionName);

            float? pitchToUse = null;
            if (useSpecificPitch) {
                pitchToUse = pitch;
            }

            MasterAudio.PlaySound3DAtVector3AndForget(sType, sourcePosition, volPercentage, pitchToUse, delaySoundTime, variationName);
        }
        #endregion

        #region PlaySoundAtTransform
        /// <summary>
        /// Resolves the sender's actor from netId and path before playing. If the object is not
        /// present locally, the sound is skipped instead of played elsewhere.
        /// </summary>
        [Command]
        public void CmdPlaySoundAtTransform(string sType, uint sourceViewId, string transformPath, float volPercentage, bool useSpecificPitch, float pitch, float delaySoundTime, string variationName) {
            var functionName = AudioRPC.CmdPlaySoundAtTransform.ToString();

            // If the path is malformed, playback still happens, on the deepest transform reached.
            // Only a missing networked object cancels it.
            var actorTransform = FindTransformForReplicatedAudio(sourceViewId, transformPath, functionName);

            if (actorTransform == null) {
                return;
            }

            float? pitchToUse = null;
            if (useSpecificPitch) {
                pitchToUse = pitch;
            }

            MasterAudio.PlaySound3DAtTransformAndForget(sType, actorTransform, volPercentage, pitchToUse, delaySoundTime, variationName);
        }
        #endregion

        #region PlaySoundFollowTransform
        [Command]
        public void CmdPlaySoundFollowTransform(string sType, uint sourceViewId, string transformPath, float volPercentage, bool useSpecificPitch, float pitch, float delaySoundTime, string variationName) {
            var functionName = AudioRPC.CmdPlaySoundFollowTransform.ToString();

            var actorTransform = FindTransformForReplicatedAudio(sourceViewId, transformPath, functionName);
            if (actorTransform == null) {
                return;
            }

            float? pitchToUse = null;
            if (useSpecificPitch) {
                pitchToUse = pitch;
            }

            MasterAudio.PlaySound3DFollowTransformAndForget(sType, actorTransform, volPercentage, pitchToUse, 
                    delaySoundTime, variationName);
        }
        #endregion

        #region StopAllSoundsOfTransform

        /// <summary>
        /// This command and the other *OfTransform commands all first rebuild the actor from netId
        /// and path, then act only on sounds tied to that transform.
        /// </summary>
        [Command]
        public void CmdStopAllSoundsOfTransform(uint sourceViewId, string transformPath) {
            var functionName = AudioRPC.CmdStopAllSoundsOfTransform.ToString();
            var actorTransform = FindTransformForReplicatedAudio(sourceViewId, transformPath, functionName);

            if (actorTransform == null) {
                return;
            }

            MasterAudio.StopAllSoundsOfTransform(actorTransform);
        }
        #endregion

        #region StopSoundGroupOfTransform
        /// <summary>
        /// "[All]" expands to one per-group call for each runtime group on this peer. Any other
        /// value is passed through as a single group name.
        /// </summary>
        [Command]
        public void CmdStopSoundGroupOfTransform(string sType, uint sourceViewId, string transformPath) {
            var functionName = AudioRPC.CmdStopSoundGroupOfTransform.ToString();
            var actorTransform = FindTransformForReplicatedAudio(sourceViewId, transformPath, functionName);

            if (actorTransform == null) {
                return;
            }

            // The sentinel is compared with ordinal string equality, so "[all]" or extra spaces
            // are treated as an ordinary group name.
            if (sType == "[All]") {
                var allGroupNames = AllGroups();

                foreach (var groupName in allGroupNames) {
                    MasterAudio.StopSoundGroupOfTransform(actorTransform, groupName);
                }
            } else {
                MasterAudio.StopSoundGroupOfTransform(actorTransform, sType);
            }
        }
        #endregion

        #region PauseAllSoundsOfTransform

        /// <summary>
        /// Pauses every sound of the resolved actor in one call. No "[All]" expansion is needed
        /// because this call is not scoped to a group.
        /// </summary>
        [Command]
        public void CmdPauseAllSoundsOfTransform(uint sourceViewId, string transformPath) {
            var functionName = AudioRPC.CmdPauseAllSoundsOfTransform.ToString();
            var actorTransform = FindTransformForReplicatedAudio(sourceViewId, transformPath, functionName);

            if (actorTransform == null) {
                return;
            }

            MasterAudio.PauseAllSoundsOfTransform(actorTransform);
        }
        #endregion

        #region PauseSoundGroupOfTransform
        [Command]
        public void CmdPauseSoundGroupOfTransform(string sType, uint sourceViewId, string transformPath) {
            var functionName = AudioRPC.CmdPauseSoundGroupOfTransform.ToString();
            var actorTransform = FindTransformForReplicatedAudio(sourceViewId, transformPath, functionName);

            if (actorTransform == null) {
                return;
            }

            if (sType == "[All]") {
                var allGroupNames = AllGroups();

                foreach (var groupName in allGroupNames) {
                    MasterAudio.PauseSoundGroupOfTransform(actorTransform, groupName);
                }
            } else {
                MasterAudio.PauseSoundGroupOfTransform(actorTransform, sType);
            }
        }
        #endregion

        #region UnpauseAllSoundsOfTransform

        [Command]
        public void CmdUnpauseAllSoundsOfTransform(uint sourceViewId, string transformPath) {
            var functionName = AudioRPC.CmdUnpauseAllSoundsOfTransform.ToString();
            var actorTransform = FindTransformForReplicatedAudio(sourceViewId, transformPath, functionName);

            if (actorTransform == null) {
                return;
            }

            MasterAudio.UnpauseAllSoundsOfTransform(actorTransform);
        }
        #endregion

        #region UnpauseSoundGroupOfTransform
        [Command]
        public void CmdUnpauseSoundGroupOfTransform(string sType, uint sourceViewId, string transformPath) {
            var functionName = AudioRPC.CmdUnpauseSoundGroupOfTransform.ToString();
            var actorTransform = FindTransformForReplicatedAudio(sourceViewId, transformPath, functionName);

            if (actorTransform == null) {
                return;
            }

            if (sType == "[All]") {
                var allGroupNames = AllGroups();

                foreach (var groupName in allGroupNames) {
                    MasterAudio.UnpauseSoundGroupOfTransform(actorTransform, groupName);
                }
            } else {
                MasterAudio.UnpauseSoundGroupOfTransform(actorTransform, sType);
            }
        }
        #endregion

        #region FadeOutSoundGroupOfTransform
        [Command]
        public void CmdFadeOutSoundGroupOfTransform(string sType, uint sourceViewId, string transformPath, float fadeTime) {
            var functionName = AudioRPC.CmdFadeOutSoundGroupOfTransform.ToString();
            var actorTransform = FindTransformForReplicatedAudio(sourceViewId, transformPath, functionName);

            if (actorTransform == null) {
                return;
            }

            if (sType == "[All]") {
                var allGroupNames = AllGroups();

                foreach (var groupName in allGroupNames) {
                    MasterAudio.FadeOutSoundGroupOfTransform(actorTransform, groupName, fadeTime);
                }
            } else {
                MasterAudio.FadeOutSoundGroupOfTransform(actorTransform, sType, fadeTime);
            }
        }
        #endregion

        #region StopAllOfSound
        /// <summary>
        /// Global group commands need no actor resolution, so they only log and then act, either
        /// per group for "[All]" or on the named group.
        /// </summary>
        [Command]
        public void CmdStopAllOfSound(string sType) {
            var functionName = AudioRPC.CmdStopAllOfSound.ToString();
            LogClientFunction(functionName);

            if (sType == "[All]") {
                var allGroupNames = AllGroups();

                foreach (var groupName in allGroupNames) {
                    MasterAudio.StopAllOfSound(groupName);
                }
            } else {
                MasterAudio.StopAllOfSound(sType);
            }
        }
        #endregion

        #region FadeOutAllOfSound
        [Command]
        public void CmdFadeOutAllOfSound(string sType, float fadeTime) {
            var functionName = AudioRPC.CmdFadeOutAllOfSound.ToString();
            LogClientFunction(functionName);

            if (sType == "[All]") {
                var allGroupNames = AllGroups();

                foreach (var groupName in allGroupNames) {
                    MasterAudio.FadeOutAllOfSound(groupName, fadeTime);
                }
            } else {
                MasterAudio.FadeOutAllOfSound(sType, fadeTime);
            }
        }
        #endregion

        #region RouteGroupToBus
        [Command]
        public void CmdRouteGroupToBus(string sType, string busName) {
            var functionName = AudioRPC.CmdRouteGroupToBus.ToString();
            LogClientFunction(functionName);

            if (sType == "[All]") {
                var allGroupNames = AllGroups();

                foreach (var groupName in allGroupNames) {
                    MasterAudio.RouteGroupToBus(groupName, busName);
                }
            } else {
                MasterAudio.RouteGroupToBus(sType, busName);
            }
        }
        #endregion

        #region RefillSoundGroupPool
        [Command]
        public void CmdRefillSoundGroupPool(string sType) {
            var functionName = AudioRPC.CmdRefillSoundGroupPool.ToString();
            LogClientFunction(functionName);

            if (sType == "[All]") {
                var allGroupNames = AllGroups();

                foreach (var groupName in allGroupNames) {
                    MasterAudio.RefillSoundGroupPool(groupName);
                }
            } else {
                MasterAudio.RefillSoundGroupPool(sType);
            }
        }
        #endregion

        #region PauseSoundGroup
        [Command]
        public void CmdPauseSoundGroup(string sType) {
            var functionName = AudioRPC.CmdPauseSoundGroup.ToString();
            LogClientFunction(functionName);

            if (sType == "[All]") {
                var allGroupNames = AllGroups();

                foreach (var groupName in allGroupNames) {
                    MasterAudio.PauseSoundGroup(groupName);
                }
            } else {
                MasterAudio.PauseSoundGroup(sType);
            }
        }
        #endregion

        #region UnpauseSoundGroup
        [Command]
        public void CmdUnpauseSoundGroup(string sType) {
            var functionName = AudioRPC.CmdUnpauseSoundGroup.ToString();
            LogClientFunction(functionName);

            if (sType == "[All]") {
                var allGroupNames = AllGroups();

                foreach (var groupName in allGroupNames) {
                    MasterAudio.UnpauseSoundGroup(groupName);
                }
            } else {
                MasterAudio.UnpauseSoundGroup(sType);
            }
        }
        #endregion

        #region FadeSoundGroup
        /// <summary>
        /// The null passed to FadeSoundGroupToVolume is fixed, so the two bool flags are the only
        /// fade options that replicate.
        /// </summary>
        [Command]
        public void CmdFadeSoundGroupToVolume(string sType, float newVolume, float fadeTime, bool willStopAfterFade, bool willResetVolumeAfterFade) {
            var functionName = AudioRPC.CmdFadeSoundGroupToVolume.ToString();
            LogClientFunction(functionName);

            if (sType == "[All]") {
                var allGroupNames = AllGroups();

                foreach (var groupName in allGroupNames) {
                    MasterAudio.FadeSoundGroupToVolume(groupName, newVolume, fadeTime, null, willStopAfterFade, willResetVolumeAfterFade);
                }
            } else {
                MasterAudio.FadeSoundGroupToVolume(sType, newVolume, fadeTime, null, willStopAfterFade, willResetVolumeAfterFade);
            }
        }
        #endregion

        #region DeleteSoundGroup
        /// <summary>
        /// There is no "[All]" branch here, so that sentinel would be passed to DeleteSoundGroup as
        /// a literal group name.
        /// </summary>
        [Command]
        public void CmdDeleteSoundGroup(string sType) {
            var functionName = AudioRPC.CmdDeleteSoundGroup.ToString();
            LogClientFunction(functionName);

            // this does not support All, would be super dangerous!
            MasterAudio.DeleteSoundGroup(sType);
        }
        #endregion

        #region SetGroupVolume
        /// <summary>
        /// There is likewise no "[All]" branch, so the volume is applied only to the single named
        /// group.
        /// </summary>
        [Command]
        public void CmdSetGroupVolume(string sType, float volumeLevel) {
            var functionName = AudioRPC.CmdSetGroupVolume.ToString();
            LogClientFunction(functionName);

            // this does not support All
            MasterAudio.SetGroupVolume(sType, volumeLevel);
        }
        #endregion

        #region MuteGroup
        [Command]
        public void CmdMuteGroup(string sType) {
            var functionName = AudioRPC.CmdMuteGroup.ToString();
            LogClientFunction(functionName);

            if (sType == "[All]") {
                var allGroupNames = AllGroups();

                foreach (var groupName in allGroupNames) {
                    MasterAudio.MuteGroup(groupName);
                }
            } else {
                MasterAudio.MuteGroup(sType);
            }
        }
        #endregion

        #region UnmuteGroup
        /// <summary>
        /// Both branches pass true as UnmuteGroup's second argument, so the individual and "[All]"
        /// paths behave the same apart from scope.
        /// </summary>
        [Command]
        public void CmdUnmuteGroup(string sType) {
            var functionName = AudioRPC.CmdUnmuteGroup.ToString();
            LogClientFunction(functionName);

            if (sType == "[All]") {
                var allGroupNames = AllGroups();

                foreach (var groupName in allGroupNames) {
                    MasterAudio.UnmuteGroup(groupName, true);
                }
            } else {
                MasterAudio.UnmuteGroup(sType, true);
            }
        }
        #endregion

        #region SoloGroup
        [Command]
        public void CmdSoloGroup(string sType) {
            var functionName = AudioRPC.CmdSoloGroup.ToString();
            LogClientFunction(functionName);

            if (sType == "[All]") {
                var allGroupNames = AllGroups();

                foreach (var groupName in allGroupNames) {
                    MasterAudio.SoloGroup(groupName);
                }
            } else {
                MasterAudio.SoloGroup(sType);
            }
        }
        #endregion

        #region UnsoloGroup
        [Command]
        public void CmdUnsoloGroup(string sType) {
            var functionName = AudioRPC.CmdUnsoloGroup.ToString();
            LogClientFunction(functionName);

            if (sType == "[All]") {
                var allGroupNames = AllGroups();

                foreach (var groupName in allGroupNames) {
                    MasterAudio.UnsoloGroup(groupName);
                }
            } else {
                MasterAudio.UnsoloGroup(sType);
            }
        }
        #endregion

        #region SetMasterMixerVolume
        /// <summary>
        /// Sets the MasterVolumeLevel property directly on the receiving peer, with no group lookup
        /// or validation in this method.
        /// </summary>
        [Command]
        public void CmdSetMasterMixerVolume(float volume) {
            var functionName = AudioRPC.CmdSetMasterMixerVolume.ToString();
            LogClientFunction(functionName);

            MasterAudio.MasterVolumeLevel = volume;
        }
        #endregion

        #region SetPlaylistMasterVolume
        [Command]
        public void CmdSetPlaylistMasterVolume(float volume) {
            var functionName = AudioRPC.CmdSetPlaylistMasterVolume.ToString();
            LogClientFunction(functionName);

            MasterAudio.PlaylistMasterVolume = volume;
        }
        #endregion
    }
}
