/*
 * Drives the game's three scenes end to end. Each test loads a scene with Host.Load, pokes objects
 * by name through Host.Send, Click or Press, advances simulated time with Host.Run, then checks
 * object state, PlayerPrefs, the data folder and the captured console log. Every test starts from
 * the reset world, fresh data folder and zeroed input axes that Oyun's constructor sets up. The
 * in-game tests go through Oyun.Play, which loads scene 1, calms the creatures and moves the
 * player 250 units away before running two seconds. Host, PlayerPrefs and Engine.WorldName are
 * shared static state, so the order of steps inside a test matters.
 */
using System.IO;
using System.Text.RegularExpressions;
using Prime31;
using Uniblocks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job, through the scenes as Sahneler builds them and the engine's frames run them.
/// </summary>
public class Isler : Oyun
{
	[Fact]
	public void NewWorldShowsLoadingAndLoadsTheGameASecondLater ()
	{
		// Scene 0 is the menu, and StartNew appends a number to the base name set next.
		Host.Load (0);
		Engine.WorldName = "Dunya";
		Host.Send ("Menu", "StartNew");
		// StartNew shows the loading panel at once and turns the world name into the base name
		// plus digits.
		Assert.True (Host.Find ("LoadingPanel").activeSelf);
		Assert.Matches ("^Dunya[0-9]+$", Engine.WorldName);
		// The game scene loads about one second after StartNew: at 0.9 s the level is still 0, and
		// after 0.2 s more (1.1 s in all) the player exists.
		Host.Run (0.9f);
		Assert.Equal (0, Application.loadedLevel);
		Host.Run (0.2f);
		Assert.NotNull (Player);
	}

