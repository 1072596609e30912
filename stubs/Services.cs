// Plain stand-ins for the outside services the game calls: Unity Ads (ready, a shown ad ends Finished),
// AdMob interstitials (load at once, Show prints), Analytics (prints the event) and Play Games / Social
// (a local player signs in; reported achievements and scores are kept in memory; the screens print
// what they would show). A test may set an ad service to not ready or an ad to end otherwise.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.Host
{
	internal static class Services
	{
		internal static void Reset()
		{
			Advertisements.Advertisement.ready = true;
			Advertisements.Advertisement.result = Advertisements.ShowResult.Finished;
			GoogleMobileAds.Api.InterstitialAd.available = true;
			GooglePlayGames.PlayGamesPlatform.Instance = new GooglePlayGames.PlayGamesPlatform();
			Social.Active = null;
			Purchasing.UnityPurchasing.Reset();
		}
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		/// <summary>Test control: whether an ad is ready, and how a shown ad ends.</summary>
		public static bool ready = true;
		public static ShowResult result = ShowResult.Finished;

		public static bool IsReady() { return ready; }

		/// <summary>
		/// Unlike Unity Ads, which calls resultCallback only after the ad closes, this calls it
		/// before Show returns and always passes the preset result, whatever the placement.
		/// </summary>
		public static void Show(string placementId, ShowOptions showOptions)
		{
			Debug.Log("Unity Ads: " + placementId + " shown, " + result);
			if (showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(result);
		}
	}
}

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok, NotInitialized }

	public static class Analytics
	{
		/// <summary>
		/// This always returns Ok and only prints, where Unity Analytics can give NotInitialized or
		/// another result.
		/// </summary>
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Debug.Log("Analytics: " + customEventName + " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
			return AnalyticsResult.Ok;
		}
	}
}

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd
	{
		/// <summary>Test control: whether a requested ad loads.</summary>
		public static bool available = true;
		private readonly string unitId;
		private bool loaded;

		public InterstitialAd(string adUnitId) { unitId = adUnitId; }

		/// <summary>
		/// Loading here ignores the request and needs no network, and IsLoaded is true at once,
		/// whereas AdMob loads in the background.
		/// </summary>
		public void LoadAd(AdRequest request) { loaded = available; }

		public bool IsLoaded() { return loaded; }

		public void Destroy() { loaded = false; }

		public void Show()
		{
			if (!loaded) return;
			UnityEngine.Debug.Log("AdMob interstitial: " + unitId + " shown");
			loaded = false;
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string userName { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }

		void Authenticate(Action<bool> callback);
	}

	public interface IAchievement
	{
		string id { get; }

		double percentCompleted { get; }

		bool completed { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void ReportProgress(string achievementID, double progress, Action<bool> callback);

		void ReportScore(long score, string board, Action<bool> callback);

		void LoadAchievements(Action<IAchievement[]> callback);

		void ShowAchievementsUI();

		void ShowLeaderboardUI();
	}

	internal class LocalUser : ILocalUser
	{
		public bool authenticated { get; private set; }

		public string userName { get { return authenticated ? "Player" : string.Empty; } }

		/// <summary>
		/// Sign-in always succeeds and calls back before returning, unlike a real platform that may
		/// fail or answer later.
		/// </summary>
		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Debug.Log("Signed in as " + userName);
			if (callback != null) callback(true);
		}
	}

	internal class Achievement : IAchievement
	{
		public string id { get; set; }

		public double percentCompleted { get; set; }

		public bool completed { get { return percentCompleted >= 100; } }
	}

	/// <summary>A platform on this machine: keeps what is reported while the player is signed in.</summary>
	public class LocalPlatform : ISocialPlatform
	{
		private readonly LocalUser user = new LocalUser();
		private readonly Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement>();
		private readonly Dictionary<string, long> scores = new Dictionary<string, long>();

		public ILocalUser localUser { get { return user; } }

		/// <summary>The best score reported to each board.</summary>
		public IDictionary<string, long> Scores { get { return scores; } }

		/// <summary>Test control: the platform already holds this achievement (earned elsewhere).</summary>
		public void Hold(string achievementID)
		{
			achievements[achievementID] = new Achievement { id = achievementID, percentCompleted = 100 };
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (user.authenticated)
			{
				if (!achievements.TryGetValue(achievementID, out Achievement a)) achievements[achievementID] = a = new Achievement { id = achievementID };
				a.percentCompleted = Math.Max(a.percentCompleted, progress);
			}
			if (callback != null) callback(user.authenticated);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (user.authenticated) scores[board] = Math.Max(score, scores.TryGetValue(board, out long old) ? old : 0);
			if (callback != null) callback(user.authenticated);
		}

		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			callback(achievements.Values.ToArray<IAchievement>());
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("Achievements screen: " + string.Join(", ", achievements.Values.Select(a => a.id + " " + a.percentCompleted + "%")));
		}

		public virtual void ShowLeaderboardUI()
		{
			Debug.Log("Leaderboard screen: " + string.Join(", ", scores.Select(p => p.Key + " " + p.Value)));
		}
	}
}

namespace UnityEngine
{
	public static class Social
	{
		private static ISocialPlatform active;

		public static ISocialPlatform Active { get { return active ?? (active = new LocalPlatform()); } set { active = value; } }

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }

		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }

		public static void LoadAchievements(Action<IAchievement[]> callback) { Active.LoadAchievements(callback); }

		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }

		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
	}
}

namespace GooglePlayGames
{
	using UnityEngine;

	public class PlayGamesPlatform : LocalPlatform
	{
		private string defaultBoard;

		public static PlayGamesPlatform Instance { get; internal set; } = new PlayGamesPlatform();

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			Debug.Log("Play Games platform active");
			return Instance;
		}

		public void SetDefaultLeaderboardForUI(string lbid) { defaultBoard = lbid; }

		public override void ShowLeaderboardUI()
		{
			Debug.Log("Leaderboard " + defaultBoard + ":");
			base.ShowLeaderboardUI();
		}
	}
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SelectUIStatus { SavedGameSelected, InternalError }

	public interface ISavedGameMetadata { }
}

namespace DG.Tweening
{
	/// <summary>Three scripts import DOTween and use nothing from it; only the namespace is needed.</summary>
	public static class DOTween { }
}
