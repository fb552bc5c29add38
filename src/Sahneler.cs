/*
 * Builds the game's three scenes in code and registers their builder methods with SceneManager,
 * which the stub world calls when a level loads. Each builder makes objects through Obj, which
 * sets name, tag, parent and active state, then wires script fields to those objects. The player,
 * its creatures and food, and the world-list slot are made inside Host.Prefab, so they stay out of
 * the scene until cloned. Kaydet must run before the first load, or there is no scene to build.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Uniblocks;

/// <summary>
/// The game's scenes, built as their scene files would be: only the objects, names, tags and field
/// values that the scripts look up or use, with blank placeholders for the art. Kaydet adds them to
/// the build in order: 0 Menu, 1 Sahne1, 2 Dunyalar.
/// </summary>
public static class Sahneler
{
	public static void Kaydet ()
	{
		// A second call adds nothing; without this check the list would grow to six entries.
		if (SceneManager.sceneCountInBuildSettings > 0)
			return;
		SceneManager.AddScene ("Menu", Menu);
		SceneManager.AddScene ("Sahne1", Sahne1);
		SceneManager.AddScene ("Dunyalar", Dunyalar);
	}

	static GameObject Obj (string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		var go = new GameObject (name) { tag = tag };
		if (parent != null)
			go.transform.parent = parent.transform;
		// SetActive comes after the parent is set. During a scene build it wakes nothing, because
		// World.Wake returns while building, so Awake waits until every field below is wired.
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// Returns the component, so callers reach its object through .gameObject.
	/// </summary>
	static T Obj<T> (string name, GameObject parent = null, string tag = "Untagged") where T : Component => Obj (name, parent, tag).AddComponent<T> ();

	static Text Label (string name, GameObject parent, string text = "", bool active = true)
	{
		var label = Obj (name, parent, active: active).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	static void Menu ()
	{
		var menu = Obj ("Menu");
		var loading = Obj ("LoadingPanel", active: false);
		Obj<LoadingCursor> ("Spinner", loading);
		menu.AddComponent<MenuYonetimi> ().loadingpanel = loading;
		var worlds = menu.AddComponent<MenuSystem> ();
		worlds.worldname = Label ("WorldName", null);
		worlds.warningtext = Label ("Warning", null);
		menu.AddComponent<admobGiris> ();
		Obj<AudioSource> ("Music").gameObject.AddComponent<SesCal> ();
		Obj<SimpleRotatorCS> ("Block");
	}

	static void Sahne1 ()
	{
		var engine = Obj ("Engine", tag: "Engine");
		engine.AddComponent<Engine> ();
		engine.AddComponent<admobGiris> ();
		// Stands in for the voxel terrain: a flat ground whose top is at y = 0.
		var ground = Obj<Collider> ("Ground");
		// A box 1 high centred at y = -0.5 spans -1 to 0.
		ground.size = new Vector3 (1000, 1, 1000);
		ground.transform.position = new Vector3 (0, -0.5f, 0);

		var look = Obj<MouseLook> ("Camera", tag: "MainCamera");
		look.gameObject.AddComponent<Camera> ();
		look.settingspanel = Obj<CanvasGroup> ("Settings").gameObject;
		look.usersensx = Obj<Slider> ("Sensitivity", look.settingspanel);
		// The slider starts at the script's own sensitivityX value.
		look.usersensx.value = look.sensitivityX;
		look.xdeger = Label ("SensitivityValue", look.settingspanel);
		look.worldsaved = Label ("WorldSaved", look.settingspanel);
		// The joystick is made in the scene and passed into the prefab. Clone only remaps
		// references that point inside the original, so a player copy keeps pointing at this scene
		// object.
		var joystick = Obj ("Joystick", tag: "Joystick");

		var spawner = Obj<Spawnet> ("Spawner");
		spawner.look = look;
		// Everything Player makes, creatures and food included, is kept out of World.objects and
		// gets no Awake until cloned.
		spawner.player = Host.Prefab (() => Player (joystick));

		var selected = Obj<Image> ("Selected");
		var hotbar = Obj ("Hotbar");
		for (int i = 1; i <= 29; i++) {
			// Slots are named "1" to "28", then "0" for the 29th, and placed at x = 40, 80 … 1160.
			var slot = Obj<InventorySystem> (i == 29 ? "0" : i.ToString (), hotbar);
			slot.transform.position = new Vector3 (i * 40, 0, 0);
			slot._selected = selected;
		}
		// "HotBar" differs from the "Hotbar" parent only in case; Host.Find compares names
		// exactly.
		var toggle = Obj<HotBarEvent> ("HotBar");
		toggle._anim = toggle.gameObject.AddComponent<Animator> ();
		Label ("Arrow", toggle.gameObject, "<");
	}

	static GameObject Player (GameObject joystick)
	{
		var player = Obj ("Player", tag: "Player");
		var body = player.AddComponent<CharacterController> ();
		// Move treats the position as the middle, so on ground whose top is at 0, the player rests
		// at y = 1.
		body.size = new Vector3 (1, 2, 1);
		player.AddComponent<CharacterMotor> ();
		var move = player.AddComponent<MobilePlayerMovement> ();
		var life = player.AddComponent<PlayerSystem> ();
		player.AddComponent<YaratikHasar> ();

		var hud = Obj ("HUD", player);
		Obj<Button> ("Jump", hud, "Jump");
		Obj<Button> ("Yukari", hud, "Yukari");
		Obj<Button> ("Asagi", hud, "Asagi");
		life.loadingScreen = Obj ("Loading", hud, "Loading");
		move.cont = body;
		move.savesucces = Label ("SaveText", hud, active: false);
		life.mpm = player;
		life.joystick = joystick;
		life.canText = Label ("Health", hud);
		life.aclikText = Label ("Hunger", hud);
		life.expText = Label ("Experience", hud);
		life.seviyeText = Label ("Level", hud);
		life.aclikuyaritext = Label ("HungerWarning", hud);
		life.levelupText = Label ("LevelUp", hud, "Level Up!", false);
		life.hasarpanel = Obj ("DamagePanel", hud);
		life.infopanel = Obj ("InfoPanel", hud, active: false);
		life.ölümui = Obj ("DeathScreen", hud, active: false);
		life.sagsuretext = Label ("SurviveTime", life.ölümui);
		life.etSayisiButton = Obj<Button> ("Meat", hud).gameObject;
		// The count label is a child of the Meat button and starts at "0".
		Label ("MeatCount", life.etSayisiButton, "0");

		// One food prefab is shared by every creature as its drop.
		var food = Obj<ItemYonetimi> ("Food").gameObject;
		// Creatures differ only in name and in the tag string passed here.
		move.kuzu = Creature ("Sheep", "Evcil", food);
		move.inek = Creature ("Cow", "Evcil", food);
		move.domuz = Creature ("Pig", "Evcil", food);
		move.keci = Creature ("Goat", "Evcil", food);
		move.tavuk = Creature ("Chicken", "Evcil", food);
		move.kurt = Creature ("Wolf", "Saldirgan", food);
		move.zombi = Creature ("Zombie", "Saldirgan", food);
		move.örümcek = Creature ("Spider", "Saldirgan", food);
		move.iskelet = Creature ("Skeleton", "Saldirgan", food);
		return player;
	}

	static GameObject Creature (string name, string tag, GameObject food)
	{
		var creature = Obj (name, tag: tag);
		creature.AddComponent<CharacterController> ();
		// The range in which a hostile creature notices the player.
		var sight = creature.AddComponent<Collider> ();
		sight.isTrigger = true;
		sight.size = new Vector3 (6, 2, 6);
		var life = creature.AddComponent<YaratikYonetimi> ();
		life.düsürülecekitem = food;
		life.raypos = Obj ("raypos", creature);
		// The creature sits at the origin, so this places raypos one unit along +z, in local terms
		// straight ahead.
		life.raypos.transform.position = Vector3.forward;
		creature.AddComponent<OyuncuTakipEt> ();
		creature.AddComponent<Animator> ();
		creature.AddComponent<AudioSource> ();
		Obj<SkinnedMeshRenderer> ("Body", creature);
		return creature;
	}

	static void Dunyalar ()
	{
		var list = Obj<loadWorld> ("Worlds");
		list.prefab = Host.Prefab (() => {
			var slot = Obj<Button> ("Slot").gameObject;
			slot.AddComponent<RectTransform> ();
			Obj<Button> ("Delete", slot);
			return slot;
		});
		// Both panels start hidden.
		list.warning = Obj ("WarningPanel", active: false);
		list.addnewSlot = Obj ("AddNew", active: false);
		list.yes = Obj<Button> ("Yes");
		list.no = Obj<Button> ("No");
	}
}
