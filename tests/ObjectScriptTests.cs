/*
 * Builds objects directly through the Unity API, adds one game script to each, and checks its
 * effect after single frames or stretches of simulated time. Prefab holds templates in an inactive
 * parent so they only act once cloned. MakeBot builds the bot inactive and activates it only after
 * the script's fields are set, so the script's first calls already see them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Scripts on objects built with the host API, run frame by frame.</summary>
public class ObjectScriptTests : HostTest
{
	[Fact]
	public void HealthLosesDamageAndDiesOnceWithItsEffect()
	{
		var target = new GameObject("Target");
		var health = target.AddComponent<Health>();
		health.destroyEffect = Prefab("Effect");
		// Starting from 100 HP, 60 damage leaves 40, and the object survives the frame.
		health.ReduceHealth(60);
		Host.Frame();
		Assert.Equal(40, health.HP);
		Assert.True(target);

		health.ReduceHealth(40);
		// Reaching 0 spawns the effect straight away, with no frame needed; another hit afterwards
		// spawns no second effect, and the frame removes the object.
		Assert.Single(Host.Objects(), o => o.name == "Effect(Clone)");
		health.ReduceHealth(10);
		Host.Frame();
		Assert.False(target);
		Assert.Single(Host.Objects(), o => o.name == "Effect(Clone)");
	}

	[Fact]
	public void DieTimerAndDestroyRemoveTheirObjectOnTime()
	{
		var timed = new GameObject("Timed");
		timed.AddComponent<DieTimer>().dieTime = 1;
		var blood = new GameObject("Blood");
		blood.AddComponent<Destroy>();
		// With dieTime 1 the object goes between 0.9 and 1.1 s; a Destroy with default settings
		// goes between 3.0 and 3.2 s.
		Host.Run(0.9f);
		Assert.True(timed);
		Host.Run(0.2f);
		Assert.False(timed);
		Host.Run(2.8f);
		Assert.True(blood);
		Host.Run(0.2f);
		Assert.False(blood);
	}

	[Fact]
	public void DeadBodyGetsARandomPushOfAtMostFiftyPerAxis()
	{
		var body = Prefab("Body");
		body.AddComponent<Rigidbody>().useGravity = false;
		body.AddComponent<DeadBodyScript>();
		var pushes = Enumerable.Range(0, 20).Select(i =>
			((GameObject)Object.Instantiate(body, Vector3.zero, Quaternion.Euler(0, 90, 0))).rigidbody.velocity / Time.fixedDeltaTime).ToList();
		// Across 20 clones, each axis of the push stays within ±50, at least one push is larger
		// than 10, and all 20 x values differ, so each clone gets its own random push.
		Assert.All(pushes, v => Assert.True(System.Math.Abs(v.x) <= 50 && System.Math.Abs(v.y) <= 50 && System.Math.Abs(v.z) <= 50));
		Assert.Contains(pushes, v => v.magnitude > 10);
		Assert.Equal(20, pushes.Select(v => v.x).Distinct().Count());
	}

	static Rigidbody MakeBot(float height, float drag)
	{
		var bot = new GameObject("Bot");
		// Inactive while being set up so the Bot script starts with its thrusters already
		// assigned.
		bot.SetActive(false);
		bot.transform.position = new Vector3(0, height, 0);
		var body = bot.AddComponent<Rigidbody>();
		body.drag = drag;
		var thruster = new GameObject("Thruster");
		thruster.transform.position = bot.transform.position;
		thruster.transform.parent = bot.transform;
		var script = bot.AddComponent<Bot>();
		script.thrusters = new[] { thruster.transform };
		script.thrusterStrength = 2000;
		script.thrusterDistance = 5;
		bot.SetActive(true);
		return body;
	}

	[Fact]
	public void BotThrustersPushUpOnlyNearTheGround()
	{
		var ground = new GameObject("Ground");
		ground.AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
		Rigidbody near = MakeBot(3, 0), far = MakeBot(20, 0);
		// The 100-wide ground box covers x −50 to 50, so the bot at x 60 has nothing under it and
		// falls. Free fall for 0.5 s gives about −4.9, while the bot at height 3, inside the
		// thruster distance of 5, is pushed upward.
		far.transform.position = new Vector3(60, 20, 0);
		Host.Run(0.5f);
		Assert.True(near.transform.position.y > 3);
		Assert.True(far.velocity.y < -4);
	}

	[Fact]
	public void BotFallsWithoutDragUntilBelowParachuteHeight()
	{
		Rigidbody bot = MakeBot(60, 2);
		Host.Frame();
		// The drag of 2 is zeroed on the first frame and comes back once the bot has fallen from
		// 60 to below 50.
		Assert.Equal(0, bot.drag);
		Host.Run(3);
		Assert.True(bot.transform.position.y < 50);
		Assert.Equal(2, bot.drag);
	}

	[Fact]
	public void ControllerSetsTheLevelTypeByDistanceAndSendsEachAchievementOnce()
	{
		var player = new GameObject("Player");
		player.AddComponent<Controller>();
		// Level type by distance z: up to 20 gives 1, 21–80 gives 2, 81–500 gives 3, 501–1000
		// gives 4, and beyond that 5. Each achievement is logged once even though several frames
		// are past its distance.
		foreach (var (z, type) in new[] { (20, 1), (21, 2), (80, 2), (81, 3), (500, 3), (501, 4), (1000, 4), (1001, 5), (1500, 5) })
		{
			player.transform.position = new Vector3(0, 0, z);
			Host.Frame();
			Assert.Equal(type, TreeLoad.prefabno);
		}
		Assert.Single(Host.Events, e => e.Contains("Achievement500m"));
		Assert.Single(Host.Events, e => e.Contains("Achievement1000m"));
	}
}
