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
