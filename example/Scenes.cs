/*
 * Registers five scene builders with Host by name; each builder creates its objects, adds
 * components and links their fields in code. Level and Demo place templates under an inactive
 * Prefabs holder, so those templates stay out of play until something instantiates them. Where a
 * component reads its fields as it wakes, the object is built inactive, filled in and then
 * activated. WeaponShop and AccessShop share one builder, and the small helpers at the end create
 * objects, colliders, textures and styles.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the game's scenes from code: named objects, blank named textures and styles, and
/// prefabs kept under an inactive "Prefabs" holder.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// These names are what Host.Load and Application.LoadLevel look up; both shop names build
		// the same scene.
		Host.AddScene("Level", Level);
		Host.AddScene("Menu", Menu);
		Host.AddScene("Demo", Demo);
		Host.AddScene("WeaponShop", Shop);
		Host.AddScene("AccessShop", Shop);
	}

	// The run: player at z 10 facing +z, scenery pooled at the origin, the end trigger at z 2000.
	public static void Level()
	{
		// The holder comes first so that later templates can be parented under it.
		GameObject prefabs = Holder();
		// Only the running sound starts active; PlayerDeath.Die activates the scream and
		// dog-eating sounds.
		GameObject running = Make("RunningSound", Vector3.zero);
		GameObject pause = Inactive("PauseSound");
		GameObject scream = Inactive("ScreamSound");
		GameObject eating = Inactive("DogEatingSound");

		// A null parent puts the player at the root, so it is live while its bullet and missile
		// templates sit under the holder.
		GameObject player = Player(null, new Vector3(0, 1, 10), prefabs);
		player.AddComponent<Controller>();

		// Dead trigger 15 behind the player: recycles what it passes.
		GameObject dead = Make("dead_OnCollision", new Vector3(0, 1, -5), player);
		// Because the trigger is a child of the player, it moves with every step the player takes.
		Box(dead, new Vector3(120, 20, 2), true);
		dead.AddComponent<dead_OnCollision>();

		// One blood template is shared by the pooled dog and the scene dog.
		GameObject blood = Make("Blood", Vector3.zero, prefabs);
		blood.AddComponent<Destroy>();
		AudioClip bark = new AudioClip { name = "bark" };
		GameObject dog = Dog("dog", Vector3.zero, prefabs, blood, bark);

		GameObject zombie = Make("zombie", Vector3.zero, prefabs);
		// The maleZombie tag is one of the enemy tags each weapon is given in Gun.
		zombie.tag = "maleZombie";
		zombie.AddComponent<Animation>();
		// The 1×2×1 box centred 1 up spans heights 0 to 2 above the zombie's origin.
		Box(zombie, new Vector3(1, 2, 1), false).center = new Vector3(0, 1, 0);
		zombie.AddComponent<Zombie_P_Controller>().player = player.transform;

		// TreeLoad receives every scenery template; the first spawner at the end of this method
		// gets the same references.
		TreeLoad load = player.AddComponent<TreeLoad>();
		load.tree1 = Tree("tree1", prefabs);
		load.tree2 = Tree("tree2", prefabs);
		load.tree3 = Tree("tree3", prefabs);
		load.dog = dog;
		load.Zombie = zombie;
		load.GrassLoader = GrassLoader("GrassLoader", Vector3.zero, prefabs);
		load.Grass1 = Make("Grass1", Vector3.zero, prefabs);
		load.Grass2 = Make("Grass2", Vector3.zero, prefabs);
		load.Bush = Make("Bush", Vector3.zero, prefabs);
		load.fog = Make("fog", Vector3.zero, prefabs);

		// The dead-body template is tagged DeadPlayer; PlayerDeath.Die instantiates it at the
		// player's position and rotation.
		GameObject body = Make("DeadBody", Vector3.zero, prefabs);
		body.tag = "DeadPlayer";
		body.AddComponent<Rigidbody>();
		body.AddComponent<DeadBodyScript>();

		PlayerDeath death = player.AddComponent<PlayerDeath>();
		death.deadBody = body;
		death.screamSound = scream;
		death.DogEatingSound = eating;

		// GUI_Controller's Awake reads Timer: fill it in while inactive.
		GameObject timer = Make("Timer", new Vector3(0.5f, 0.5f, 0));
		timer.AddComponent<GUIText>().text = "Tap to start";
		GameObject ad = Inactive("Ad");
		ad.AddComponent<StartAppInterstitial>();
		// The controller object stays inactive while its styles, textures and references are
		// assigned.
		GameObject gui = Inactive("GUI_Controller");
		GUI_Controller c = gui.AddComponent<GUI_Controller>();
		c.empty = Style("empty");
		c.pausebtnstyle = Style("pause");
		c.homestyle = Style("home");
		c.resumestyle = Style("resume");
		c.retrystyle = Style("retry");
		c.buystyle = Style("buy");
		c.textstyle = Style("text");
		c.cashStyle = Style("cash");
		c.saveMEStyle = Style("saveme");
		c.gameOverBG = Tex("gameOverBG");
		c.gameOverWarning = Tex("gameOverWarning");
		c.gameOverTreeWarning = Tex("gameOverTreeWarning");
		c.pauseBG = Tex("pauseBG");
		c.counterbg = Tex("counterbg");
		c.helmat = Tex("helmat");
		c.jacket = Tex("jacket");
		c.shoes = Tex("shoes");
		c.saveMeTexture = Tex("saveMeTexture");
		c.Timer = timer.GetComponent<GUIText>();
		c.runningSound = running;
		c.pauseSound = pause;
		c.screamSound = scream;
		c.DogEatingSound = eating;
		c.Ad = ad;
		c.Player = player;
		// This is the CharacterController that Player added; PlayerDeath.Die disables it.
		c.PlayerCC = player.GetComponent<CharacterController>();
		// Activation comes after the last assignment, so nothing run on activation sees an empty
		// field.
		gui.SetActive(true);

		// Start canvas with the typed briefing, swapped for the play canvas on the first tap.
		GameObject start = Make("StartCanvas", Vector3.zero);
		start.AddComponent<AudioSource>();
		TypingText typing = start.AddComponent<TypingText>();
		typing.sound = new AudioClip { name = "typing" };
		typing.styles = Style("briefing");
		GameObject play = Make("PlayCanvas", Vector3.zero);
		// The end trigger is a 400×50×10 box at z 2000; Game_Controller also swaps the start
		// canvas for the play canvas.
		GameObject end = Make("Game_Controller", new Vector3(0, 0, 2000));
		Box(end, new Vector3(400, 50, 10), true);
		Game_Controller game = end.AddComponent<Game_Controller>();
		game.startObject = start;
		game.playObject = play;

		// One fader object each for SceneFadeInOut and ScreenFade_New; both start hidden and
		// clear.
		Fader<SceneFadeInOut>("SceneFadeInOut");
		Fader<ScreenFade_New>("ScreenFade_New");

		// The first scenery, spawned 18 ahead of a spawner beside the path (its trees off the path),
		// and a dog 40 ahead, facing the player.
		InstantiateObjects first = Make("InstantiateObjects", new Vector3(-10, 0, 10)).AddComponent<InstantiateObjects>();
		first.tree1 = load.tree1;
		first.tree2 = load.tree2;
		first.tree3 = load.tree3;
		first.dog = dog;
		first.GrassLoader = load.GrassLoader;
		first.Grass1 = load.Grass1;
		first.Grass2 = load.Grass2;
		first.Bush = load.Bush;
		first.fog = load.fog;
		// The scene dog has no parent, so it is live rather than a template; it shares the blood
		// and bark of the pooled dog.
		Dog("SceneDog", new Vector3(0, 0, 50), null, blood, bark);
	}

	// The menu: buttons, the intro camera with its path and actors, a terrain and the ad plugins.
	public static void Menu()
	{
		// Terrain.SampleHeight returns the terrain's own y, so this gives flat ground at height 0.
		Make("Terrain", Vector3.zero).AddComponent<Terrain>();

		GameObject menu = Make("MenuGui", Vector3.zero);
		MenuGui gui = menu.AddComponent<MenuGui>();
		// Positions are fractions of the screen. Each focus and unfocus pair shares one spot, so
		// the menu can show either texture there.
		gui.ProWeapons = GuiTexture("ProWeapons", 0.5f, 0.8f, "pro_weapons");
		gui.demoUnfocus = GuiTexture("DemoUnfocus", 0.35f, 0.4f, "demo_unfocus");
		gui.demoFocus = GuiTexture("DemoFocus", 0.35f, 0.4f, "demo_focus");
		gui.downloadUnfocus = GuiTexture("DownloadUnfocus", 0.65f, 0.4f, "download_unfocus");
		gui.downloadFocus = GuiTexture("DownloadFocus", 0.65f, 0.4f, "download_focus");

		// The menu camera starts at z -20, and point1 to point5 lay out its path up to z 120.
		GameObject cam = Make("Menu Camera", new Vector3(0, 5, -20));
		cam.AddComponent<Camera>();
		Menu_Animation anim = cam.AddComponent<Menu_Animation>();
		anim.point1 = Make("point1", new Vector3(0, 5, 0)).transform;
		anim.point2 = Make("point2", new Vector3(0, 5, 30)).transform;
		anim.point3 = Make("point3", new Vector3(20, 5, 60)).transform;
		anim.point4 = Make("point4", new Vector3(40, 5, 90)).transform;
		anim.point5 = Make("point5", new Vector3(40, 5, 120)).transform;
		anim.Tesxtstyles = Style("story");

		// Each loop is a square of side 16 around its centre; loop2 spans z 32 to 48.
		Transform[] loop2 = Loop("point2loop", new Vector3(0, 0, 40));
		Transform[] loop3 = Loop("point3loop", new Vector3(20, 0, 70));
		// At each loop, the dogs built with runner true get DogMenu_RunAttack and the others
		// DogMenu_One.
		anim.point2dog1 = MenuDog("point2dog1", new Vector3(-3, 0, 40), loop2, false);
		anim.point2dog2 = MenuDog("point2dog2", new Vector3(3, 0, 40), loop2, true);
		anim.point3dog1 = MenuDog("point3dog1", new Vector3(17, 0, 70), loop3, false);
		anim.point3dog2 = MenuDog("point3dog2", new Vector3(20, 0, 73), loop3, true);
		anim.point3dog3 = MenuDog("point3dog3", new Vector3(23, 0, 70), loop3, false);
		// Every menu zombie treats the camera as its player; walkers get Zombie_P_Controller1 and
		// the rest Dog_P_Attack.
		anim.point4zombie1 = MenuZombie("point4zombie1", new Vector3(34, 0, 100), cam.transform, true);
		anim.point4zombie2 = MenuZombie("point4zombie2", new Vector3(38, 0, 102), cam.transform, false);
		anim.point4zombie3 = MenuZombie("point4zombie3", new Vector3(42, 0, 102), cam.transform, true);
		anim.point4zombie4 = MenuZombie("point4zombie4", new Vector3(46, 0, 100), cam.transform, false);

		Make("StartAppBanner", Vector3.zero).AddComponent<StartAppBanner>();
		Make("StartAppBackPlugin", Vector3.zero).AddComponent<StartAppBackPlugin>();
	}

	// The weapons demo: the spawner (first, so the player exists for DemoGui), the HUD texts, a
	// ground and three hovering targets ahead, off the line of fire (move the player to aim).
	public static void Demo()
	{
		GameObject prefabs = Holder();
		// Here the player goes under the holder, so it is only a template for PlayerSpawner to
		// instantiate.
		GameObject player = Player(prefabs, new Vector3(0, 1, 0), prefabs);
		Make("PlayerSpawner", Vector3.zero).AddComponent<PlayerSpawner>().prefab = player;
		// The ground's top lies at height 0 (centre -0.5, thickness 1), covering x -50 to 50 and z
		// -50 to 150.
		Box(Make("Ground", new Vector3(0, -0.5f, 50)), new Vector3(100, 1, 200), false);
		// Index 3 is the missile launcher, so the targets' destroy effect is the same Blast object
		// the missile explodes with.
		GameObject blast = player.GetComponent<WeaponController>().weapons[3].GetComponent<Weapon>().BulletPrefab.GetComponent<Explosive>().Effect;
		Target("Target1", new Vector3(-6, 1.5f, 20), blast);
		Target("Target2", new Vector3(6, 1.5f, 25), blast);
		Target("Target3", new Vector3(-12, 1.5f, 30), blast);

		DemoGui gui = Make("DemoGui", Vector3.zero).AddComponent<DemoGui>();
		// These texts are anchored by screen fraction, two near the top left and one near the
		// bottom.
		gui.weapon = Text("WeaponText", new Vector3(0.05f, 0.95f, 0));
		gui.description = Text("DescriptionText", new Vector3(0.05f, 0.9f, 0));
		gui.animText = Text("AnimText", new Vector3(0.05f, 0.1f, 0));
	}

	// A target of the demo: two thrusters pointing up hold it about 1.5 above the ground, at the
	// height of the weapons' rays; drag settles it once it is below parachuteHeight.
	static void Target(string name, Vector3 pos, GameObject blast)
	{
		GameObject go = Make(name, pos);
		// The maleZombie tag puts the targets among the weapons' enemy tags.
		go.tag = "maleZombie";
		go.AddComponent<Rigidbody>().drag = 3;
		go.AddComponent<SphereCollider>().radius = 1;
		Bot bot = go.AddComponent<Bot>();
		// The two thrusters sit 0.5 either side of the target's centre, at its own height.
		bot.thrusters = new Transform[] { Make("Thruster", pos + new Vector3(-0.5f, 0, 0), go).transform, Make("Thruster", pos + new Vector3(0.5f, 0, 0), go).transform };
		bot.thrusterStrength = 250;
		bot.thrusterDistance = 3;
		bot.additionalMass = 1;
		go.AddComponent<Health>().destroyEffect = blast;
	}

	// Both shops: only the background, gift or plain.
	public static void Shop()
	{
		GameObject go = Make("shop_BG", Vector3.zero);
		GUITexture tex = go.AddComponent<GUITexture>();
		// The GUITexture sits at position 0, so this inset makes it cover the whole screen.
		tex.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		shop_BG bg = go.AddComponent<shop_BG>();
		bg.bg = tex;
		// Index 0 is the gift background and index 1 the plain one.
		bg.bgtexture = new Texture[] { Tex("shop_gift_bg"), Tex("shop_bg") };
	}

	// The player shared by Level and Demo: collider, camera as the weapons' Head, four weapons
	// (Pistol active, the rest off until WeaponController picks one).
	static GameObject Player(GameObject parent, Vector3 pos, GameObject prefabs)
	{
		GameObject player = Make("Player", pos, parent);
		player.tag = "Player";
		player.AddComponent<CharacterController>().radius = 1;
		// The camera sits 0.5 above the player, and every weapon aims from it as its Head.
		GameObject head = Make("Main Camera", pos + new Vector3(0, 0.5f, 0), player);
		head.tag = "MainCamera";
		head.AddComponent<Camera>();

		// Bullet holes and bullets are templates under the holder; every raycast gun shares the
		// one bullet.
		GameObject decal = Make("BulletHole", Vector3.zero, prefabs);
		decal.AddComponent<DieTimer>();
		GameObject bullet = Make("Bullet", Vector3.zero, prefabs);
		bullet.AddComponent<GenericBullet>().bulletHoleDecal = decal;

		GameObject piece = Make("BlastPiece", Vector3.zero, prefabs);
		piece.AddComponent<Rigidbody>();
		GameObject blast = Make("Blast", Vector3.zero, prefabs);
		Explode explode = blast.AddComponent<Explode>();
		explode.BlastPiece = piece;
		// A blast scatters 6 rigidbody pieces at scale 0.5 with force 10.
		explode.amount = 6;
		explode.scale = 0.5f;
		explode.force = 10;

		Texture2D locked = Tex("locked");
		GameObject missile = Make("Missile", Vector3.zero, prefabs);
		// Without gravity the missile keeps its height, and the Explosive on it detonates on
		// collision within radius 5.
		missile.AddComponent<Rigidbody>().useGravity = false;
		missile.AddComponent<SphereCollider>().radius = 0.2f;
		missile.AddComponent<MissileGuidance>().lockedTexture = locked;
		Explosive explosive = missile.AddComponent<Explosive>();
		explosive.detonation = Explosive.Detonation.CollisionBased;
		explosive.blastRadius = 5;
		explosive.Effect = blast;

		Texture2D crosshair = Tex("crosshair");
		AudioClip shot = new AudioClip { name = "shot" };
		// The order matters: Strings.weaponDesc follows it, and Demo reaches the launcher as index
		// 3.
		GameObject[] weapons = {
			Gun("Pistol", Weapon.WeaponType.Pistol, bullet, player, head, crosshair, locked, shot),
			Gun("Rifle", Weapon.WeaponType.Rifle, bullet, player, head, crosshair, locked, shot),
			Gun("Shotgun", Weapon.WeaponType.Shotgun, bullet, player, head, crosshair, locked, shot),
			Gun("MissileLauncher", Weapon.WeaponType.MissileLauncher, missile, player, head, crosshair, locked, shot),
		};
		Weapon launcher = weapons[3].GetComponent<Weapon>();
		// Gun sets every weapon to Raycast; only the launcher is switched to Projectile, with the
		// missile as its bullet.
		launcher.ammoType = Weapon.AmmoType.Projectile;
		launcher.lockTarget = true;
		// The loop starts at 1, so the Pistol is the only weapon left active.
		for(int i = 1; i < weapons.Length; i++)
			weapons[i].SetActive(false);
		player.AddComponent<WeaponController>().weapons = weapons;
		return player;
	}

	// A weapon at the player's right, its spawn point 2 ahead (outside the player's collider)
	// and a slider as the movable part.
	static GameObject Gun(string name, Weapon.WeaponType type, GameObject bullet, GameObject player, GameObject head, Texture2D crosshair, Texture2D locked, AudioClip shot)
	{
		// Each gun sits at (0.3, 0.5, 0.5) from the player; its spawn point is 1.5 further along
		// z.
		Vector3 pos = player.transform.position + new Vector3(0.3f, 0.5f, 0.5f);
		GameObject go = Make(name, pos, player);
		GameObject spawn = Make("BulletSpawnPoint", pos + new Vector3(0, 0, 1.5f), go);
		GameObject slider = Make("Slider", pos, go);
		Weapon w = go.AddComponent<Weapon>();
		w.weaponType = type;
		w.ammoType = Weapon.AmmoType.Raycast;
		w.BulletPrefab = bullet;
		w.BulletSpawnPoint = spawn;
		w.MovableModel = slider;
		w.Head = head;
		w.crosshairTexture = crosshair;
		w.lockedTexture = locked;
		w.ShootingSounds = new AudioClip[] { shot };
		// These tags match the Dog tag given in Dog and the maleZombie tag given to zombies and
		// targets.
		w.enemyTags = new string[] { "Dog", "maleZombie" };
		return go;
	}

	// An infected dog facing -z: collider below the height of its attack rays, model and bones.
	static GameObject Dog(string name, Vector3 pos, GameObject parent, GameObject blood, AudioClip bark)
	{
		GameObject dog = Make(name, pos, parent);
		dog.tag = "Dog";
		// A 180° turn about y makes the dog face -z.
		dog.transform.rotation = Quaternion.Euler(0, 180, 0);
		dog.AddComponent<Animation>();
		dog.AddComponent<AudioSource>();
		SphereCollider col = dog.AddComponent<SphereCollider>();
		// With radius 0.9 and centre 0.8, the collider spans heights -0.1 to 1.7 above the dog's
		// origin.
		col.radius = 0.9f;
		col.center = new Vector3(0, 0.8f, 0);
		// The dog gets a model child with a Renderer and an empty Bip01 child.
		Make("zombie_dog_low", pos, dog).AddComponent<Renderer>();
		Make("Bip01", pos, dog);
		Zombie_Dog z = dog.AddComponent<Zombie_Dog>();
		z.blood = blood;
		z.dogsound = bark;
		return dog;
	}

	// A tree trigger tall enough to reach the player when placed at y 5.47.
	static GameObject Tree(string name, GameObject prefabs)
	{
		// Worked example: the 12-high box is centred on its origin, so at y 5.47 it spans -0.53 to
		// 11.47 and covers a player at y 1.
		GameObject tree = Make(name, Vector3.zero, prefabs);
		tree.tag = "Tree";
		Box(tree, new Vector3(2, 12, 2), true);
		return tree;
	}

	static GameObject GrassLoader(string name, Vector3 pos, GameObject parent)
	{
		GameObject go = Make(name, pos, parent);
		// The grass loader is a wide, thin trigger, 60 across and 2 deep, carrying GrassLoading.
		Box(go, new Vector3(60, 10, 2), true);
		go.AddComponent<GrassLoading>();
		return go;
	}

	// A full-screen black fader; its Awake reads its GUITexture, so it is built inactive.
	static void Fader<T>(string name) where T : MonoBehaviour
	{
		GameObject go = Inactive(name);
		GUITexture tex = go.AddComponent<GUITexture>();
		tex.texture = Tex("black");
		// Alpha 0 starts the fader clear; SceneFadeInOut.Fade moves that alpha toward 1 or back to
		// 0.
		tex.color = new Color(0, 0, 0, 0);
		go.AddComponent<T>();
		go.SetActive(true);
	}

	/// <summary>
	/// The loop must hold at least four waypoints; both dog types take them in the same order.
	/// </summary>
	static GameObject MenuDog(string name, Vector3 pos, Transform[] loop, bool runner)
	{
		GameObject dog = Make(name, pos);
		dog.AddComponent<Animation>();
		if(runner)
		{
			DogMenu_RunAttack d = dog.AddComponent<DogMenu_RunAttack>();
			d.starttarget = loop[0]; d.target2 = loop[1]; d.target3 = loop[2]; d.target4 = loop[3];
		}
		else
		{
			DogMenu_One d = dog.AddComponent<DogMenu_One>();
			d.starttarget = loop[0]; d.target2 = loop[1]; d.target3 = loop[2]; d.target4 = loop[3];
		}
		return dog;
	}

	static GameObject MenuZombie(string name, Vector3 pos, Transform cam, bool walker)
	{
		GameObject zombie = Make(name, pos);
		zombie.AddComponent<Animation>();
		if(walker)
			zombie.AddComponent<Zombie_P_Controller1>().player = cam;
		else
			zombie.AddComponent<Dog_P_Attack>().player = cam;
		return zombie;
	}

	// Four waypoints in a square around centre.
	static Transform[] Loop(string name, Vector3 centre)
	{
		// The corners go around the square in turn, so visiting them in order circles it.
		return new Transform[] {
			Make(name + "1", centre + new Vector3(-8, 0, -8)).transform,
			Make(name + "2", centre + new Vector3(8, 0, -8)).transform,
			Make(name + "3", centre + new Vector3(8, 0, 8)).transform,
			Make(name + "4", centre + new Vector3(-8, 0, 8)).transform,
		};
	}

	static GUITexture GuiTexture(string name, float x, float y, string texture)
	{
		// The object's x and y are the texture's position as fractions of the screen.
		GUITexture tex = Make(name, new Vector3(x, y, 0)).AddComponent<GUITexture>();
		tex.texture = Tex(texture);
		return tex;
	}

	static GUIText Text(string name, Vector3 pos)
	{
		return Make(name, pos).AddComponent<GUIText>();
	}

	/// <summary>
	/// The collider is returned so callers can adjust it further, as Level does with the zombie's
	/// centre.
	/// </summary>
	static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	// The inactive holder that makes its children prefabs.
	static GameObject Holder()
	{
		// Children of this inactive holder are inactive in the hierarchy, so GUI.Begin,
		// Camera.main and Terrain.activeTerrain all skip them.
		return Inactive("Prefabs");
	}

	static GameObject Inactive(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	static GameObject Make(string name, Vector3 pos, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		// The parent is set before the position, and pos is applied as a world position whatever
		// the parent.
		if(parent != null)
			go.transform.parent = parent.transform;
		go.transform.position = pos;
		return go;
	}

	static Texture2D Tex(string name)
	{
		// Every texture is a blank 64×64; its name is what the screen listing shows for it.
		return new Texture2D(64, 64) { name = name };
	}

	static GUIStyle Style(string name)
	{
		// A style carries only its name, which GUI.Button reports as the button's name.
		return new GUIStyle { name = name };
	}
}
