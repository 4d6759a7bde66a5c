/*
 * Loads the Demo scene with a saved weapon number (1 Pistol, 2 Rifle, 3 Shotgun, 4
 * MissileLauncher), fires it with mouse clicks, and checks the targets' Health, their rigidbody
 * velocities, spawned clones, the drawn lock marker and the sound log. Demo runs one second and
 * then clears the log, so counts such as Shots cover only the test's own actions. Target builds a
 * motionless, gravity-free sphere with Health, so hits and blasts show up as lost HP and velocity.
 * Many tests call Demo again inside a loop, reloading the scene for every case.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The Demo scene's player, weapons, bullets, missiles and targets, run frame by frame.</summary>
public class WeaponTests : HostTest
{
	/// <summary>Demo with the saved weapon, a second in (the camera's start kick settled); returns the active weapon.</summary>
	static Weapon Demo(int weapon)
	{
		PlayerPrefs.SetInt("weapon", weapon);
		// Demo is loaded with gamestart true, and WeaponFiresOutsideGameStart checks that firing
		// is blocked while the flag stays set.
		GUI_Controller.gamestart = true; // as every way out of the Level leaves it; DemoGui clears it
		Host.Load("Demo");
		Host.Run(1);
		Host.Events.Clear();
		// Single throws unless the scene holds exactly one Weapon.
		return Host.Objects().Select(o => o.GetComponent<Weapon>()).Single(w => w != null);
	}

	/// <summary>A still target with a collider, Health and a Rigidbody.</summary>
	static GameObject Target(string tag, Vector3 pos, int hp = 100)
	{
		// Tag plus position keeps names distinct; the bullet tests compare Weapon.objhittedname
		// with this name.
		var t = new GameObject(tag + pos);
		t.tag = tag;
		t.transform.position = pos;
		t.AddComponent<SphereCollider>().radius = 1;
		t.AddComponent<Health>().HP = hp;
		t.AddComponent<Rigidbody>().useGravity = false;
		return t;
	}

	static int Shots => Host.Events.Count(e => e == "Sound shot");

	static bool Locked => Host.Shown.Any(d => d.Name == "locked");

	static void Click(float x = 512, int button = 0)
	{
		// y stays at 384 while x varies, because whether the weapon fires depends on x.
		Host.Mouse(x, 384);
		Host.Press(button);
		Host.Frame();
		Host.Release(button);
	}

	[Fact]
	public void DemoShowsTheSavedWeaponAloneWithItsTextsAndEscapeLoadsMenu()
	{
		string[] names = { "Pistol", "Rifle", "Shotgun", "MissileLauncher" };
		Host.Size(1280, 720);
		for (int w = 1; w <= 4; w++)
		{
			Demo(w);
			// At 1280×720, only the saved weapon's model exists, and its name and description are
			// drawn as text.
			Assert.Equal(new[] { names[w - 1] }, Host.Objects().Select(o => o.name).Where(names.Contains));
			Assert.Contains(Host.Shown, d => d.Kind == "text" && d.Name == names[w - 1]);
			Assert.Contains(Host.Shown, d => d.Kind == "text" && d.Name == Strings.weaponDesc[w - 1]);
		}
		Assert.Equal(4, Strings.weaponDesc.Distinct().Count());
		// Expected font sizes for the weapon, description and animation texts.
		Assert.Equal(new[] { 32, 20, 16 }, new[] { "WeaponText", "DescriptionText", "AnimText" }.Select(n => Find(n).GetComponent<GUIText>().fontSize));
		Host.Key(KeyCode.Escape);
		Host.Frame();
		Assert.Contains("Loaded level Menu", Host.Events);
	}

	[Fact]
	public void SpawnerSpawnsThePlayerAndLocksTheCursorAgainOnAClick()
	{
		Demo(1);
		Assert.Equal("Player", Find("Player(Clone)").tag);
		// The player clone is tagged Player and the cursor is locked; once unlocked, a frame alone
		// does not relock it, but a click does.
		Assert.True(Screen.lockCursor);
		Screen.lockCursor = false;
		Host.Frame();
		Assert.False(Screen.lockCursor);
		Click();
		Assert.True(Screen.lockCursor);
	}

	[Fact]
	public void HitscanShotDamagesAndPushesPerPelletAndHandsTheHitToEachBullet()
	{
		foreach (var (weapon, pellets) in new[] { (1, 1), (3, 10) })
		{
			Demo(weapon);
			var dog = Target("Dog", new Vector3(0, 1.5f, 15), 1000);
			Click();
			// Pistol fires 1 pellet and Shotgun 10, each doing 50 damage and adding 0.2 to
			// velocity along z; the 1000 HP keeps the dog alive through 10 × 50. Each pellet
			// spawns a Bullet clone holding the dog as its target.
			Assert.Equal(1000 - 50 * pellets, dog.GetComponent<Health>().HP);
			Assert.Equal(0.2f * pellets, dog.rigidbody.velocity.z, 3);
			var bullets = Host.Objects().Where(o => o.name == "Bullet(Clone)").ToList();
			Assert.Equal(pellets, bullets.Count);
			Assert.All(bullets, b => Assert.Equal(dog.transform, b.GetComponent<GenericBullet>().target.transform));
		}
	}

	[Fact]
	public void RifleFiresAtItsRateWhileHeldWithSpreadGrowingUntilRelease()
	{
		Weapon rifle = Demo(2);
		Host.Mouse(512, 384);
		Host.Press(0);
		Host.Frame(0.01f);
		// After the first 0.01 s frame the spread is 0.25, after a second it is capped at 0.5 with
		// 15–17 shots fired, and releasing resets it to 0.
		Assert.Equal(0.25f, rifle.disperse, 3);
		Host.Run(1);
		Assert.Equal(0.5f, rifle.disperse);
		Assert.InRange(Shots, 15, 17);
		Host.Release(0);
		Host.Frame();
		Assert.Equal(0, rifle.disperse);
	}

	[Fact]
	public void LauncherLocksTheTargetUnderTheCrosshairHandsItToItsMissileAndRightClickClears()
	{
		Weapon launcher = Demo(4);
		var dog = Target("Dog", new Vector3(0, 1.5f, 30));
		Host.Frame();
		Assert.True(Locked);
		// The locked dog moves aside and a second dog takes its place under the crosshair, yet the
		// missile is still handed the first dog: the lock holds.
		dog.transform.position = new Vector3(10, 1.5f, 30);
		Target("Dog", new Vector3(0, 1.5f, 20));
		Click();
		Assert.True(Locked);
		var missile = Find("Missile(Clone)");
		// The missile leaves at 50 along z and carries 50 damage and 10 force.
		Assert.Equal(50, missile.rigidbody.velocity.z, 3);
		var guidance = missile.GetComponent<MissileGuidance>();
		Assert.Equal((dog, launcher.transform, launcher.enemyTags, true), (guidance.target, guidance.owner, guidance.enemyTags, guidance.lockTarget));
		var explosive = missile.GetComponent<Explosive>();
		Assert.Equal((50, 10), (explosive.damage, explosive.force));
		// A right click clears the lock.
		Click(512, 1);
		Assert.False(Locked);
	}

	[Fact]
	public void AShotKicksTheCameraUpPushesBackAndSpinsTheSliderAndAllSettle()
	{
		Weapon pistol = Demo(1);
		// Raised so the slider's spin is large enough to measure between frames.
		pistol.sliderTorque = 20;
		Transform head = pistol.Head.transform, slider = pistol.MovableModel.transform;
		Assert.InRange(head.forward.y, -0.01f, 0.01f);
		Click();
		Host.Frame();
		// After a shot the camera is pitched up, the slider has moved back more than 0.1 and is
		// spinning; two seconds later all three are back at rest.
		Assert.True(head.forward.y > 0.03f);
		Assert.True(slider.position.z < pistol.transform.position.z - 0.1f);
		Vector3 up = slider.up;
		Host.Frame();
		Assert.True(Vector3.Distance(up, slider.up) > 0.2f);
		Host.Run(2);
		up = slider.up;
		Host.Frame();
		Assert.True(Vector3.Distance(up, slider.up) < 0.01f);
		Assert.InRange(head.forward.y, -0.01f, 0.01f);
		Assert.True(Vector3.Distance(slider.position, pistol.transform.position) < 0.01f);
	}

	[Fact]
	public void BulletMarksADogOrZombieHitWithADecalAndItsNameAndGoesAfterDieTime()
	{
		foreach (var (tag, marked) in new[] { ("Dog", true), ("maleZombie", true), ("Untagged", false) })
		{
			Demo(1);
			Weapon.objhittedname = "";
			var target = Target(tag, new Vector3(0, 1.5f, 15));
			Click();
			Host.Frame();
			var decal = Find("BulletHole(Clone)");
			// Hitting a Dog or a maleZombie records the target's name and leaves a decal. The
			// sphere's surface is at z 14 (centre 15, radius 1), and the decal sits about 0.1 in
			// front of it at 13.9. Untagged hits leave neither.
			Assert.Equal(marked ? target.name : "", Weapon.objhittedname);
			Assert.Equal(marked, decal != null);
			if (marked)
				Assert.True(Vector3.Distance(decal.transform.position, new Vector3(0, 1.5f, 13.9f)) < 0.1f);
		}
		Host.Run(1.8f);
		Assert.NotNull(Find("Bullet(Clone)"));
		Host.Run(0.2f);
		// Bullet clones last about two seconds: still there at 1.8 s, gone by 2.0 s.
		Assert.Null(Find("Bullet(Clone)"));
	}

	[Fact]
	public void MissileDetonatesOnContactOnceDamagingAndPushingEveryHealthInItsBlastRadius()
	{
		Demo(4);
		GameObject hit = Target("Untagged", new Vector3(0, 1.5f, 15)), near = Target("Untagged", new Vector3(4, 1.5f, 15)), far = Target("Untagged", new Vector3(0, 1.5f, 40));
		Click();
		Host.Run(1);
		// The blast damages the directly hit target and the one 4 units to the side, each by 50,
		// and pushes the side one outward along +x. The target 25 units further back is untouched.
		Assert.Equal(new[] { 50, 50, 100 }, new[] { hit, near, far }.Select(t => t.GetComponent<Health>().HP));
		Assert.True(near.rigidbody.velocity.x > 1);
		Assert.Equal(0, far.rigidbody.velocity.magnitude);
		Assert.Null(Find("Missile(Clone)"));
		Host.Run(2.2f);
		Assert.Single(Host.Objects(), o => o.name == "Blast(Clone)");
	}

	[Fact]
	public void MissileSpeedsUpToMaxAndAfterActivateTimeSteersToADogItFindsAndMarks()
	{
		Weapon launcher = Demo(4);
		// Changes the prefab's lifetime so the missile lasts long enough to reach a dog 450 units
		// away.
		launcher.BulletPrefab.GetComponent<Explosive>().lifeTime = 10;
		var dog = Target("Dog", new Vector3(60, 1.5f, 450));
		Click();
		var missile = Find("Missile(Clone)");
		Host.Run(1.9f);
		// Before activation the missile holds its launch line at x 0.3; it locks between 1.9 and
		// 2.1 s.
		Assert.Equal(0.3f, missile.transform.position.x, 3);
		Assert.False(Locked);
		Host.Run(0.2f);
		Assert.True(Locked);
		float top = 0;
		for (int i = 0; i < 300 && missile; i++, Host.Frame())
			top = System.Math.Max(top, missile.rigidbody.velocity.magnitude);
		// Top speed levels off at about 110, and the blast lands 2–5 units from the dog's centre.
		Assert.InRange(top, 109, 111);
		Assert.Equal(50, dog.GetComponent<Health>().HP);
		Assert.InRange(Vector3.Distance(Find("Blast(Clone)").transform.position, dog.transform.position), 2, 5);
	}

	[Fact]
	public void OnlyACollisionBasedExplosiveGoesOffOnContact()
	{
		foreach (var mode in new[] { Explosive.Detonation.CollisionBased, Explosive.Detonation.TimeBased })
		{
			// Placing the wall at 50 times the mode's enum value keeps the two cases apart. The
			// bomb is 1 unit above it, with radius 1 for each, so the spheres already overlap.
			var wall = Target("Untagged", new Vector3(0, 0, 50 * (int)mode));
			var bomb = Target("Untagged", wall.transform.position + Vector3.up);
			var explosive = bomb.AddComponent<Explosive>();
			explosive.detonation = mode;
			explosive.damage = 30;
			explosive.blastRadius = 3;
			Host.Run(0.5f);
			bool contact = mode == Explosive.Detonation.CollisionBased;
			// Only the contact mode explodes within 0.5 s (100 − 30 = 70) and destroys the bomb.
			Assert.Equal(contact ? 70 : 100, wall.GetComponent<Health>().HP);
			Assert.Equal(!contact, (bool)bomb);
		}
	}

	[Fact]
	public void UnguidedMissileDetonatesAfterLifeTimeAndItsBlastScattersScaledPiecesThenGoes()
	{
		Demo(4);
		Click();
		Host.Run(2.9f);
		// Still flying at 2.9 s, the unguided missile explodes within the next 9 frames.
		Assert.NotNull(Find("Missile(Clone)"));
		for (int i = 0; i < 9 && !Find("Blast(Clone)"); i++)
			Host.Frame();
		Assert.Null(Find("Missile(Clone)"));
		var blast = Find("Blast(Clone)").transform.position;
		// A zero-length frame lets the blast create its pieces before they move.
		Host.Frame(0);
		var pieces = Host.Objects().Where(o => o.name == "BlastPiece(Clone)").ToList();
		Assert.Equal(6, pieces.Count);
		Assert.All(pieces, p =>
		{
			Vector3 d = p.transform.position - blast;
			// All 6 pieces have a scale between 0.5/3 and 0.5, and each flies away from the blast
			// centre unless it sits exactly on it.
			Assert.InRange(p.transform.localScale.x, 0.5f / 3, 0.5f);
			Assert.True(d.magnitude == 0 || Vector3.Dot(p.rigidbody.velocity, d) > 1);
		});
		Host.Run(3.1f);
		Assert.Null(Find("Blast(Clone)"));
	}

	[Fact]
	public void DemoTargetsHoverTakeShotsAndMissilesAndGoWithTheirBlastLeavingDecalsThatGo()
	{
		Demo(1);
		GameObject target = Find("Target1");
		float y = target.transform.position.y;
		Host.Run(10);
		// After 10 s Target1 has hovered within 0.05 of where it started and not dropped below 1.
		Assert.InRange(target.transform.position.y, System.Math.Max(y - 0.05f, 1), y + 0.05f);
		// Moved to x −6 so the centre shot hits Target1; the player is moved to x 6 later to aim
		// at Target2.
		Find("Player(Clone)").transform.position = new Vector3(-6, 1, 0);
		Click();
		// One shot does 50 damage and pushes the target along z; a second shot one second later
		// destroys it and leaves a blast.
		Assert.Equal(50, target.GetComponent<Health>().HP);
		Assert.True(target.rigidbody.velocity.z > 0.1f);
		Host.Run(1);
		Click();
		Host.Frame();
		Assert.False(target);
		Assert.Contains(Host.Objects(), o => o.name == "Blast(Clone)");
		Host.Run(8.5f); // the first shot's decal, 9.6 s old (the killing shot's bullet found its target gone)
		Assert.NotNull(Find("BulletHole(Clone)"));
		Host.Run(0.5f);
		Assert.Null(Find("BulletHole(Clone)"));

		Demo(4);
		Find("Player(Clone)").transform.position = new Vector3(6, 1, 0);
		Host.Frame();
		Assert.True(Locked);
		Click();
		// The locked Target2 is handed to the missile and loses 50 within a second.
		Assert.Equal(Find("Target2"), Find("Missile(Clone)").GetComponent<MissileGuidance>().target);
		Host.Run(1);
		Assert.Equal(50, Find("Target2").GetComponent<Health>().HP);
		Assert.Null(Find("Missile(Clone)"));
	}

	[Fact]
	public void WeaponFiresOutsideGameStartOnlyBetweenX207And816UnlessMovementIs1()
	{
		foreach (int weapon in new[] { 1, 2 })
			foreach (var (x, movement, start, fires) in new[] { (208f, 0, false, true), (815f, 0, false, true), (207f, 0, false, false), (816f, 0, false, false), (100f, 1, false, true), (900f, 1, false, true), (512f, 0, true, false), (512f, 1, true, false) })
			{
				// With Movement 0 and gamestart false, firing only happens for x from 208 to 815;
				// Movement 1 fires at any x, and gamestart true blocks every shot. Both the pistol
				// and the rifle are checked.
				PlayerPrefs.SetInt("Movement", movement);
				Demo(weapon);
				GUI_Controller.gamestart = start;
				Click(x);
				Assert.Equal(fires ? 1 : 0, Shots);
			}
		// The range is in the 1024-wide GUI units: on a 2048-wide screen pixel 1600 is 800.
		Host.Size(2048, 1536);
		PlayerPrefs.SetInt("Movement", 0);
		Demo(1);
		Click(1600);
		Assert.Equal(1, Shots);
	}

	[Fact]
	public void ExplodeOffsetsPiecesByMinus2To1AndGoesAlsoWithPiecesWithoutARigidbody()
	{
		var blast = new GameObject("Blast");
		blast.transform.position = new Vector3(10, 0, 0);
		var explode = blast.AddComponent<Explode>();
		explode.BlastPiece = Prefab("Piece");
		explode.amount = 200;
		explode.scale = 3;
		Host.Frame();
		var offsets = Host.Objects().Where(o => o.name == "Piece(Clone)").Select(p => p.transform.position - blast.transform.position).SelectMany(d => new[] { d.x, d.y, d.z });
		// With 200 pieces every axis offset is one of the whole numbers −2, −1, 0 or 1, and all
		// four appear.
		Assert.Equal(new float[] { -2, -1, 0, 1 }, offsets.Distinct().OrderBy(v => v));
		Host.Run(3.1f);
		// The blast object removes itself after about 3 s even though its pieces have no
		// Rigidbody.
		Assert.False(blast);
	}

	[Fact]
	public void ADestroyedTargetIsDroppedByTheWeaponAndByTheMissileForTheNextDog()
	{
		Demo(4);
		GameObject first = Target("Dog", new Vector3(0, 1.5f, 20)), second = Target("Dog", new Vector3(20, 1.5f, 150));
		Click();
		Assert.True(Locked);
		Assert.Equal(first, Find("Missile(Clone)").GetComponent<MissileGuidance>().target);
		// Destroying the locked dog clears the weapon's lock, and the missile, now without a
		// target, goes on to hit the second dog for 50.
		Object.Destroy(first);
		Host.Run(1.5f);
		Assert.False(Locked);
		Host.Run(1.4f);
		Assert.Equal(50, second.GetComponent<Health>().HP);
	}
}