	[Fact]
	public void ContinueLoadsTheSavedWorldOrElseANewOne ()
	{
		Host.Load (0);
		Engine.WorldName = "Dunya";
		// With no WorldName key saved, LoadWorld falls back to a fresh numbered world and writes
		// the checked line to the log.
		Host.Send ("Menu", "LoadWorld");
		Assert.Matches ("^Dunya[0-9]+$", Engine.WorldName);
		Assert.Contains ("Eski dünya yok", log.ToString ());
		// Once a name is stored, LoadWorld uses it unchanged, and 1.1 s later scene 1 is loaded.
		PlayerPrefs.SetString ("WorldName", "Kale");
		Host.Send ("Menu", "LoadWorld");
		Assert.Equal ("Kale", Engine.WorldName);
		Host.Run (1.1f);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void NamedWorldLoadsTheGameAndAnEmptyNameWarns ()
	{
		Host.Load (0);
		// The WorldName field starts empty, so CreateWorld shows the warning text and stays on
		// scene 0.
		Host.Send ("Menu", "CreateWorld");
		Host.Run (0.1f);
		Assert.Equal ("World Name Not Be Null!", Get<Text> ("Warning").text);
		Assert.Equal (0, Application.loadedLevel);
		// With a typed name, CreateWorld copies it into Engine.WorldName, and scene 1 loads within
		// 0.1 s.
		Get<Text> ("WorldName").text = "Ada";
		Host.Send ("Menu", "CreateWorld");
		Assert.Equal ("Ada", Engine.WorldName);
		Host.Run (0.1f);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void SavedWorldsListsSlotsAndYesDeletesTheChosenWorldWithItsKeys ()
	{
		// Per-world PlayerPrefs keys are the world name followed by one of these six suffixes.
		string[] keys = { "posX", "posY", "posZ", "rotX", "rotY", "rotZ" };
		Directory.CreateDirectory (data + "/Worlds/Ada");
		Directory.CreateDirectory (data + "/Worlds/Kale");
		// PX belongs to no world, so deleting a world must leave it at 7, as checked further down.
		PlayerPrefs.SetFloat ("PX", 7);
		Host.Load (2);
		Host.Run (0.1f);
		Assert.Equal (2, Application.loadedLevel);
		// With two world folders on disk the empty-list AddNew slot stays hidden; the child order
		// under Worlds decides which world counts as first.
		Assert.False (Host.Find ("AddNew").activeSelf);
		Transform list = Host.Find ("Worlds").transform;
		string first = list.GetChild (0).name, last = list.GetChild (1).name;
		foreach (var key in keys)
			PlayerPrefs.SetFloat (first + key, 1);
		// Delete only opens the confirmation panel, and No closes it while keeping the world.
		Host.Click (first + "/Delete");
		Assert.True (Host.Find ("WarningPanel").activeSelf);
		Host.Click ("No");
		Assert.False (Host.Find ("WarningPanel").activeSelf);
		// Yes removes the folder, the slot and all six prefixed keys, writes no line containing
		// hata to the log, and leaves the other world and PX alone.
		Host.Click (first + "/Delete");
		Host.Click ("Yes");
		Host.Run (0.1f);
		Assert.False (Directory.Exists (data + "/Worlds/" + first));
		Assert.Null (Host.Find (first));
		Assert.True (Directory.Exists (data + "/Worlds/" + last));
		Assert.DoesNotContain ("hata", log.ToString ());
		Assert.All (keys, key => Assert.Equal (-1, PlayerPrefs.GetFloat (first + key, -1)));
		Assert.Equal (7, PlayerPrefs.GetFloat ("PX"));
		// Clicking a remaining slot opens that world in scene 1.
		Host.Click (last);
		Host.Run (0.1f);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void AdsShowInTheMenuEveryThreeMinutesAndTheBannerGoesInTheGame ()
	{
		Host.Load (0);
		// After 1.1 s in the menu, a bottom smart banner is requested and the first interstitial
		// is shown.
		Host.Run (1.1f);
		Assert.Contains ("SmartBanner banner at BottomCenter", log.ToString ());
		Assert.Contains ("interstitial shown", log.ToString ());
		// Another 183 s, about 184 s in all, gives exactly one further interstitial, in line with
		// one every three minutes.
		Host.Run (183);
		Assert.Equal (2, Regex.Matches (log.ToString (), "interstitial shown").Count);
		// With fill off the menu is reloaded and run for 31 s; after fill is back on, 182 s more
		// bring the count to three.
		AdMob.fill = false;
		Host.Load (0);
		Host.Run (31);
		AdMob.fill = true;
		Host.Run (182);
		Assert.Equal (3, Regex.Matches (log.ToString (), "interstitial shown").Count);
		// Entering the game scene removes the banner.
		Host.Load (1);
		Host.Run (0.1f);
		Assert.Contains ("banner removed", log.ToString ());
	}

	[Fact]
	public void MusicStaysWhenTheGameLoads ()
	{
		Host.Load (0);
		Host.Run (0.1f);
		// Loading scene 1 keeps the Music object from the menu, while the menu's Block is gone.
		Host.Load (1);
		Assert.NotNull (Host.Find ("Music"));
		Assert.Null (Host.Find ("Block"));
	}

	[Fact]
	public void SpinnerTurnsWhileLoading ()
	{
		Host.Load (0);
		Host.Send ("Menu", "StartNew");
		// Half a second into loading, the spinner's local z angle reads 210 degrees, as Unity
		// reports angles within 0 to 360.
		Host.Run (0.5f);
		Assert.Equal (210, Host.Find ("Spinner").transform.localEulerAngles.z, 0);
	}

	[Fact]
	public void PlayerSpawnsTenUnitsAboveTheSavedPlace ()
	{
		// The saved player position is 10, 5, 20, and the spawn lifts y by 10.
		PlayerPrefs.SetFloat ("PX", 10);
		PlayerPrefs.SetFloat ("PY", 5);
		PlayerPrefs.SetFloat ("PZ", 20);
		Host.Load (1);
		Host.Run (1 / 60f);
		Vector3 p = Player.transform.position;
		// The spawn keeps x and z and starts y at 15; the single 1/60 s frame allows a drop of up
		// to 0.1.
		Assert.Equal ((10f, 20f), (p.x, p.z));
		Assert.InRange (p.y, 14.9f, 15f);
	}

	[Fact]
	public void PlayerWalksWhereTheCameraLooksAndJumps ()
	{
		Play ();
		// A yaw of 90 makes the camera's forward the world +x axis, so full forward input for one
		// second moves the player about 5 units along x and none along z.
		Host.Find ("Camera").transform.localEulerAngles = new Vector3 (0, 90, 0);
		Vector3 start = Player.transform.position;
		CFInput.SetAxis ("Vertical", 1);
		Host.Run (1);
		Assert.Equal (start.x + 5, Player.transform.position.x, 1);
		Assert.Equal (start.z, Player.transform.position.z, 1);
		// A jump lifts the player more than half a unit within 0.15 s.
		Host.Send ("Player(Clone)", "Jump");
		Host.Run (0.15f);
		Assert.True (Player.transform.position.y > start.y + 0.5f);
	}

	[Fact]
	public void FlyingClimbsToFiftyFiveAndComesDownToTheGround ()
	{
		Play ();
		// In fly mode Yukari climbs to about 55 within 3 s; YukariFalse stops the climb and Asagi
		// lowers the player to ground height near 0.
		Host.Send ("Camera", "FlyMode");
		Host.Send ("Player(Clone)", "Yukari");
		Host.Run (3);
		Assert.InRange (Player.transform.position.y, 55f, 55.4f);
		Host.Send ("Player(Clone)", "YukariFalse");
		Host.Send ("Player(Clone)", "Asagi");
		Host.Run (3);
		Assert.InRange (Player.transform.position.y, -0.4f, 1f);
	}

	[Fact]
	public void CameraFollowsThePlayerTurnsWithTheStickAndOpensSettings ()
	{
		Play ();
		Transform cam = Host.Find ("Camera").transform;
		// With sensitivity 30 and Mouse X at 1, three frames turn the camera 90 degrees, 30 per
		// frame, and the label shows the slider value.
		Get<Slider> ("Sensitivity").value = 30;
		CFInput.SetAxis ("Mouse X", 1);
		Host.Run (3 / 60f);
		Assert.Equal (90, cam.eulerAngles.y, 1);
		Assert.Equal ("30", Get<Text> ("SensitivityValue").text);
		// The camera sits 0.85 above the player, and OpenSettings fades the settings group in
		// within one frame.
		Assert.Equal (Player.transform.position.y + 0.85f, cam.position.y, 2);
		Host.Send ("Camera", "OpenSettings");
		Host.Run (1 / 60f);
		Assert.Equal (1, Get<CanvasGroup> ("Settings").alpha);
	}

	[Fact]
	public void SavingWritesTheWorldAndQuittingKeepsTheGame ()
	{
		Play ();
		// SaveIt writes the default world folder named World and shows the message, which is
		// hidden again within 3.1 s.
		Host.Send ("Player(Clone)", "SaveIt");
		Assert.Equal ("World Saved Succesfully!", Get<Text> ("SaveText").text);
		Assert.True (Directory.Exists (data + "/Worlds/World"));
		Host.Run (3.1f);
		Assert.False (Host.Find ("SaveText").activeSelf);
		// SaveValues stores the sensitivity under X and the player's x under PX.
		Get<Slider> ("Sensitivity").value = 25;
		Host.Send ("Camera", "SaveValues");
		Assert.Equal ((25f, Player.transform.position.x), (PlayerPrefs.GetFloat ("X"), PlayerPrefs.GetFloat ("PX")));
		// Deleting the folder first proves that Exit saves the world again. Exit also stores the
		// world name, the experience under Tecrübe and the camera's y (0.85 above the player)
		// under PY, then quits.
		Life.tecrübe = 40;
		Directory.Delete (data + "/Worlds", true);
		Host.Send ("Camera", "Exit");
		Assert.True (Host.quit);
		Assert.True (Directory.Exists (data + "/Worlds/World"));
		Assert.Equal ("World", PlayerPrefs.GetString ("WorldName"));
		Assert.Equal (40, PlayerPrefs.GetInt ("Tecrübe"));
		Assert.Equal (Player.transform.position.y + 0.85f, PlayerPrefs.GetFloat ("PY"), 2);
	}

	[Fact]
	public void CreaturesFillUpAndANewBatchComesEveryThreeHundredUnits ()
	{
		Play ();
		// Play leaves 40 Evcil and 32 Saldirgan creatures; moving the player 301 units along z
		// spawns a batch of 25 and 20 more within 0.05 s.
		Assert.Equal (40, GameObject.FindGameObjectsWithTag ("Evcil").Length);
		Assert.Equal (32, GameObject.FindGameObjectsWithTag ("Saldirgan").Length);
		Player.transform.position += new Vector3 (0, 0, 301);
		Host.Run (0.05f);
		Assert.Equal (65, GameObject.FindGameObjectsWithTag ("Evcil").Length);
		Assert.Equal (52, GameObject.FindGameObjectsWithTag ("Saldirgan").Length);
	}

	[Fact]
	public void HurtCreatureFleesAndADeadOneDropsFoodAndGivesExperience ()
	{
		Play ();
		GameObject cow = Host.Find ("Cow(Clone)");
		var life = cow.GetComponent<YaratikYonetimi> ();
		// A 30 point hit drops can from 100 to 70 and sets the flee values kac to 0.1 and kact to
		// true.
		cow.SendMessage ("HasarAl", 30);
		Assert.Equal ((70, 0.1f, true), (life.can, life.kac, life.kact));
		// The remaining 70 points kill the cow. It is destroyed within 0.05 s, drops a yiyecek
		// item 0.5 above where it stood, and gives enough experience to reach level 2.
		cow.SendMessage ("HasarAl", 70);
		Vector3 at = cow.transform.position;
		Host.Run (0.05f);
		Assert.True (cow == null);
		GameObject food = Host.Find ("Food(Clone)");
		Assert.Equal (ItemYonetimi.itemtip.yiyecek, food.GetComponent<ItemYonetimi> ().itemt);
		Assert.Equal (at.y + 0.5f, food.transform.position.y, 2);
		Assert.Equal (2, Life.seviye);
	}

	[Fact]
	public void HostileCreatureChasesThePlayer ()
	{
		Play ();
		GameObject wolf = Host.Find ("Wolf(Clone)");
		// Placed 8 units away, the wolf is provoked by a zero-damage hit and within a second
		// closes to between 2 and 6 units.
		wolf.transform.position = Player.transform.position + new Vector3 (8, -0.5f, 0);
		wolf.SendMessage ("HasarAl", 0);
		Host.Run (1);
		Assert.InRange (Vector3.Distance (wolf.transform.position, Player.transform.position), 2, 6);
	}

	[Fact]
	public void HudShowsHealthHungerAndLevelAndHungerRisesEveryFiftySeconds ()
	{
		Play ();
		// The HUD starts at health 100, hunger 50, level 1 and 0 of 100 experience.
		Assert.Equal ("Health : 100", Get<Text> ("Health").text);
		Assert.Equal ("Hungry: 50", Get<Text> ("Hunger").text);
		Assert.Equal ("Level: 1", Get<Text> ("Level").text);
		Assert.Equal ("Curr Exp: 0 / 100", Get<Text> ("Experience").text);
		Assert.True (Host.Find ("InfoPanel").activeSelf);
		Host.Send ("Player(Clone)", "InfoPanelKapat");
		Assert.False (Host.Find ("InfoPanel").activeSelf);
		// Play already spent 2.1 s, so 48 s more is about 50 s since load: one hunger step, taking
		// hunger from 50 to 70.
		Host.Run (48);
		Assert.Equal ("Hungry: 70", Get<Text> ("Hunger").text);
	}

	[Fact]
	public void EatingMeatFeedsHealsAndHoldsTheJoystickUntilLetGo ()
	{
		Play ();
		// Starting from two pieces of meat, one eat leaves 1 piece, lowers hunger from 50 to 40,
		// raises health from 100 to 105, and hides the joystick until EtYeBirak.
		Host.Send ("Player(Clone)", "EtYe");
		Assert.Equal ((1, 40, 105), (Life.etsayisi, Life.aclik, Life.can));
		Assert.Equal ("1", Get<Text> ("MeatCount").text);
		Assert.False (Host.Find ("Joystick").activeSelf);
		Host.Send ("Player(Clone)", "EtYeBirak");
		Assert.True (Host.Find ("Joystick").activeSelf);
		// EtEnvanteri adds the given count, so 1 + 3 = 4.
		Host.Send ("Player(Clone)", "EtEnvanteri", "3");
		Assert.Equal ("4", Get<Text> ("MeatCount").text);
	}

	[Fact]
	public void HotbarPicksToolsAndBlocks ()
	{
		Host.Load (1);
		// Slots 28, 0 and 27 pick the tool values kilic, cekic and kazma and leave the joystick
		// shown.
		Host.Press ("28");
		var hand = Player.GetComponent<YaratikHasar> ();
		Assert.Equal (YaratikHasar.Silah.kilic, hand.elde);
		Host.Press ("0");
		Assert.Equal (YaratikHasar.Silah.cekic, hand.elde);
		Host.Press ("27");
		Assert.Equal (YaratikHasar.Silah.kazma, hand.elde);
		Assert.True (Host.Find ("Joystick").activeSelf);
		// Slot 5 is a block slot: it sets HeldBlock to 5, moves the Selected marker onto the slot,
		// and hides the joystick until the slot is released.
		Host.Press ("5");
		Assert.Equal (5, ExampleInventory.HeldBlock);
		Assert.False (Host.Find ("Joystick").activeSelf);
		Assert.Equal (Host.Find ("5").transform.position, Host.Find ("Selected").transform.position);
		Host.Release ("5");
		Assert.True (Host.Find ("Joystick").activeSelf);
	}

	[Fact]
	public void HotbarToggleOpensAndCloses ()
	{
		Host.Load (1);
		// Each press flips the animator's Ac flag and switches the arrow between > and <.
		Host.Press ("HotBar");
		Assert.True (Get<Animator> ("HotBar").GetBool ("Ac"));
		Assert.Equal (">", Get<Text> ("Arrow").text);
		Host.Press ("HotBar");
		Assert.False (Get<Animator> ("HotBar").GetBool ("Ac"));
		Assert.Equal ("<", Get<Text> ("Arrow").text);
	}

	[Fact]
	public void BulletGoesAfterItsLifetimeOrOnContact ()
	{
		// A bullet lives about 5 s: alive at 4.9 s, gone by 5.1 s.
		var old = new GameObject ("Bullet").AddComponent<BulletCS> ();
		Host.Run (4.9f);
		Assert.True (old != null);
		Host.Run (0.2f);
		Assert.True (old == null);
		// A trigger bullet touching any collider is destroyed within 0.05 s.
		var hit = new GameObject ("Bullet").AddComponent<BulletCS> ();
		hit.gameObject.AddComponent<Collider> ().isTrigger = true;
		new GameObject ("Wall").AddComponent<Collider> ();
		Host.Run (0.05f);
		Assert.True (hit == null);
	}

	[Fact]
	public void MenuBlockTurnsNinetyDegreesASecond ()
	{
		// The menu block turns 90 degrees about y in one second.
		Host.Load (0);
		Host.Run (1);
		Assert.Equal (90, Host.Find ("Block").transform.localEulerAngles.y, 1);
	}
}
