using System.Linq;
using UnityEngine;

/// <summary>
/// The game's scenes in build order, each a builder that makes the objects and sets the fields as
/// the inspector would. The car, preview and spawn prefabs are made once, where every scene reaches them.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Registered in build order: Intro 0, Menu 1, Race 2, Console 3, Unlock 4.
	/// </summary>
	public static void Register()
	{
		// Prices 0, 100 and 250; only Phantom requires the key.
		LoadCarInformation[] cars =
		{
			Car("Runner", 0, false),
			Car("Falcon", 100, false),
			Car("Phantom", 250, true)
		};
		// One race car per menu entry, in the same order, so a car index also picks its race car.
		SpawnCarInformation[] raceCars = cars.Select(c => new SpawnCarInformation { SpCarPreview = RaceCar().transform }).ToArray();
		Transform spawned = Host.Prefab(new GameObject("Cone")).transform;
		// Eleven actors, matching the fixed indexes 0 to 10 that RandomSpawner reads.
		Transform[] actors = Enumerable.Range(1, 11).Select(i => Host.Prefab(new GameObject("Actor " + i)).transform).ToArray();

		Host.Register("Intro", () =>
		{
			GameObject intro = new GameObject("Intro");
			IntroFadeSequence fade = intro.AddComponent<IntroFadeSequence>();
			fade.guiObject = new GameObject("Logo1").AddComponent<GUITexture>();
			fade.guiObject2 = new GameObject("Logo2").AddComponent<GUITexture>();
			intro.AddComponent<DestroyDoubleObj>();
		});
		Host.Register("Menu", () =>
		{
			GameObject menu = new GameObject("Menu");
			Sel_Menu select = menu.AddComponent<Sel_Menu>();
			select.LevelName = "Race";
			select.loadCarInfo = cars;
			menu.AddComponent<Loading>();
			// The level Avvio loads on its key combination.
			menu.AddComponent<Avvio>().Console = "Console";
			menu.AddComponent<Fader>();
			HeaderButtons header = menu.AddComponent<HeaderButtons>();
			header.btnTexture = new Texture("Site");
			header.btnTexture2 = new Texture("Fullscreen");
			// Sel_Menu's OnGUI finds BankerSpawn, Lock, noMoney and GoToDorvarix by name, so all
			// four must exist in this scene.
			new GameObject("BankerSpawn").AddComponent<SpawnCarScript>().spawnCarInfo = raceCars;
			foreach (string name in new[] { "Lock", "noMoney", "GoToDorvarix" }) new GameObject(name).AddComponent<GUITexture>().enabled = false;
			select.MeshText = Text("MeshText", "Requires the key").gameObject;
			select.MeshText2 = Text("MeshText2", "Unlock it in the shop").gameObject;
			// Sel_Menu switches the renderer of both texts on and off.
			select.MeshText.AddComponent<Renderer>();
			select.MeshText2.AddComponent<Renderer>();
			select.keyObj = new GameObject("Key");
			select.keyObj.AddComponent<KeyScript>();
			select.keyObj.AddComponent<UnlockKey>();
			TextMesh link = Text("Link", "More games");
			// Mouse events reach only objects with a collider, so MouseOverTextMesh needs this
			// one.
			link.gameObject.AddComponent<Collider>();
			link.gameObject.AddComponent<MouseOverTextMesh>();
		});
		Host.Register("Race", Race(actors, spawned));
		Host.Register("Console", () => WithEscape(new GameObject("Console").AddComponent<Console>().gameObject));
		Host.Register("Unlock", () => WithEscape(new GameObject("Unlock").AddComponent<Console2>().gameObject));
	}

	static System.Action Race(Transform[] actors, Transform spawned) => () =>
	{
		Point("Point01", 3, 0);
		// SpringFollowCameraGeneric finds "Camera target 01" to "05" by name, and Pickups finds
		// Main Camera, so these names must stay as they are.
		new GameObject("Main Camera").AddComponent<SpringFollowCameraGeneric>();
		for (int i = 1; i <= 5; i++) Point("Camera target 0" + i, i, 2);
		new GameObject("Camera2");
		new GameObject("Cameras").AddComponent<SwitchCamera>();
		// ArrowFollower's Start finds this object by name.
		Point("TargetDirectionalArrow", 0, 20).rotation = Quaternion.Euler(0, 90, 0);
		ArrowFollower arrow = new GameObject("Arrow").AddComponent<ArrowFollower>();
		arrow.heightDamping = arrow.rotationDamping = 3;
		new GameObject("GuiText Wrong way").AddComponent<GUITexture>().enabled = false;
		Trigger("Reverse", "Reverse");
		GUIText time = Label("Time"), best = Label("Best"), countdown = Label("Countdown");
		// Made before the checkpoints so the NextTarget links can point ahead: CP1 to CP2 to
		// Finish.
		GameObject finish = Trigger("Finish", "Untagged");
		GameObject cp2 = Trigger("CP2", "Untagged");
		GameObject cp1 = Trigger("CP1", "CheckOfPoint");
		cp1.transform.position = new Vector3(50, 0, 0);
		cp1.AddComponent<NextCheckGO>().NextTarget = cp2.transform;
		cp2.AddComponent<NextCheckGO>().NextTarget = finish.transform;
		Trigger("Marker", "Untagged").AddComponent<CheckTag>();
		// The finish counts only once CP2 is tagged Checked; a finished race or a menu leads back
		// to Intro.
		Timer timer = finish.AddComponent<Timer>();
		(timer.countMax, timer.Checkpoint, timer.levelToLoad) = (3, cp2.transform, "Intro");
		(timer.guiTime, timer.highScore, timer.guiCountDown) = (time, best, countdown);
		GameObject stats = new GameObject("Stats");
		stats.AddComponent<Contatore>();
		stats.AddComponent<ScalaObjResolution>().Oggetto = new GameObject("Backdrop").transform;
		Pickup("Money").Money = true;
		Pickup("Tire").Tire = true;
		// Spawns a Cone every 2 seconds while a car is inside; each copy lives 3 seconds.
		SpawnOnTime zone = Trigger("SpawnZone", "Untagged").AddComponent<SpawnOnTime>();
		(zone.Prefab, zone.SpawnTime, zone.DestroyTime) = (spawned, 2, 3);
		// Each actor gets two spawn points, and RandomSpawner picks one of them at random.
		new GameObject("Traffic").AddComponent<RandomSpawner>().spawnInfo = actors.Select((actor, i) => new SpawnInfo
		{
			name = actor.name,
			actor = actor,
			spawns = new[] { Point(actor.name + "a", i, 30), Point(actor.name + "b", i, 40) }
		}).ToArray();
		GameObject tunnel = Trigger("Tunnel", "Untagged");
		GUIText tunnelText = tunnel.AddComponent<GUIText>();
		(tunnelText.text, tunnelText.enabled) = ("Tunnel", false);
		tunnel.AddComponent<GuiTextToggle>().theGuiObject = tunnelText;
	};

	static void WithEscape(GameObject console) => console.AddComponent<EscapeMenu>().levelToLoad = "Intro";

	static LoadCarInformation Car(string name, int price, bool requiresKey) => new LoadCarInformation
	{
		CarPreview = Host.Prefab(new GameObject(name + " preview") { tag = "Player" }).transform,
		Price = price,
		Name = name,
		ReqireKey = requiresKey
	};

	static GameObject RaceCar()
	{
		// Timer, Pickups, SpawnOnTime and Program find or accept the car by the Car tag.
		GameObject car = new GameObject("Car") { tag = "Car" };
		car.AddComponent<Rigidbody>();
		car.AddComponent<Collider>();
		car.AddComponent<Drivetrain>();
		CarDamage damage = car.AddComponent<CarDamage>();
		(damage.damageConstant, damage.carHealth) = (2, 100);
		Speedometer speedometer = car.AddComponent<Speedometer>();
		speedometer.CarObj = car;
		speedometer.mphDisplay = Text("Speed", "");
		speedometer.mphObjArrow = new GameObject("SpeedNeedle");
		speedometer.rpmObjArrow = new GameObject("RpmNeedle");
		// The speed text and both needles become children of the car, so they move with it.
		foreach (Component child in new Component[] { speedometer.mphDisplay, speedometer.mphObjArrow.transform, speedometer.rpmObjArrow.transform })
		{
			child.transform.parent = car.transform;
		}
		car.AddComponent<WrongWay>();
		return Host.Prefab(car);
	}

	static Transform Point(string name, float x, float z)
	{
		Transform point = new GameObject(name).transform;
		point.position = new Vector3(x, 0, z);
		return point;
	}

	static TextMesh Text(string name, string text)
	{
		TextMesh mesh = new GameObject(name).AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	static GUIText Label(string name) => new GameObject(name).AddComponent<GUIText>();

	static GameObject Trigger(string name, string tag)
	{
		GameObject trigger = new GameObject(name) { tag = tag };
		trigger.AddComponent<Collider>();
		return trigger;
	}

	static Pickups Pickup(string name)
	{
		// A trigger with audio and a renderer, because Pickups plays the sound and hides the
		// renderer on contact.
		GameObject pickup = Trigger(name, "Untagged");
		pickup.AddComponent<AudioSource>();
		pickup.AddComponent<Renderer>();
		Pickups script = pickup.AddComponent<Pickups>();
		// Replaces the constructor's default credit of 1.
		script.MoneyValue = 100;
		return script;
	}
}
