using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a reset host with the example's scenes registered.</summary>
public abstract class HostTest
{
	protected HostTest()
	{
		Host.Reset();
		Scenes.Register();
	}

	protected static GameObject Find(string name) => Host.Objects().FirstOrDefault(o => o.name == name);

	/// <summary>The left button goes down at x, y for one frame, then up for one.</summary>
	protected static void Click(float x, float y)
	{
		Host.Mouse(x, y);
		Host.Press(0);
		Host.Frame();
		Host.Release(0);
		Host.Frame();
	}

	/// <summary>An object parented under an inactive holder: it gets no calls until cloned.</summary>
	protected static GameObject Prefab(string name)
	{
		var holder = new GameObject("Prefabs");
		holder.SetActive(false);
		var prefab = new GameObject(name);
		prefab.transform.parent = holder.transform;
		return prefab;
	}
}
