namespace DarkTonic.MasterAudio.Multiplayer {
	using UnityEngine.Networking;
#if MA_491_MORE
	using Random = System.Random;
#else
	using Random = UnityEngine.Random;
#endif

	// ReSharper disable once InconsistentNaming
	public partial class MasterAudioMultiplayerAdapter : NetworkBehaviour {
		private static int _initialStringBuilderCapacity = 50;
	}
}
