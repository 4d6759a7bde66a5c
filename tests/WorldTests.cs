using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The Level's pooled scenery, the recyclers behind the player and the running dog.</summary>
public class WorldTests : HostTest
{
	// What InstantiateObjects spawned beside the path at the start: kept out of the pool's counts.
	static GameObject[] first = { };

	// The Level after its first frame; its player, with Controller off where a test sets the level type itself.
	static GameObject Level(bool controller = true)
	{
		Host.Load("Level");
		Host.Frame();
		first = Host.Objects().Where(o => At(o).x == -10).ToArray();
		GameObject p = GameObject.FindGameObjectWithTag("Player");
		p.GetComponent<Controller>().enabled = controller;
		return p;
	}

	static GameObject[] Named(string name) => Host.Objects().Where(o => o.name == name).Except(first).ToArray();
	static GameObject[] Tagged(string tag) => Host.Objects().Where(o => o.tag == tag && o.name != "SceneDog").Except(first).ToArray();
	static Vector3 At(GameObject o) => o.transform.position;
	// A tenth of slack: a zombie walks up to 0.05 toward the player in the frame it is moved.
	static void In(float v, float lo, float hi) => Assert.InRange(v, lo - 0.1f, hi + 0.1f);

	static void Walk(GameObject p, float z)
	{
		while (At(p).z < z)
		{
			p.transform.position += new Vector3(0, 0, 0.5f);
			Host.Frame();
		}
	}

	// A Destroy_OnCollision trigger as wide as the Level's dead one.
	static void Recycler(float x, float z)
	{
		var r = new GameObject("Recycler");
		r.transform.position = new Vector3(x, 1, z);
		var box = r.AddComponent<BoxCollider>();
		box.size = new Vector3(120, 20, 2);
		box.isTrigger = true;
		r.AddComponent<Destroy_OnCollision>();
	}

	[Fact]
	public void ReachingTheGrassLoaderMovesTheSceneryAheadByLevelType()
	{
		GameObject p = Level();
		// InstantiateObjects, at x -10 z 10 facing +z, spawned its loader 18 ahead, its trees beside the path.
		Assert.Equal(15, first.Length); // itself, loader, two grasses, fog, two bushes, eight trees
		Assert.All(first.Where(o => o.tag == "Tree" || o.name == "GrassLoader(Clone)"), o => Assert.Equal(28f, At(o).z, 3));
		Walk(p, 27); // its loader at z 28 is reached at z 26, 16 walked: grass only
		In(At(Named("GrassLoader(Clone)")[0]).z, 49, 49);
		In(At(Named("Grass1(Clone)")[0]).z, 59, 59);
		In(At(Named("fog(Clone)").Single()).z, 74, 74);
		Assert.All(Tagged("Tree"), t => Assert.Equal(0, At(t).z));
		Walk(p, 48); // the moved loader is reached at z 47, 37 walked: trees
		In(At(Named("GrassLoader(Clone)")[0]).z, 70, 70);
		Assert.Equal(2, Named("fog(Clone)").Length);
		Assert.All(Tagged("Tree"), t => Assert.True(At(t).z > 70 && At(t).y >= 5));
	}

	[Fact]
	public void InstantiateObjectsSpawnsItsSceneryEighteenAhead()
	{
		var go = new GameObject("Spawner");
		go.transform.position = new Vector3(5, 2, 100);
		go.transform.rotation = Quaternion.Euler(0, 90, 0);
		var s = go.AddComponent<InstantiateObjects>();
		s.GrassLoader = Prefab("GrassLoader");
		s.Grass1 = Prefab("Grass1");
		s.Grass2 = Prefab("Grass2");
		s.Bush = Prefab("Bush");
		s.fog = Prefab("fog");
		s.tree2 = Prefab("tree2");
		s.tree3 = Prefab("tree3");
		Host.Frame();
		// Facing +x, 18 ahead is (23, 2, 100); loader and fog on the ground, the fog 30 further in z.
		Vector3 ahead = new Vector3(23, 2, 100), ground = new Vector3(23, 0, 100);
		foreach (var (name, count, at) in new[] { ("GrassLoader", 1, ground), ("Grass1", 1, ahead), ("Grass2", 1, ahead),
			("Bush", 2, ahead), ("tree2", 6, ahead), ("tree3", 2, ahead), ("fog", 1, ground + new Vector3(0, 0, 30)) })
		{
			Assert.Equal(count, Named(name + "(Clone)").Length);
			Assert.All(Named(name + "(Clone)"), c => Assert.True(Vector3.Distance(At(c), at) < 0.01f, name));
		}
	}

	[Fact]
	public void RecyclersMoveWhatReachesThemFortyToEightyAhead()
	{
		GameObject p = Level();
		p.transform.position = new Vector3(0, 1, 40);
		Host.Frame(); // 30 walked: the trees' level type
		p.transform.position = new Vector3(10, 1, 15); // the dead trigger, 15 behind, lands on the pool
		Host.Frame();
		GameObject[] trees = Tagged("Tree");
		Assert.All(trees, t => { In(At(t).x, -15, 35); In(At(t).z, 40, 80); Assert.Equal(5.47f, At(t).y); });
		Assert.All(Tagged("Dog"), d => In(At(d).z, -1, 1));
		Recycler(0, 300);
		trees[0].transform.position = new Vector3(0, 5.47f, 300);
		Host.Frame();
		In(At(trees[0]).z, 340, 380);
	}

