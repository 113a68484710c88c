/*
 * Tests how TimeManager loads stored level times into the static LevelTimes array, saves them back
 * when saveMyTime is set, and persists across scene loads. Each test seeds storage through Store,
 * then creates the manager and runs a frame before asserting.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TimeManagerTests : SceneTest
{
	static void Store(float level1, float level2)
	{
		JSONObject stored = new JSONObject();
		stored.AddField("levelTime1", level1);
		stored.AddField("levelTime2", level2);
		FOG.API.SaveStorage(stored, null);
	}

	static GameObject StartTimeManager()
	{
		GameObject manager = new GameObject("TimeManager");
		manager.AddComponent<TimeManager>();
		// One frame lets the new component's startup and first update run before the caller
		// inspects anything.
		Host.Frame();
		return manager;
	}

	[Fact]
	public void AwakeSignsInAndLoadsTheStoredTimes()
	{
		Store(42.5f, 30f);
		// Level 3 is absent from storage, so this leftover value shows that loading resets it to
		// zero.
		TimeManager.LevelTimes[2] = 99f;
		StartTimeManager();
		Assert.Equal(new[] { 42.5f, 30f, 0f }, TimeManager.LevelTimes[0..3]);
	}

	[Fact]
	public void UpdateStoresTheBetterTimeOfEachLevel()
	{
		Store(42.5f, 30f);
		// A save asked for before the stored times have loaded waits for them, and overwrites nothing.
		System.Array.Clear(TimeManager.LevelTimes);
		TimeManager.saveMyTime = true;
		StartTimeManager();
		Assert.Equal("{\"levelTime1\":42.5,\"levelTime2\":30}", FOG.API.storage);
		List<string> logged = new List<string>();
		Application.RegisterLogCallback((message, stackTrace, type) => logged.Add(message));
		// Level 1 beats the stored 42.5 and should be saved; level 2 is worse than the stored 30
		// and should not replace it.
		TimeManager.LevelTimes[0] = 40f;
		TimeManager.LevelTimes[1] = 40f;
		TimeManager.LevelTimes[2] = 5f;
		TimeManager.saveMyTime = true;
		Host.Frame();
		Application.RegisterLogCallback(null);
		// The saved object runs from levelTime1 to levelTime20, with unset levels written as zero.
		Assert.StartsWith("{\"levelTime1\":40,\"levelTime2\":30,\"levelTime3\":5,\"levelTime4\":0,", FOG.API.storage);
		Assert.EndsWith("\"levelTime20\":0}", FOG.API.storage);
		Assert.False(TimeManager.saveMyTime);
		Assert.Contains("Storage Updated", logged);
	}

	[Fact]
	public void OnlyTheFirstTimeManagerOutlivesSceneLoads()
	{
		GameObject first = StartTimeManager();
		Application.LoadLevel(4);
		GameObject copy = StartTimeManager();
		Assert.Contains(first, GameObject.scene);
		Assert.DoesNotContain(copy, GameObject.scene);
	}
}
