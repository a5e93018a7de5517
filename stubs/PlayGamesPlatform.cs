// A stand-in for the Play Games plug-in, not the plug-in: it becomes Social.Active and records
// the leaderboard asked for; it signs nobody in and shows nothing.
using UnityEngine;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform {
		
		public string leaderboardShown;
		
		public static PlayGamesPlatform Activate () {
			PlayGamesPlatform platform = new PlayGamesPlatform();
			Social.Active = platform;
			return platform;
		}
		
		public void ShowLeaderboardUI (string leaderboardId) {
			leaderboardShown = leaderboardId;
		}
	}
}
