using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The engine's part, as the example and the tests play it: builds a level scene and runs Unity's messages
/// in Unity's order. AddComponent runs Awake and OnEnable; each frame runs Start for new objects, then
/// FixedUpdate, Update, the portal's answers and OnGUI with the player's input.
/// </summary>
public static class Host
{
	static readonly HashSet<GameObject> started = new HashSet<GameObject>();

	/// <summary>Loads the scene and builds what a level holds: the time text, the bike with BodyTrigger and
	/// its level, the finish line and a wall. Returns the bike.</summary>
	public static GameObject BuildLevel(int scene, int level)
	{
		Application.LoadLevel(scene);
		new GameObject("levelTimeText").AddComponent<GUIText>();
		GameObject bike = new GameObject("Bike");
		bike.AddComponent<BodyTrigger>().level = level;
		new GameObject("Finish") { tag = "Finish" }.AddComponent<Collider>();
		new GameObject("Wall").AddComponent<Collider>();
		return bike;
	}

	/// <summary>The bike touches the collider of the named object.</summary>
	public static void Touch(GameObject bike, string name)
	{
		bike.SendMessage("OnTriggerEnter", GameObject.Find(name).GetComponent<Collider>());
	}

	/// <summary>One frame with one fixed step. What OnGUI draws is left in GUI.drawn.</summary>
	public static void Frame(Event input = null)
	{
		foreach (GameObject gameObject in GameObject.scene.ToArray())
		{
			if (started.Add(gameObject))
			{
				gameObject.SendMessage("Start");
			}
		}
		Send("FixedUpdate");
		Send("Update");
		Input.keyDownThisFrame = KeyCode.None;
		FOG.API.DeliverAnswers();
		GUI.drawn.Clear();
		Event.current = input ?? new Event();
		Send("OnGUI");
	}

	static void Send(string message)
	{
		foreach (GameObject gameObject in GameObject.scene.ToArray())
		{
			gameObject.SendMessage(message);
		}
	}

	public static Event ClickAt(float x, float y)
	{
		return new Event { type = EventType.MouseDown, mousePosition = new Vector2(x, y) };
	}

	/// <summary>A click on what the last frame drew under that name, the given share of its width across.</summary>
	public static Event Click(string content, float across = 0.5f)
	{
		Rect position = GUI.drawn.FindLast(drawn => drawn.content == content).position;
		return ClickAt(position.x + position.width * across, position.y + position.height / 2);
	}
}
