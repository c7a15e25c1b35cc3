// Stand-in for the Google Play Games plug-in: Activate makes it the social platform; the service
// itself is UnityEngine's Social stand-in.
using UnityEngine;

namespace GooglePlayGames {
	public class PlayGamesPlatform {
		public static void Activate() {
			Social.Active = new PlayGamesPlatform();
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer {
	public class Invitation {
	}

	public class TurnBasedMatch {
	}
}
