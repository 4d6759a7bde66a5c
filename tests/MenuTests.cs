/*
 * Covers the Menu scene's fading buttons, its intro camera flight and typed story, its dog and
 * zombie actors, and its ad events, along with the Level briefing, the shop background and enemies
 * chasing in both scenes. Menu sets the three static flags that record where the player arrives
 * from before it loads, and the intro reacts to them. This file's Click presses for one frame and
 * releases without running another, so the asserts after it see that frame's drawing. Host.Shown
 * only holds what the last frame drew.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The menu, its intro and actors, the briefing, the shops, the enemies' chase and the ads.</summary>
public class MenuTests : HostTest
{
	/// <summary>
	/// Null when nothing with that name was drawn; the asserts use this to tell a focus texture
	/// from an unfocus one.
	/// </summary>
	static Drawn Shown(string name) => Host.Shown.FirstOrDefault(d => d.Name == name);
	/// <summary>
	/// The first drawn label, or null when there is none; the intro loop takes null to mean the
	/// story has finished.
	/// </summary>
	static string Label => Host.Shown.FirstOrDefault(d => d.Kind == "label")?.Name;
	static bool Actor(GameObject o) => o.name.Contains("dog") || o.name.Contains("zombie");

	static void Menu(bool shop = false, bool game = false, bool setting = false)
	{
		Shop_Controller.shopLevel = shop;
		GUI_Controller.gameplayLevel = game;
		Setting_Controller.settingLevel = setting;
		Host.Load("Menu");
	}

	// Down for one frame, read before the frame that lets it go.
	static void Click(Drawn d)
	{
		Host.Mouse(d.Rect.x + d.Rect.width / 2, d.Rect.y + d.Rect.height / 2);
		Host.Press(0);
		Host.Frame();
		Host.Release(0);
	}

	[Fact]
	public void MenuButtonsFadeInSwapOnHoverAndAct()
	{
		Menu();
		Host.Frame();
		// One frame in, the buttons are nearly transparent (alpha 0.01–0.1); after three seconds
		// they settle at 0.5.
		Assert.InRange(Shown("demo_unfocus").Alpha, 0.01f, 0.1f);
		Host.Run(3);
		Assert.Equal(0.5f, Shown("demo_unfocus").Alpha);
		Assert.Equal(0.5f, Shown("download_unfocus").Alpha);
		Drawn download = Shown("download_unfocus");
		// Hovering just inside the corner swaps only download to its focus texture, and demo stays
		// unfocused.
		Host.Mouse(download.Rect.x + 1, download.Rect.y + 1);
		Host.Frame();
		Assert.Null(Shown("download_unfocus"));
		Assert.NotNull(Shown("download_focus"));
		Assert.Null(Shown("demo_focus"));
		Click(download);
		Assert.Contains("URL opened: https://assets.example/publisher/weapons", Host.Events);
		Click(Shown("demo_unfocus"));
		// Once the mouse has moved to demo, download goes back to unfocused.
		Assert.NotNull(Shown("download_unfocus"));
		Assert.NotNull(Shown("demo_focus"));
		Assert.Equal("Loaded level Demo", Host.Events.Last());
	}

	[Fact]
	public void IntroFliesThePointsTypingTheStory()
	{
		Menu();
		Transform cam = Find("Menu Camera").transform;
		Vector3[] points = Enumerable.Range(1, 5).Select(i => Find("point" + i).transform.position).ToArray();
		var reached = new List<int>();
		var lines = new List<string> { "" };
		// Each frame the label must do one of three things: grow by a single character, go empty
		// to begin the next line, or vanish when the story ends.
		for (int f = 0; f < 3000; f++)
		{
			Host.Frame();
			if (Label == null)
				break;
			if (Label == "" && lines.Last() != "")
				lines.Add("");
			else if (Label != lines.Last())
			{
				// A label that changed without going empty must be the earlier text plus exactly
				// one new character.
				Assert.Equal(lines.Last() + Label.Last(), Label);
				lines[lines.Count - 1] = Label;
			}
			// The camera counts as arriving at a point when it is within 5.1 units; FindIndex
			// returns −1 between points.
			int at = System.Array.FindIndex(points, p => (p - cam.position).magnitude < 5.1f);
			if (at >= 0 && !reached.Contains(at))
				reached.Add(at);
		}
		Assert.Equal(new[] { "Your Jungle Camp is in \ndanger.", "Infected Dogs and Zombies \nknow you are here.", "Run if you can!" }, lines);
		Assert.Equal(new[] { 0, 1, 2, 3, 4 }, reached);
		Host.Frame();
		// One frame after the story ends, the camera is back at point1 and every actor has been
		// removed.
		Assert.True((cam.position - points[0]).magnitude < 1e-4f);
		Assert.DoesNotContain(Host.Objects(), Actor);
	}

	[Fact]
	public void IntroSkipsOnAClickOrComingFromAShopTheSettingsOrAGame()
	{
		// Four ways to skip the intro: a click, or arriving with the shop, game or settings flag
		// set.
		foreach (var (click, shop, game, setting) in new[] { (true, false, false, false), (false, true, false, false), (false, false, true, false), (false, false, false, true) })
		{
			Menu(shop, game, setting);
			if (click)
			{
				Host.Run(1);
				// In the click case all 9 actors exist after one second, so the press below has
				// something to skip.
				Assert.Equal(9, Host.Objects().Count(Actor));
				Host.Press(0);
			}
			Host.Frame();
			Host.Release(0);
			Assert.True((Find("Menu Camera").transform.position - Find("point1").transform.position).magnitude < 1e-4f);
			Assert.DoesNotContain(Host.Objects(), Actor);
			Assert.Null(Label);
		}
	}

	[Fact]
	public void MenuDogsWalkTheirLoopOnTheTerrainIdlingAtEachStop()
	{
		Menu();
		// The intro would hide the point2 dogs once the camera reaches point3.
		Find("Menu Camera").GetComponent<Menu_Animation>().enabled = false;
		Vector3[] loop = Enumerable.Range(1, 4).Select(i => Find("point2loop" + i).transform.position).ToArray();
		GameObject[] dogs = { Find("point2dog1"), Find("point2dog2") };
		string[] anims = { "walk", "run", "run_fast", "idle_01", "idle_02", "idle_03" };
		var stops = new[] { new List<int>(), new List<int>() };
		var step = new float[2];
		var seen = new[] { new HashSet<string>(), new HashSet<string>() };
		var idle = new bool[2];
		// Lifted off the terrain: the first frame puts them back on it.
		foreach (GameObject dog in dogs)
			dog.transform.position += new Vector3(0, 2, 0);
		// Every frame each dog must stay at y 0 on the terrain and must not move in x while
		// idling. Each move into an idle animation records which loop point it is at, and moving
		// frames update that dog's largest step.
		for (int f = 0; f < 1800; f++)
		{
			Vector3[] was = dogs.Select(d => d.transform.position).ToArray();
			Host.Frame();
			for (int i = 0; i < 2; i++)
			{
				Vector3 p = dogs[i].transform.position;
				// Single throws unless exactly one of the listed animations is playing.
				string anim = anims.Single(dogs[i].GetComponent<Animation>().IsPlaying);
				Assert.Equal(0, p.y);
				if (anim.StartsWith("idle"))
				{
					Assert.Equal(was[i].x, p.x);
					// Each arrival counts: a dog sent back to the stop it left would show it twice.
					if (!idle[i])
						stops[i].Add(System.Array.FindIndex(loop, w => (w - p).magnitude < 3));
				}
				else if (f > 0)
					step[i] = System.Math.Max(step[i], (p - was[i]).magnitude);
				idle[i] = anim.StartsWith("idle");
				seen[i].Add(anim);
			}
		}
		// Both dogs reach the loop points in order and wrap around: 0, 1, 2, 3, then 0, 1, 2
		// again.
		Assert.All(stops, s => Assert.Equal(new[] { 0, 1, 2, 3, 0, 1, 2 }, s.Take(7)));
		Assert.True(seen[0].SetEquals(new[] { "walk", "idle_01", "idle_02", "idle_03" }));
		Assert.Subset(seen[1], new HashSet<string> { "run", "run_fast" });
		// The first dog walks about 0.1 per frame and the second runs about 0.4 per frame; frame 0
		// is skipped because it drops the dogs the 2 units back onto the terrain.
		Assert.InRange(step[0], 0.09f, 0.101f);
		Assert.InRange(step[1], 0.39f, 0.401f);
	}

	[Fact]
	public void BriefingTypesOneLetterAtATimeWithTheTypingSound()
	{
		// Before the tap, the Level scene types its briefing.
		Host.Load("Level");
		string typed = "";
		for (int f = 0; f < 300; f++)
		{
			Host.Frame();
			Assert.Equal(typed, Label.Substring(0, typed.Length));
			// Each frame adds at most one letter, and each added letter logs exactly one typing
			// sound, so the counts stay equal.
			Assert.InRange(Label.Length, typed.Length, typed.Length + 1);
			typed = Label;
			Assert.Equal(typed.Length, Host.Events.Count(e => e == "Sound typing"));
		}
		Assert.Equal("We need to get on\nthe helicopter and\nsnip them out.\nLets Go!", typed);
	}

	[Fact]
	public void ShopShowsTheGiftBackgroundOnlyWhileGiftbg()
	{
		Shop_Controller.giftbg = true;
		Host.Load("AccessShop");
		Host.Frame();
		// Single requires that the shop background is the only thing drawn; the next frame follows
		// the static flag without a reload.
		Assert.Equal("shop_gift_bg", Host.Shown.Single().Name);
		Shop_Controller.giftbg = false;
		Host.Frame();
		Assert.Equal("shop_bg", Host.Shown.Single().Name);
	}

	static void AssertChases(IEnumerable<GameObject> enemies, Transform target, float speed)
	{
		Assert.NotEmpty(enemies);
		// Three seconds give the enemies time to turn; the single frame after that is measured.
		Host.Run(3);
		var before = enemies.ToDictionary(e => e, e => e.transform.position);
		Host.Frame();
		foreach (GameObject e in enemies)
		{
			Vector3 to = target.position - e.transform.position, moved = e.transform.position - before[e];
			to.y = 0;
			// Facing within about 8° (a dot product above 0.99) of the flat direction to the
			// target.
			Assert.True(Vector3.Dot(e.transform.forward, to.normalized) > 0.99f);
			Assert.Equal(0, moved.y);
			// Forward movement in one frame must be within 1% of speed / 30, which treats speed as
			// units per second at 30 frames per second.
			Assert.InRange(Vector3.Dot(moved, to.normalized), speed / 30 * 0.99f, speed / 30 * 1.01f);
		}
	}

	[Fact]
	public void EnemiesTurnToThePlayerAndWalkToIt()
	{
		Menu();
		// The camera, the menu zombies' player, holds still.
		Find("Menu Camera").GetComponent<Menu_Animation>().enabled = false;
		var zombies = Host.Objects().Where(o => o.name.Contains("zombie")).ToList();
		// Zombies with Zombie_P_Controller1 move at 1.5, and those with Dog_P_Attack move at 2.
		AssertChases(zombies.Where(z => z.GetComponent<Zombie_P_Controller1>()), Find("Menu Camera").transform, 1.5f);
		AssertChases(zombies.Where(z => z.GetComponent<Dog_P_Attack>()), Find("Menu Camera").transform, 2);
		Assert.All(zombies, z => Assert.True(z.GetComponent<Animation>().IsPlaying("walk")));
		Host.Load("Level");
		Host.Frame();
		var pooled = Host.Objects().Where(o => o.tag == "maleZombie").ToList();
		// In Level, the pooled maleZombie-tagged enemies chase the Player at 1.5 and play
		// "shamble".
		AssertChases(pooled, GameObject.FindGameObjectWithTag("Player").transform, 1.5f);
		Assert.All(pooled, z => Assert.True(z.GetComponent<Animation>().IsPlaying("shamble")));
	}

	static void StartLevel()
	{
		Host.Load("Level");
		// Taps to start the way LevelTests.Play does, but leaves the saved gear, the cash and the
		// static death flags as they are.
		Click(512, 384);
	}

	[Fact]
	public void AdsShowABannerAnInterstitialAfterADeathAndQuitOnEscape()
	{
		Menu();
		Host.Frame();
		// On its first frame the menu logs a bottom banner, and Escape quits from the menu.
		Assert.Contains("StartApp: AUTOMATIC banner added at the BOTTOM", Host.Events);
		Assert.False(Host.Quit);
		Host.Key(KeyCode.Escape);
		Host.Frame();
		Assert.True(Host.Quit);

		StartLevel();
		Host.Events.Clear();
		// Waits up to 900 frames for the interstitial to load, which the next assert ties to the
		// run having failed.
		for (int f = 0; f < 900 && !Host.Events.Contains("StartApp: interstitial loaded"); f++)
			Host.Frame();
		Assert.True(GUI_Controller.missionfailed);
		Host.Run(2.7f);
		Assert.DoesNotContain("StartApp: interstitial shown", Host.Events);
		// The interstitial appears between 2.7 and 2.8 seconds after it loads.
		Host.Run(0.1f);
		Assert.Contains("StartApp: interstitial shown", Host.Events);
	}

	[Fact]
	public void PauseTurnsTheAdOnResumeOffAndEscapeDoesNotQuitTheLevel()
	{
		StartLevel();
		// Escape is held through the pause click, and the level still does not quit.
		Host.Key(KeyCode.Escape);
		Click(Shown("pause"));
		Assert.False(Host.Quit);
		// Pausing creates an "Ad" object, the next frame loads an interstitial, and resuming
		// removes the object.
		Assert.NotNull(Find("Ad"));
		Host.Frame();
		Assert.Contains("StartApp: interstitial loaded", Host.Events);
		Click(Shown("resume"));
		Assert.Null(Find("Ad"));
	}
}
