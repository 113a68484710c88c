using System.Linq;
using UnityEngine;
using Xunit;

public class ConsoleTests : SceneTest
{
	static string[] Rows()
	{
		return GUI.drawn.Select(drawn => drawn.content).ToArray();
	}

	static GUI.Drawn Row(string message)
	{
		// A collapsed entry's text is its message, a line break and more.
		return GUI.drawn.Find(drawn => drawn.content.StartsWith(message + "\n"));
	}

	[Fact]
	public void ConsoleListsTheLogCollapsedOrPlainAndClearsIt()
	{
		GameObject console = new GameObject("Console");
		console.AddComponent<Helper.Console>().m_key = KeyCode.BackQuote;
		for (int repeat = 0; repeat < 2; repeat++)
		{
			Debug.Log("same");
		}
		Debug.LogWarning("careful");
		Debug.LogError("broken");
		Input.keyDownThisFrame = KeyCode.BackQuote;
		Host.Frame();
		Assert.Equal("Close", Rows()[0]);
		Assert.Equal("2", Rows()[GUI.drawn.IndexOf(Row("same")) + 1]);
		Assert.Equal(Color.white, Row("same").color);
		Assert.Equal(Color.yellow, Row("careful").color);
		Assert.Equal(Color.red, Row("broken").color);

		Host.Frame(Host.Click("Collapse"));
		// The click frame drew the old view, so the next frame shows the plain list.
		Host.Frame();
		Assert.Equal(new[] { "Close", "Console", "same", "same", "careful", "broken", "Clear", "Collapse" }, Rows());

		Host.Frame(Host.Click("Clear"));
		Host.Frame(Host.Click("Close"));
		Host.Frame();
		Assert.Equal(new[] { "Open" }, Rows());

		// Disabled, it collects nothing; its button opens the window again.
		Object.Destroy(console);
		Debug.Log("late");
		Event.current = Host.Click("Open");
		GUI.drawn.Clear();
		console.SendMessage("OnGUI");
		Assert.Equal(new[] { "Open", "Console", "Clear", "Collapse" }, Rows());
	}
}
