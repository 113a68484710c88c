/*
 * Rides a level that Host builds, for some frames with one FixedUpdate each, then has the bike
 * touch the finish or the wall and checks the timer text, the level time, the total and the
 * portal's scores. With Time.deltaTime at 0.02, 50 frames make 1 s and 175 make 3.50 s.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BodyTriggerTests : SceneTest
{
	static GameObject Ride(int scene, int level, int steps)
	{
		GameObject bike = Host.BuildLevel(scene, level);
		// Cleared first, so the later checks of saveMyTime show what this ride set.
		TimeManager.saveMyTime = false;
		for (int step = 0; step < steps; step++)
		{
			Host.Frame();
		}
		return bike;
	}

	[Fact]
	public void TimerShowsTheTimeAfterEachFixedStep()
	{
		Ride(1, 0, 175);
		Assert.Equal("Your time: 03.50s", GameObject.Find("levelTimeText").guiText.text);
	}

	[Theory]
	[InlineData(5, false)]
	[InlineData(20, true)]
	public void FinishStoresTheTimeAndOnlySceneTwentySubmitsTheTotal(int scene, bool submitted)
	{
		int scores = FOG.API.scores.Count;
		GameObject bike = Ride(scene, 4, 50);
		Host.Touch(bike, "Finish");
		Host.Frame();
		Host.Frame();
		BodyTrigger trigger = bike.GetComponent<BodyTrigger>();
		Assert.True(BodyTrigger.finish);
		Assert.Equal(1f, trigger.timeNeededForLevel, 3);
		Assert.Equal(trigger.timeNeededForLevel, TimeManager.LevelTimes[4]);
		Assert.True(TimeManager.saveMyTime);
		Assert.Equal(TimeManager.LevelTimes.Sum(), TimeManager.totalTime, 3);
		Assert.Equal(submitted ? new[] { TimeManager.totalTime } : new float[0], FOG.API.scores.Skip(scores));
	}

	[Fact]
	public void CrashStopsTheTimerAndALaterFinishCountsNothing()
	{
		// LevelTimes is static, so it is zeroed first and the later check then shows the crash
		// stored nothing.
		TimeManager.LevelTimes[1] = 0f;
		GameObject bike = Ride(2, 1, 50);
		Host.Touch(bike, "Wall");
		Host.Touch(bike, "Finish");
		Host.Frame();
		Assert.True(Motorcycle_Controller.crash);
		Assert.False(BodyTrigger.finish);
		// Still 1 s after the frame that follows the touches, so the crash stopped the timer.
		Assert.Equal(1f, bike.GetComponent<BodyTrigger>().timeNeededForLevel, 3);
		Assert.Equal(0f, TimeManager.LevelTimes[1]);
		Assert.False(TimeManager.saveMyTime);

		Ride(3, 2, 1);
		Assert.False(Motorcycle_Controller.crash);
	}
}
