/*
 * Checks the thresholds and edge branches behind the scenarios in Isler, using the same Oyun base.
 * Each test begins from a reset world, and most reach scene 1 through Play, which has already
 * spent about 2.1 s of game time when the test body starts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class Kurallar : Oyun
{
	[Fact]
	public void SavedWorldsWithNoWorldShowsOnlyTheAddNewSlot ()
	{
		// With no world folders, the saved worlds scene shows only AddNew.
		Host.Load (2);
		Host.Run (0.1f);
		Assert.True (Host.Find ("AddNew").activeSelf);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void FirstRunSpawnsAtTheSceneOffset ()
	{
		// With no saved position, the spawn writes 55, 0, 150 to PX, PY and PZ.
		Host.Load (1);
		Host.Run (1 / 60f);
		Assert.Equal ((55f, 0f, 150f), (PlayerPrefs.GetFloat ("PX"), PlayerPrefs.GetFloat ("PY"), PlayerPrefs.GetFloat ("PZ")));
	}

	[Fact]
	public void PlayerFallenBelowMinus80IsPutBackAt75 ()
	{
		Play ();
		// Below -80 the player is put at x + 5, 75, z + 5, so 600, -81, 600 becomes 605, 75, 605.
		Player.transform.position = new Vector3 (600, -81, 600);
		Host.Run (1 / 60f);
		Assert.Equal (new Vector3 (605, 75, 605), Player.transform.position);
	}

	[Fact]
	public void CameraPitchStopsAtSixty ()
	{
		Play ();
		// Looking up for half a second stops at pitch -60, which Unity reports as 300.
		CFInput.SetAxis ("Mouse Y", 1);
		Host.Run (0.5f);
		Assert.Equal (300, Host.Find ("Camera").transform.eulerAngles.x, 1);
	}

	[Fact]
	public void LevelTableSetsTheExperienceNeeded ()
	{
		var life = new GameObject ().AddComponent<PlayerSystem> ();
		// Needed experience is the level times 100: 1 gives 100, 3 gives 300, 30 gives 3000.
		foreach (var (level, needed) in new [] { (1, 100), (3, 300), (30, 3000) }) {
			life.seviye = level;
			life.SeviyeSistemi ();
			Assert.Equal (needed, life.gereklitecrübe);
		}
	}

	[Fact]
	public void LevelUpDropsExtraExperienceAndExperienceStopsAtLevel30 ()
	{
		Play ();
		// 150 experience at level 1 fills the 100 needed and drops the 50 over, leaving level 2, 0
		// experience, 200 needed and the LevelUp panel shown. At level 30, gains are not kept.
		Life.TecrübeKazan (150);
		Host.Run (1 / 60f);
		Assert.Equal ((2, 0, 200), (Life.seviye, Life.tecrübe, Life.gereklitecrübe));
		Assert.True (Host.Find ("LevelUp").activeSelf);
		Life.seviye = 30;
		Life.TecrübeKazan (100);
		Assert.Equal (0, Life.tecrübe);
	}

	[Fact]
	public void HungerFromHundredDrainsFifteenHealthEachInterval ()
	{
		Play ();
		// At hunger 100, health drops by 15 every 10 s: still 100 at 9.9 s, 85 at 10.1 s, with the
		// warning text shown.
		Life.aclik = 100;
		Host.Run (9.9f);
		Assert.Equal (100, Life.can);
		Host.Run (0.2f);
		Assert.Equal (85, Life.can);
		Assert.Equal ("You must feed yourself!", Get<Text> ("HungerWarning").text);
	}

	[Fact]
	public void EatingWithNoMeatLeftDoesNothing ()
	{
		Play ();
		// Two eats use the starting two pieces, taking hunger from 50 to 30 and health from 100 to
		// 110; the third eat changes nothing.
		Life.EtYe ();
		Life.EtYe ();
		Life.EtYe ();
		Assert.Equal ((0, 30, 110, "0"), (Life.etsayisi, Life.aclik, Life.can, Get<Text> ("MeatCount").text));
	}

	[Fact]
	public void DeathShowsTheSurviveTimeEmptiesTheMeatAndRespawnReloads ()
	{
		Play ();
		// Death about 2.1 s after load shows 2 seconds, hides the meat and saves EtSayisi as 0;
		// Respawn then brings health back to 100 and meat to 2.
		Host.Send ("Player(Clone)", "HasarAl", "100");
		Host.Run (1 / 60f);
		Assert.True (Host.Find ("DeathScreen").activeSelf);
		Assert.Equal ("Total Survive Time: 2 Seconds", Get<Text> ("SurviveTime").text);
		Assert.False (Host.Find ("Meat").activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("EtSayisi"));
		Host.Send ("Player(Clone)", "Respawn");
		Host.Run (2 / 60f);
		Assert.Equal (100, Life.can);
		Assert.Equal ("2", Get<Text> ("MeatCount").text);
	}

	[Fact]
	public void CreatureStatsComeFromItsTagAndOnlyPassiveOnesDropFood ()
	{
		Play ();
		// The tag sets the stats: a Saldirgan wolf has 150 can and 10 damage, an Evcil cow 100 and
		// 0. The wolf's death drops no food.
		var wolf = Get<YaratikYonetimi> ("Wolf(Clone)");
		var cow = Get<YaratikYonetimi> ("Cow(Clone)");
		Assert.Equal ((YaratikYonetimi.YaratikTipi.saldirgan, 150, 10), (wolf.ytipi, wolf.can, wolf.saldirihasar));
		Assert.Equal ((YaratikYonetimi.YaratikTipi.evcil, 100, 0), (cow.ytipi, cow.can, cow.saldirihasar));
		wolf.HasarAl (150);
		Host.Run (0.05f);
		Assert.True (wolf == null);
		Assert.Null (Host.Find ("Food(Clone)"));
	}

	[Fact]
	public void HostileCreatureTurnsOnThePlayerEnteringItsRangeAndPassiveOneDoesNot ()
	{
		Play ();
		var wolf = Get<YaratikYonetimi> ("Wolf(Clone)");
		var cow = Get<YaratikYonetimi> ("Cow(Clone)");
		// Both creatures are put 3 units away; only the hostile one switches to attack and turns
		// on its following.
		wolf.transform.position = cow.transform.position = Player.transform.position + new Vector3 (3, -0.5f, 0);
		Host.Run (0.05f);
		Assert.True (wolf.saldir && wolf.GetComponent<OyuncuTakipEt> ().enabled);
		Assert.False (cow.saldir || cow.GetComponent<OyuncuTakipEt> ().enabled);
	}

	[Fact]
	public void CreatureFallenBelowMinus35IsMovedUpTo75 ()
	{
		Play ();
		var sheep = Get<YaratikYonetimi> ("Sheep(Clone)");
		// With kacissüresi set to 0, a sheep below -35 is lifted to y 75 within 0.05 s.
		sheep.kacissüresi = 0;
		sheep.transform.position = new Vector3 (0, -36, 0);
		Host.Run (0.05f);
		Assert.Equal (75, sheep.transform.position.y);
	}

	[Fact]
	public void HostileCreatureHitsFiveAtMostOnceASecondWithinTwoUnits ()
	{
		Play ();
		GameObject wolf = Host.Find ("Wolf(Clone)");
		// One unit away with following on, 2.5 s yield two hits of 5, taking health from 100 to
		// 90.
		wolf.transform.position = Player.transform.position + new Vector3 (1, -0.5f, 0);
		wolf.GetComponent<OyuncuTakipEt> ().enabled = true;
		Host.Run (2.5f);
		Assert.Equal (90, Life.can);
	}
}
