/*
 * Drives the Level scene through the host harness and checks the results in static game flags,
 * tagged objects, the GUI items drawn in the last frame and the host's event log. Play clears the
 * static death and hit state, stores the gear string and cash in PlayerPrefs, loads the scene and
 * taps to begin. Die raises the static death flag directly instead of waiting for a bite. Static
 * fields outlive a single test, so each test sets the ones it depends on before loading, and a
 * button can only be clicked after a frame has drawn it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The Level scene: start, HUD, pause, death, save-me, game over, faders.</summary>
public class LevelTests : HostTest
{
	/// <summary>
	/// Looked up by tag on every read, so it becomes null once the object is gone; the death and
	/// revive asserts depend on that.
	/// </summary>
	static GameObject Player => GameObject.FindGameObjectWithTag("Player");
	static GameObject Body => GameObject.FindGameObjectWithTag("DeadPlayer");
	/// <summary>
	/// The most recent load event; Last throws if no load has been logged yet.
	/// </summary>
	static string Loaded => Host.Events.Last(e => e.StartsWith("Loaded"));
	static bool Showing(string name) => Host.Shown.Any(d => d.Name == name);
	/// <summary>
	/// First throws when no object has that name, so a missing fader fails the test here.
	/// </summary>
	static GUITexture Fader(string name) => Host.Objects().First(o => o.name == name).GetComponent<GUITexture>();

	static void Click(string button)
	{
		// Centre of the named button as drawn in the last frame; First throws if that button was
		// not drawn, so a hidden button fails the test at this line.
		Rect r = Host.Shown.First(d => d.Kind == "button" && d.Name == button).Rect;
		Click(r.x + r.width / 2, r.y + r.height / 2);
	}

	/// <summary>Loads the level with that gear and cash and taps to start.</summary>
	static void Play(string access = "", int cash = 0)
	{
		// An earlier test can leave these statics set, and a leftover death flag would end the new
		// run at once.
		PlayerDeath.deadplayer = false;
		Weapon.objhittedname = "";
		PlayerPrefs.SetString("access", access);
		PlayerPrefs.SetInt("cash", cash);
		Host.Load("Level");
		// This tap starts gameplay, as the first test checks.
		Click(500, 400);
	}

	static void Die()
	{
		// One frame is enough for the scene to swap the player for the dead body and raise the
		// failure state.
		PlayerDeath.deadplayer = true;
		Host.Frame();
	}

	[Fact]
	public void TapSwapsTheCanvasesAndTheEndTriggerStartsTheFade()
	{
		Host.Load("Level");
		Host.Run(1);
		Assert.False(Game_Controller.gameplayStart);
		Assert.Contains(Host.Objects(), o => o.name == "StartCanvas");
		Assert.DoesNotContain(Host.Objects(), o => o.name == "PlayCanvas");
		Click(500, 400);
		Assert.True(Game_Controller.gameplayStart);
		Assert.DoesNotContain(Host.Objects(), o => o.name == "StartCanvas");
		Assert.Contains(Host.Objects(), o => o.name == "PlayCanvas");
		Assert.False(ScreenFade_New.New_endStarting);
		// At z 2000 the player is expected to have crossed the end trigger; the fade flag shows up
		// after the next frame.
		Player.transform.position = new Vector3(0, 1, 2000);
		Host.Frame();
		Assert.True(ScreenFade_New.New_endStarting);
	}

	[Fact]
	public void HudShowsKillsDistanceAndGearAndPauseStopsTimeAndRetryKeepsTheHighScore()
	{
		PlayerPrefs.SetInt("HighScore", 5);
		Play("hs");
		GUI_Controller.KilledAnimals = 3;
		Player.transform.position += new Vector3(30, 0, 0);
		Host.Frame();
		// The labels are expected in this order, kills then distance; a 30-unit move along x reads
		// as a distance of 30.
		Assert.Equal(new[] { "3", "30" }, Host.Shown.Where(d => d.Kind == "label").Select(d => d.Name));
		// With gear "hs", the "helmat" and "shoes" icons are drawn and "jacket" is not.
		Assert.True(Showing("helmat") && Showing("shoes") && !Showing("jacket"));

		Click("pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Showing("pauseBG"));
		Click("resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Showing("pauseBG"));
		Click("pause");
		Click("retry");
		// Retry stores the run's 30 because it beats the saved 5.
		Assert.Equal(30, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal("Loaded level Level", Loaded);
		Host.Run(1); // the dogs wait for the tap
		// After the reload and a second with no tap, SceneDog is still expected at z 50.
		Assert.Equal(50, Find("SceneDog").transform.position.z);
	}

	[Fact]
	public void DogBiteEndsTheRunAndSaveMeRevivesForEightHundred()
	{
		// 900 covers one save-me at 800, leaving 100.
		Play(cash: 900);
		// No forced death: up to 600 frames are given for a dog to bite the player naturally.
		for (int i = 0; i < 600 && !GUI_Controller.missionfailed; i++)
			Host.Frame();
		Assert.True(GUI_Controller.missionfailed);
		Assert.Null(Player);
		Assert.NotNull(Body);
		Assert.True(Showing("saveMeTexture"));
		Assert.Contains(Host.Objects(), o => o.name == "ScreamSound");

		Click("saveme");
		Assert.Equal(100, PlayerPrefs.GetInt("cash"));
		Assert.False(GUI_Controller.missionfailed);
		Assert.NotNull(Player);
		Assert.Null(Body);
		Assert.DoesNotContain(Host.Objects(), o => o.name == "ScreamSound");
	}

	[Fact]
	public void FadersFadeOutOnDeathInOnReviveAndToTheMenuAtTheEnd()
	{
		Play(cash: 900);
		Die();
		Host.Run(3);
		// Three seconds after death the fade-out texture is enabled and almost opaque.
		Assert.True(Fader("SceneFadeInOut").enabled && Fader("SceneFadeInOut").color.a > 0.9f);
		Click("saveme");
		Host.Run(0.2f);
		// 0.2 s after the revive it is already fading back in, and three seconds later it has
		// switched off.
		Assert.True(Fader("SceneFadeInOut").color.a < 0.9f);
		Host.Run(3);
		Assert.False(Fader("SceneFadeInOut").enabled);

		Player.transform.position = new Vector3(0, 1, 2000);
		Host.Run(1);
		// One second past the end trigger the fader is more than half opaque, but the menu only
		// loads after two more seconds.
		Assert.True(Fader("ScreenFade_New").enabled && Fader("ScreenFade_New").color.a > 0.5f);
		Assert.DoesNotContain("Loaded level Menu", Host.Events);
		Host.Run(2);
		Assert.Contains("Loaded level Menu", Host.Events);
		// Reaching the menu this way sets gameplayLevel, which the menu tests use to skip the
		// intro.
		Assert.True(GUI_Controller.gameplayLevel);
	}

	[Fact]
	public void SaveMeNeedsMoreThan800CashThenCountsDownToAGameOverPaidOnce()
	{
		PlayerPrefs.SetInt("HighScore", 50);
		PlayerPrefs.SetInt("TotalKills", 7);
		Play(cash: 800);
		GUI_Controller.KilledAnimals = 4;
		Player.transform.position += new Vector3(10, 0, 0);
		Die();
		// With exactly 800 cash the click changes nothing: the offer needs more than 800.
		Click("saveme");
		Assert.True(GUI_Controller.missionfailed);
		Assert.Equal(800, PlayerPrefs.GetInt("cash"));

		// Died before 1 s: the offer stays until 7 s.
		Assert.True(Time.time < 1);
		// This runs to 6.5 s of game time, still inside the 7 s offer; one more second passes the
		// cutoff.
		Host.Run(6.5f - Time.time);
		Assert.True(Showing("saveMeTexture"));
		Assert.False(Showing("gameOverBG"));
		Host.Run(1);
		Assert.False(Showing("saveMeTexture"));
		Assert.True(Showing("gameOverBG") && Showing("gameOverWarning"));
		Host.Run(1);
		// Payout is 4 kills × 5 plus 10 distance × 2, so 800 + 20 + 20 = 840, also drawn as a
		// label; TotalKills becomes 7 + 4 = 11, and HighScore stays 50 because 10 is lower.
		Assert.Equal(800 + 4 * 5 + 10 * 2, PlayerPrefs.GetInt("cash"));
		Assert.Equal(11, PlayerPrefs.GetInt("TotalKills"));
		Assert.Equal(50, PlayerPrefs.GetInt("HighScore"));
		Assert.Contains(Host.Shown, d => d.Kind == "label" && d.Name == "840");
	}

	[Fact]
	public void GameOverButtonsLoadTheirScenes()
	{
		foreach (var (button, scene) in new[] { ("buy", "WeaponShop"), ("retry", "Level"), ("home", "Menu") })
		{
			// Cleared each time so the last assert shows that only the home button sets it.
			GUI_Controller.gameplayLevel = false;
			Play();
			Die();
			// Eight seconds is past the 7 s offer, so the game-over buttons are showing.
			Host.Run(8);
			// Clearing the log makes Loaded report the button's load rather than the load done by
			// Play.
			Host.Events.Clear();
			Click(button);
			Assert.Equal("Loaded level " + scene, Loaded);
			Assert.Equal(scene == "Menu", GUI_Controller.gameplayLevel);
		}
	}

	[Fact]
	public void HomeFromPauseKeepsOnlyAHigherHighScore()
	{
		PlayerPrefs.SetInt("HighScore", 50);
		Play();
		Player.transform.position += new Vector3(30, 0, 0);
		Host.Frame();
		Click("pause");
		Click("home");
		Assert.Equal("Loaded level Menu", Loaded);
		// The run's 30 is below the saved 50, so the saved score is kept; home also puts timeScale
		// back to 1 after the pause.
		Assert.Equal(50, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ADeathAfterAReviveGetsAFreshOffer()
	{
		// 1700 pays for two revives: 1700 − 800 − 800 = 100.
		Play(cash: 1700);
		Die();
		Host.Run(5);
		Click("saveme");
		// Off the scenery pooled at the origin, which a second step back would reach.
		Player.transform.position += new Vector3(10, 0, 0);
		Host.Run(3);
		Die();
		Assert.Null(Player);
		Assert.NotNull(Body);
		Assert.True(GUI_Controller.missionfailed);
		Host.Run(5);
		Click("saveme");
		Assert.Equal(100, PlayerPrefs.GetInt("cash"));
		Assert.NotNull(Player);
		Assert.Null(Body);
	}

	[Fact]
	public void TreesUseUpGearThenEndTheRunWithTheTreeBanner()
	{
		// Each tree uses up the front item of "hj": access_ goes "j" and then "", safeCollision
		// counts 1 and then 0, and the third tree ends the run with treeCollision set.
		Play("hj");
		for (int left = 1; left >= -1; left--)
		{
			var tree = new GameObject("Tree");
			tree.tag = "Tree";
			tree.transform.position = Player.transform.position;
			tree.AddComponent<BoxCollider>().isTrigger = true;
			Host.Frame();
			Assert.Equal(left < 0, GUI_Controller.missionfailed);
			Assert.Equal(left < 0, GUI_Controller.treeCollision);
			if (left >= 0)
			{
				Assert.Equal(left, GUI_Controller.safeCollision);
				Assert.Equal("hj".Substring(2 - left), PlayerPrefs.GetString("access_"));
				Assert.Equal(left > 0, Showing("jacket"));
				Assert.False(Showing("helmat"));
			}
		}
		Host.Run(8);
		// A tree death replaces the usual warning with the tree banner, and its buy button opens
		// AccessShop instead of WeaponShop.
		Assert.True(Showing("gameOverTreeWarning") && !Showing("gameOverWarning"));
		Click("buy");
		Assert.Equal("Loaded level AccessShop", Loaded);
	}
}
