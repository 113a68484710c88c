// The start: plays the Unity engine's part for the game's scripts (see Host), with the stand-ins in stubs/,
// feeds a player's input and prints what the game shows and what reached the portal.
using UnityEngine;

/// <summary>The caller's object that holds the game's coins, handed to the banner with passVariableAccess.</summary>
class Garage : MonoBehaviour
{
	public int cash = 250;
}

static class Program
{
	static void Main()
	{
		GameObject console = new GameObject("Console");
		console.AddComponent<Helper.Console>().m_key = KeyCode.BackQuote;
		Object.DontDestroyOnLoad(console);

		Print("1. Level 1 to the finish line, then again, slower");
		PlayLevel(1, 0, 175, "Finish");
		PlayLevel(1, 0, 250, "Finish");
		Print("2. Level 2 ends in a crash");
		PlayLevel(2, 1, 100, "Wall");
		Print("3. Scene 20, the last level, to the finish");
		PlayLevel(20, 19, 300, "Finish");
		Print("submitted scores: " + string.Join(", ", FOG.API.scores));

		Print("4. The banner");
		Application.LoadLevel(0);
		new GameObject("Banner").AddComponent<GradientBar>();
		Host.Frame();
		foreach (GUI.Drawn drawn in GUI.drawn)
		{
			Print("drawn: " + (drawn.content == "" ? "(gradient)" : drawn.content) + " at " + drawn.position);
		}
		Print("analytics: " + string.Join(", ", GA.API.Quality.events));
		Host.Frame(Host.ClickAt(30, Screen.height - 20));
		Host.Frame(Host.ClickAt(400, Screen.height - 20));
		Print("URLs opened: " + string.Join(", ", FOG.API.urls));

		Print("5. The coin menus");
		Garage garage = new GameObject("Garage").AddComponent<Garage>();
		GradientBar.passVariableAccess("cash", garage);
		GradientBar.openGAME2FOG();
		Host.Frame();
		Host.Frame(Host.Click("HorizontalSlider", 0.9f));
		Host.Frame(Host.Click("bankButton"));
		Host.Frame();
		Print("banked: portal coins " + FOG.API.user.coins + ", game cash " + garage.cash);
		GradientBar.openFOG2GAME();
		Host.Frame();
		Host.Frame(Host.Click("HorizontalSlider"));
		Host.Frame(Host.Click("spendButton"));
		Host.Frame();
		Print("spent: portal coins " + FOG.API.user.coins + ", game cash " + garage.cash);

		Print("6. The console, opened with its key");
		Application.LoadLevel(0);
		Input.keyDownThisFrame = KeyCode.BackQuote;
		Host.Frame();
		foreach (GUI.Drawn drawn in GUI.drawn)
		{
			Print("console: " + drawn.content.Split('\n')[0]);
		}
	}

	/// <summary>A level scene with the time manager. The bike rides for the given fixed steps, then touches
	/// the named collider.</summary>
	static void PlayLevel(int scene, int level, int steps, string hit)
	{
		GameObject bike = Host.BuildLevel(scene, level);
		new GameObject("TimeManager").AddComponent<TimeManager>();
		for (int step = 0; step < steps; step++)
		{
			Host.Frame();
		}
		Host.Touch(bike, hit);
		Host.Frame();
		Print(GameObject.Find("levelTimeText").guiText.text + (Motorcycle_Controller.crash ? " - crashed" : BodyTrigger.finish ? " - finished" : ""));
		Print("LevelTimes: " + string.Join(", ", TimeManager.LevelTimes));
		Print("stored: " + FOG.API.storage);
	}

	static void Print(string line)
	{
		System.Console.WriteLine(line);
	}
}