	[Fact]
	public void DogRunsAtThePlayerAfterTheTapAndAttacks()
	{
		Level();
		GameObject dog = Named("SceneDog")[0];
		Host.Run(1);
		Assert.Equal(50, At(dog).z);
		Click(512, 384);
		for (int i = 0; i < 600 && !PlayerDeath.deadplayer; i++)
			Host.Frame();
		Assert.True(PlayerDeath.deadplayer);
		In(At(dog).z, 12.6f, 13.6f); // its rays, 1 long from 2 behind it, touched the player at z 10
		Assert.True(dog.transform.animation.IsPlaying("attack_04"));
		Assert.Single(Host.Events, e => e == "Sound bark");
		Assert.NotEmpty(Named("Blood(Clone)"));
		Assert.All(Named("Blood(Clone)"), b => Assert.Equal(new Vector3(0, 1, 10), At(b))); // at the player it bit
	}

	[Fact]
	public void ShotDogDiesOnceAndComesBackAheadUnderANewName()
	{
		Level();
		GameObject dog = Named("SceneDog")[0];
		Click(512, 384);
		Host.Run(1); // the pistol's start-up recoil settles
		Click(512, 384); // a shot at the centre, where the dog runs
		Assert.Equal("SceneDog", Weapon.objhittedname);
		Assert.Equal(1, GUI_Controller.KilledAnimals);
		Assert.Contains(Enumerable.Range(1, 5), n => dog.transform.animation.IsPlaying("death_0" + n));
		Assert.False(dog.transform.collider.enabled);
		float z = At(dog).z;
		Host.Run(1.5f);
		Assert.Equal(1, GUI_Controller.KilledAnimals);
		Assert.Equal(z, At(dog).z);
		for (int i = 0; i < 30 && dog.name == "SceneDog"; i++)
			Host.Frame();
		Assert.InRange(int.Parse(dog.name), 10000, 199999);
		In(At(dog).x, -30, 30);
		In(At(dog).z, 70, 90);
		Assert.True(dog.transform.collider.enabled);
	}

	[Fact]
	public void EachLevelTypePlacesItsSetOnceThenAlternatesTheGrassPairs()
	{
		string[] tags = { "Tree", "Dog", "maleZombie" };
		for (int type = 1; type <= 5; type++)
		{
			GameObject p = Level(false);
			TreeLoad.prefabno = type;
			for (int x = 100; x <= 300; x += 100)
			{
				p.transform.position = new Vector3(x, 1, 10);
				TreeLoad.loadtree = true;
				Host.Frame();
			}
			// Grass pairs 1, 2, 1; the loader at the last request; a new fog at each.
			Assert.Equal(new float[] { 300, 200, 300, 200, 300, 100, 200, 300 },
				new[] { "Grass1(Clone)", "Grass2(Clone)", "GrassLoader(Clone)", "fog(Clone)" }.SelectMany(Named).Select(g => At(g).x));
			// Type 5: all trees, the first eight zombies and the last eight dogs. Unplaced ones stay at the origin.
			foreach (string tag in tags)
				for (int i = 0; i < 16; i++)
				{
					bool placed = type == 5 ? tag == "Tree" || (tag == "Dog") == (i >= 8) : type == 2 + Array.IndexOf(tags, tag);
					Vector3 v = At(Tagged(tag)[i]);
					Assert.True(placed ? Math.Abs(v.x - 100) < 40 && v.z > 20 : Math.Abs(v.x) < 5 && Math.Abs(v.z) < 5, $"type {type} {tag} {i} at {v}");
				}
		}
	}

	[Fact]
	public void RecyclersMoveEachTagInItsLevelTypesAndTreesAlternateSidesInTypeFive()
	{
		foreach (bool dead in new[] { true, false })
			for (int type = 1; type <= 5; type++)
			{
				GameObject p = Level();
				TreeLoad.prefabno = type;
				if (dead)
					p.transform.position = new Vector3(10, 1, 15);
				else
					Recycler(10, 0);
				Host.Frame();
				foreach (string tag in new[] { "Tree", "Dog", "maleZombie" })
				{
					GameObject[] all = Tagged(tag);
					for (int i = 0; i < all.Length; i++)
					{
						Vector3 v = At(all[i]) - new Vector3(10, 0, 0);
						bool tree = tag == "Tree", dog = tag == "Dog";
						if (!(type == 5 || type == (tree ? 2 : dog ? 3 : 4)))
							In(v.z, -1, 1);
						else if (!tree)
						{
							Assert.Equal(0, v.y);
							In(v.x, dog ? -30 : -25, dog ? 30 : 35);
							In(v.z, 40, 80);
						}
						else
						{
							Assert.Equal(5.47f, v.y);
							if (type == 2)
								In(v.x, -25, 25);
							else
								In(v.x, i % 2 == 0 ? 2 : -30, i % 2 == 0 ? 35 : 0);
							In(v.z, type == 5 && i % 2 == 1 ? 35 : 40, 80);
						}
					}
				}
			}
	}

	[Fact]
	public void DogStopsOnStartrunningZeroAndSparesThePlayerDuringTheRevive()
	{
		Level();
		GameObject dog = Named("SceneDog")[0];
		foreach (var (pref, runs) in new[] { (1, true), (2, true), (0, false), (2, false) })
		{
			PlayerPrefs.SetInt("startrunning", pref);
			float z = At(dog).z;
			Host.Run(0.3f);
			Assert.Equal(runs, At(dog).z < z - 0.5f);
		}
		dog.transform.position = new Vector3(0, 0, 14.2f);
		PlayerPrefs.SetInt("startrunning", 1);
		GUI_Controller.savePlayerDeath = true;
		Host.Run(0.3f); // into its rays' reach
		Assert.False(dog.GetComponent<Zombie_Dog>().attackmode);
		GUI_Controller.savePlayerDeath = false;
		Host.Frame();
		Assert.True(dog.GetComponent<Zombie_Dog>().attackmode);
	}
}
