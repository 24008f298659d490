// The game's scenes, built in code the way their scene files would hold them: the objects the
// scripts look up by name, tag or inspector field, and no more. Missing art and sound get blank
// placeholders named after the field.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// Scenes take build indices in the order they are added: Init 0, Menu 1, Survival 2,
		// SurvivalRoom 3, Components 4. So Boot("0"), the host's default, builds Init, and
		// Boot("2") builds Survival.
		Engine.AddScene("Init", () => Add<Init>(Obj("Init")));
		Engine.AddScene("Menu", Menu);
		Engine.AddScene("Survival", Survival);
		Engine.AddScene("SurvivalRoom", SurvivalRoom);
		Engine.AddScene("Components", Components);
	}

	/// <summary>
	/// The tag is set only when one is given. The parent is set before the position, so the
	/// position is in world space even for a child.
	/// </summary>
	static GameObject Obj(string name, Vector3 position = default, GameObject parent = null, string tag = null)
	{
		var g = new GameObject(name);
		if (tag != null) g.tag = tag;
		g.transform.parent = parent?.transform;
		g.transform.position = position;
		return g;
	}

	/// <summary>Adds a component and gives its empty texture and sound fields placeholders named after the field.</summary>
	static T Add<T>(GameObject g) where T : Component
	{
		var c = g.AddComponent<T>();
		// Only public fields that are still null after AddComponent get a placeholder, so values
		// set by a field initializer are kept. Texture fields of any subtype are filled, but
		// AudioClip fields only on an exact type match. Fields of other types, such as GameObject
		// or GUISkin, stay null for the scene builder to set.
		foreach (var f in typeof(T).GetFields().Where(f => f.GetValue(c) == null))
			if (typeof(Texture).IsAssignableFrom(f.FieldType)) f.SetValue(c, new Texture2D(f.Name));
			else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip(f.Name, 1));
		return c;
	}

	static AudioSource Audio(GameObject g, string clip, float length = 1, bool loop = false)
	{
		// The clip set next replaces any placeholder clip that Add may have put on the source.
		var a = Add<AudioSource>(g);
		a.clip = new AudioClip(clip, length);
		a.loop = loop;
		return a;
	}

	static GameObject Sound(string name, GameObject parent = null, string tag = null, float length = 1, bool loop = false)
	{
		// The sound object takes its parent's world position, or the origin when it has no parent.
		// Its clip is named after the object.
		var g = Obj(name, parent?.transform.position ?? default, parent, tag);
		Audio(g, name, length, loop);
		return g;
	}

	/// <summary>Every public GameObject field whose name starts with "ac" gets a sound object of that name inside the owner.</summary>
	static void Sounds(Component c)
	{
		// Each matching field gets its own new child of the component's object, with a one-second
		// clip that does not loop. A GameObject field not starting with "ac" is left as it is.
		foreach (var f in c.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject) && f.Name.StartsWith("ac")))
			f.SetValue(c, Sound(f.Name, c.gameObject));
	}

	static T Part<T>(string name, GameObject parent, Vector3 local) where T : Collider
	{
		// The object is made at the origin and then moved by its local position. With a null
		// parent the local position is the world position, as used for RaycastDemo's targets.
		var g = Obj(name, default, parent);
		g.transform.localPosition = local;
		return Add<T>(g);
	}

	static BoxCollider Box(string name, GameObject parent, Vector3 local, Vector3 size)
	{
		var b = Part<BoxCollider>(name, parent, local);
		b.size = size;
		return b;
	}

	/// <summary>
	/// Each name becomes a custom style whose name and background texture share that name. A GUI
	/// draw with no image and empty text then shows the background's name on the host screen, e.g.
	/// "fireButton".
	/// </summary>
	static GUISkin Skin(params string[] backgrounds) => new GUISkin
	{
		customStyles = backgrounds.Select(b => new GUIStyle { name = b, normal = new GUIStyleState { background = new Texture2D(b) } }).ToArray()
	};

	static GameObject MainCamera(Vector3 position)
	{
		var g = Obj("Camera", position, null, "MainCamera");
		Add<Camera>(g);
		return g;
	}

	static void Menu()
	{
		// Only camera1 carries the MainCamera tag. camera2, with simpleRotate, starts inactive, so
		// neither its camera nor its script runs until Menu activates it.
		var camera1 = Obj("camera1", new Vector3(0, 0, -20), null, "MainCamera");
		Add<Camera>(camera1);
		var camera2 = Obj("camera2", new Vector3(0, 2, -20));
		Add<Camera>(camera2);
		Add<simpleRotate>(camera2);
		camera2.SetActive(false);

		// groundStagonesStop parents both BloodFall objects and the drip cube, so Menu gets the
		// whole group through one field.
		var drips = Obj("groundStagonesStop");
		var splash = Obj("Splash");
		var particles = Obj("SplashParticles", default, splash);
		Add<ParticleEmitter>(particles);
		Add<SplashBlood>(particles);
		// Engine.Prefab marks the tree as it stands and takes it out of the live objects. That is
		// why it comes after SplashParticles is parented: a child added later would stay live and
		// run in the scene.
		Engine.Prefab(splash);
		var blood = Drop("Blood");
		Add<BloodDrop_1>(blood).Splash = splash;
		var blood2 = Drop("Blood2");
		Add<BloodDrop>(blood2).Splash = splash;
		// Both BloodFall_1 objects are children of drips. One gets the BloodDrop_1 prefab and the
		// other the BloodDrop prefab, while both drops share the same Splash prefab.
		Add<BloodFall_1>(Obj("BloodFall", default, drips)).Drop = blood;
		Add<BloodFall_1>(Obj("BloodFall2", default, drips)).Drop = blood2;
		var cube = Obj("Cube", new Vector3(1.5f, -2f, -7.1f), drips);
		Add<BoxCollider>(cube).size = new Vector3(21.5f, 0.4f, 1f);
		Add<SoundDrop>(cube).stagona = Audio(cube, "stagona", 0.5f);

		var floor = Obj("backgroundFloor");
		// The floor starts inactive, so nothing on it runs or is drawn until it is activated.
		floor.SetActive(false);
		var music = Sound("music", null, null, 60, true);

		var menu = Obj("Menu");
		Audio(menu, "menuMusic", 60, true);
		var m = Add<Menu>(menu);
		m.guiSkin = new GUISkin();
		m.groundStagonesStop = drips;
		m.backgroundFloor = floor;
		m.music = music;
		m.camera1 = camera1;
		m.camera2 = camera2;
	}

	static GameObject Drop(string name)
	{
		var d = Obj(name);
		// Each drop is a 0.05-radius sphere with a Rigidbody, kept only as a prefab for cloning.
		Add<SphereCollider>(d).radius = 0.05f;
		Add<Rigidbody>(d);
		return Engine.Prefab(d);
	}

	static void Survival()
	{
		// This one skin, with eight named styles, is shared by Survival, InventoryGUI, both
		// zombies and the boss, so all of them find their styles by the same names.
		var skin = Skin("radarOk", "radarContact", "radarDanger", "radarBlip", "style4", "style5", "fireButton", "fireButtonCooling");
		var camera = MainCamera(new Vector3(0, 5, 0));
		Add<giro>(camera);
		var s = Add<Survival>(camera);
		var inventory = Add<InventoryGUI>(camera);
		inventory.skin = skin;

		var player = Obj("Player");
		var p = Add<Player>(player);
		// The player gets a separate one-style skin, and its heart sound is a looping child of the
		// player.
		p.guiSkin = Skin("hurt");
		p.heart = Sound("heart", player, null, 1, true);
		var player2 = Obj("Player2", new Vector3(0, 25, 0));

		s.guiSkin = skin;
		s.target = player.transform;
		s.target2 = player2.transform;
		// Each name must be a public field of Survival, or GetField gives null and SetValue
		// throws.
		foreach (var name in new[] { "musicBackground", "music", "radarAlert", "spawnSeirina", "startSeirina", "pauseSound", "theEndSound" })
		{
			// Names ending in "Seirina", and theEndSound, get 5-second clips that play once. The
			// rest loop over 60 seconds, e.g. spawnSeirina gives (5, no loop) and music gives (60,
			// loop). All are tagged "sound".
			bool once = name.EndsWith("Seirina") || name == "theEndSound";
			typeof(Survival).GetField(name).SetValue(s, Sound(name, null, "sound", once ? 5 : 60, !once));
		}

		// The explosion and dagger prefabs carry no components. bigBoom carries GrenadeBoom and is
		// made a prefab only after that component is added.
		var explosion = Engine.Prefab(Obj("explosion"));
		var dagger = Engine.Prefab(Obj("stiletoStuck"));
		var bigBoom = Obj("bigBoom");
		Add<GrenadeBoom>(bigBoom);
		Engine.Prefab(bigBoom);
		// Every projectile prefab is a 0.2-radius sphere with a Bullet that points at the same
		// explosion, dagger and bigBoom prefabs. Prefab runs last so the whole object is marked.
		GameObject Projectile(string name)
		{
			var g = Obj(name);
			Add<SphereCollider>(g).radius = 0.2f;
			var b = Add<Bullet>(g);
			b.explosPref = explosion;
			b.newStileto = dagger;
			b.bigBoom = bigBoom;
			return Engine.Prefab(g);
		}
		s.sfaira = Projectile("sfaira");
		s.sfairaHands = Projectile("sfairaHands");
		s.sfairaKnife = Projectile("sfairaKnife");
		s.stileto = Projectile("stileto");
		s.sfairaRevolver = Projectile("sfairaRevolver");
		s.sfairaShotgun = Projectile("sfairaShotgun");
		s.xeirombobida = Projectile("xeirombobida");
		GameObject Flash(string name)
		{
			var g = Obj(name);
			Add<FlashGunFire>(g);
			return Engine.Prefab(g);
		}
		s.autoFireFlash = Flash("autoFireFlash");
		s.shotgunFlash = Flash("shotgunFlash");
		s.gunFlash = Flash("gunFlash");
		s.revolverFlash = Flash("revolverFlash");
		s.emptyFlash = Flash("emptyFlash");

		var smoke = Engine.Prefab(Obj("smoke"));
		var firstSmoke = Engine.Prefab(Obj("firstSmoke"));
		// Both zombie prefabs differ only in name and share the smoke prefabs with the boss.
		s.monsterPref1 = Zombie("Zombie_z1", skin, smoke, firstSmoke);
		s.monsterPref2 = Zombie("Zombie_m1", skin, smoke, firstSmoke);
		var boss = Obj("Boss", default, null, "enemy");
		Add<AudioSource>(boss);
		// The boss's only animation clip, "Take 001", has length 0.
		Add<Animation>(boss).clips["Take 001"] = 0;
		var eb = Add<EnemyBoss>(boss);
		eb.guiSkin = skin;
		eb.smokePref = smoke;
		// Sounds runs after EnemyBoss is added, because it reads that component's "ac" fields. The
		// sound children, Spine and Head are all made before Prefab, so they belong to the boss
		// prefab.
		Sounds(eb);
		Box("Spine", boss, new Vector3(0, 0, 0), new Vector3(6, 8, 4));
		Part<SphereCollider>("Head", boss, new Vector3(0, 6, 0)).radius = 2;
		s.bossPref = Engine.Prefab(boss);

		var typewriter = Obj("Typewriter");
		// The typing sound is a 0.3-second child of the typewriter that does not loop.
		Add<Typewriter>(typewriter).typingSound = Sound("typingSound", typewriter, null, 0.3f);

		var helicopter = Obj("helicopter", new Vector3(0, 120, -2000));
		Add<Helicopter>(helicopter);
		Add<onlyRot>(helicopter).FlyZ = 2;
		s.helicopter = helicopter;

		// The hatch under the player's feet. A dagger that hits the handle Cylinder014 sends its Hit
		// to the root, trapDoor; the other parts are roots of their own.
		var trapDoor = Obj("trapDoor", new Vector3(0, 0.2f, 0));
		Add<BoxCollider>(trapDoor).size = new Vector3(8, 0.2f, 8);
		Add<HatchBonusOpen>(trapDoor);
		// Only the handle Cylinder014 is a child of trapDoor. Its collider sits 0.4 above and 2.5
		// back from the hatch's centre.
		Add<HatchBonusOpen>(Box("Cylinder014", trapDoor, new Vector3(0, 0.4f, -2.5f), new Vector3(1.5f, 0.6f, 1.5f)).gameObject);
		// The other three cylinders are separate roots at (5,5), (-5,5) and (5,-5), each with its
		// own collider and HatchBonusOpen.
		foreach (var (name, x, z) in new[] { ("Cylinder015", 5f, 5f), ("Cylinder016", -5f, 5f), ("Cylinder017", 5f, -5f) })
		{
			var part = Obj(name, new Vector3(x, 0.6f, z));
			Add<BoxCollider>(part).size = new Vector3(1.5f, 0.8f, 1.5f);
			Add<HatchBonusOpen>(part);
		}
	}

	static GameObject Zombie(string name, GUISkin skin, GameObject smoke, GameObject firstSmoke)
	{
		var z = Obj(name, default, null, "enemy");
		var clips = Add<Animation>(z).clips;
		// Zero-length clips are the walk and run loops. The others have fixed lengths, e.g.
		// z1standUp lasts 2.6 seconds.
		foreach (var (clip, length) in new[] { ("z1fallBack", 2.3f), ("z1standUp", 2.6f), ("down", 2f), ("down2", 1f), ("zombie_walk_only", 0f), ("zombie_run_only", 0f) })
			clips[clip] = length;
		var e = Add<Enemy>(z);
		e.guiSkin = skin;
		e.smokePref = smoke;
		e.firstsmokePref = firstSmoke;
		// Sounds runs after Enemy is added, so its "ac" fields exist and get their sound children.
		Sounds(e);
		// geoBody holds all the hit boxes, so each collider sits two levels below the zombie's
		// root, with its offset relative to geoBody.
		var body = Obj("geoBody", default, z);
		e.geoBody = body;
		Box("Spine", body, new Vector3(0, 3.5f, 0), new Vector3(1.4f, 2.2f, 1f));
		Part<SphereCollider>("Head", body, new Vector3(0, 5, 0)).radius = 0.6f;
		Box("LeftArm", body, new Vector3(-1, 3.5f, 0), new Vector3(0.5f, 2f, 0.5f));
		Box("RightArm", body, new Vector3(1, 3.5f, 0), new Vector3(0.5f, 2f, 0.5f));
		Box("LeftUpLeg", body, new Vector3(-0.4f, 1.8f, 0), new Vector3(0.5f, 1.2f, 0.5f));
		Box("RightUpLeg", body, new Vector3(0.4f, 1.8f, 0), new Vector3(0.5f, 1.2f, 0.5f));
		Box("LeftLeg", body, new Vector3(-0.4f, 0.6f, 0), new Vector3(0.5f, 1.2f, 0.5f));
		Box("RightLeg", body, new Vector3(0.4f, 0.6f, 0), new Vector3(0.5f, 1.2f, 0.5f));
		return Engine.Prefab(z);
	}

	static void SurvivalRoom()
	{
		var camera = MainCamera(default);
		Add<giro>(camera);
		// Torpilos and giro share the camera, and the zip sound is a half-second source on the
		// camera itself.
		var t = Add<Torpilos>(camera);
		t.zip = Audio(camera, "zip", 0.5f);
		var torpedo = Obj("torpilo");
		Add<SphereCollider>(torpedo).radius = 1;
		Add<onlyRot>(torpedo).FlyZ = 3;
		// The torpedo is a radius-1 sphere. TorpiloHit destroys it, together with what it hits,
		// only when the other object is tagged "notebook".
		Add<TorpiloHit>(torpedo);
		t.torpiloPref = Engine.Prefab(torpedo);
		var paths = new List<GameObject>();
		for (int i = 1; i <= 5; i++)
		{
			// All five notebook prefabs are tagged "notebook", the tag TorpiloHit checks, so a
			// torpedo hitting any of them removes both. Each notebook has its own two wing
			// children.
			var book = Obj("pathPref" + i, default, null, "notebook");
			Add<BoxCollider>(book).size = new Vector3(5, 3, 5);
			var fly = Add<onlyRot>(book);
			fly.RotY = 0.5f;
			fly.FlyZ = 0.1f;
			var wings = Add<butFly>(book);
			wings.f1 = Obj("f1", default, book).transform;
			wings.f2 = Obj("f2", default, book).transform;
			paths.Add(Engine.Prefab(book));
		}
		(t.pathPref1, t.pathPref2, t.pathPref3, t.pathPref4, t.pathPref5) = (paths[0], paths[1], paths[2], paths[3], paths[4]);
	}

	/// <summary>Stands for the receiver a scene would give the zombie's target: it logs the damage it gets.</summary>
	public class DamageLog : MonoBehaviour
	{
		/// <summary>
		/// Engine finds this private method by name, because its method lookup includes non-public
		/// members and allows one parameter.
		/// </summary>
		void ApplyDamage(int amount) => Debug.Log("ApplyDamage " + amount);
	}

	static void Components()
	{
		// The target is tagged "Player" and carries DamageLog, so any ApplyDamage message sent to
		// it shows up in the log.
		var target = Obj("Target", default, null, "Player");
		Add<SphereCollider>(target).radius = 1;
		Add<DamageLog>(target);
		Add<onlyRot>(target).FlyX = 0.03f;

		// The zombie starts 20 units along x from the target, which sits at the origin.
		var zombie = Obj("Zombie", new Vector3(20, 0, 0));
		Add<NavMeshAgent>(zombie);
		var clips = Add<Animation>(zombie).clips;
		foreach (var clip in new[] { "walk", "run", "attack", "idle" }) clips[clip] = 0;
		// The animation names set below are the four keys just registered as zero-length clips on
		// the zombie's Animation.
		var z = Add<Zombie>(zombie);
		(z.stopDistance, z.timeToAttack, z.minSpeedWalk, z.maxSpeedWalk, z.minSpeedRun, z.maxSpeedRun) = (3, 1, 1, 3, 3, 6);
		(z.walkAnimName, z.runAnimName, z.attackAnimName, z.idleAnimName) = ("walk", "run", "attack", "idle");
		// The hand collider sits 1.2 units in front of the zombie's centre and carries
		// ZombieDamage.
		var hand = Part<SphereCollider>("Hand", zombie, new Vector3(0, 0, 1.2f));
		hand.radius = 0.3f;
		Add<ZombieDamage>(hand.gameObject);

		var destructor = Obj("Destructor", new Vector3(0, 0, 50));
		// The destructor has a 3-second timeout and detachChildren set. It is given one child at
		// the same spot.
		var timed = Add<TimedObjectDestructor>(destructor);
		timed.timeOut = 3;
		timed.detachChildren = true;
		Obj("Child", new Vector3(0, 0, 50), destructor);

		// The raycast camera sits 100 units along x, clear of the other objects. Its two targets
		// are 20 units ahead of it and 20 units behind it along z.
		var eye = MainCamera(new Vector3(100, 1, 0));
		Add<giro>(eye);
		var demo = Add<RaycastDemo>(eye);
		demo.target1 = Part<SphereCollider>("Target1", null, new Vector3(100, 1, 20)).transform;
		demo.target2 = Part<SphereCollider>("Target2", null, new Vector3(100, 1, -20)).transform;
	}
}
