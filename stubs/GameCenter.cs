// Stand-in for the Game Center plug-in, the sign-in and leaderboards of iOS, which can't be had here: not
// rebuilt. It signs the player in when asked and prints the scores and boards that it is given.
using UnityEngine;

public enum GameCenterLeaderboardTimeScope { Today, Week, AllTime }

public static class GameCenterBinding {
	// a test may set it false
	public static bool available = true;
	static bool signed_in;

	public static bool isGameCenterAvailable() {
		return available;
	}

	public static void authenticateLocalPlayer() {
		Debug.Log("game center: sign in");
		signed_in = true;
	}

	public static bool isPlayerAuthenticated() {
		return signed_in;
	}

	public static void reportScore(long score, string leaderboard) {
		Debug.Log("game center: score " + score + " to " + leaderboard);
	}

	public static void showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope scope) {
		Debug.Log("game center: leaderboard " + scope);
	}
}
