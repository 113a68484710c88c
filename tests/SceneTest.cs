using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts with an empty scene, no portal answers waiting and no TimeManager made yet.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		foreach (GameObject gameObject in GameObject.scene.ToArray())
		{
			Object.Destroy(gameObject);
		}
		FOG.API.DeliverAnswers();
		typeof(TimeManager).GetField("m_created", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
	}
}
