// Stand-in for the games portal's API (FOG), a server that can't be had here: sign-in, storage, scores,
// links and the portal's paid coins, for one player who starts with no coins. Like a server's, its answers
// never arrive inside the call: they wait until the host calls DeliverAnswers (once a frame, after Update).
using System;
using System.Collections.Generic;

public enum APIMode { Live }

public class FOGUser
{
	public string userId;
	public int coins;
}

namespace FOG
{
	public static class API
	{
		public static FOGUser user;

		/// <summary>What the portal was asked, for the host to read: the stored JSON text, the scores, the URLs.</summary>
		public static string storage;
		public static readonly List<float> scores = new List<float>();
		public static readonly List<string> urls = new List<string>();

		static readonly FOGUser player = new FOGUser { userId = "player" };
		static readonly List<Action> answers = new List<Action>();

		static void Answer<T>(Action<T> callback, T value)
		{
			answers.Add(() => { if (callback != null) callback(value); });
		}

		/// <summary>Delivers the waiting answers, and those asked for while delivering.</summary>
		public static void DeliverAnswers()
		{
			while (answers.Count > 0)
			{
				Action answer = answers[0];
				answers.RemoveAt(0);
				answer();
			}
		}

		static FOGUser Snapshot()
		{
			return new FOGUser { userId = player.userId, coins = player.coins };
		}

		/// <summary>The stand-in has one server, so the mode changes nothing.</summary>
		public static void SetMode(APIMode mode) { }

		public static void setGameName(string gameName) { }

		public static void Initialise(string gameId, string gameToken, string beaconUrl, Action<bool> onReady)
		{
			user = Snapshot();
			Answer(onReady, true);
		}

		public static void LoadStorage(Action<JSONObject> onLoaded)
		{
			Answer(onLoaded, storage == null ? new JSONObject() : JSONObject.Parse(storage));
		}

		public static void SaveStorage(JSONObject data, Action<bool> onSaved)
		{
			storage = data.ToString();
			Answer(onSaved, true);
		}

		public static void SubmitScore(float score, Action<bool> callback)
		{
			scores.Add(score);
			Answer(callback, true);
		}

		public static void GoToURL(string url)
		{
			urls.Add(url);
		}

		public static void GetUser(string userId, Action<FOGUser> onUser)
		{
			Answer(onUser, Snapshot());
		}

		public static void UseCoins(int amount, Action<bool> onDone)
		{
			bool paid = player.coins >= amount;
			if (paid)
			{
				player.coins -= amount;
			}
			Answer(onDone, paid);
		}

		public static void GiveCoins(int amount, Action<bool> onDone)
		{
			player.coins += amount;
			Answer(onDone, true);
		}
	}
}
