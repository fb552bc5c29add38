using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in engine is one static world, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world with a data folder of its own, and reads what the game logs.
/// </summary>
public abstract class Oyun : IDisposable
{
	protected readonly string data = Directory.CreateTempSubdirectory ().FullName;
	protected readonly StringWriter log = new StringWriter ();

	protected Oyun ()
	{
		Host.Reset (data);
		Sahneler.Kaydet ();
		Console.SetOut (log);
		Prime31.AdMob.fill = true;
		foreach (var axis in new [] { "Horizontal", "Vertical", "Mouse X", "Mouse Y" })
			CFInput.SetAxis (axis, 0);
	}

	public void Dispose () => Directory.Delete (data, true);

	protected static T Get<T> (string name) => Host.Find (name).GetComponent<T> ();

	protected static GameObject Player => Host.Find ("Player(Clone)");
	protected static PlayerSystem Life => Get<PlayerSystem> ("Player(Clone)");

	// Scene 1 with the player landed away from every creature and the hostile ones calmed, so that
	// only the test touches the player.
	protected static void Play ()
	{
		Host.Load (1);
		Host.Run (0.1f);
		foreach (var c in Host.Each<YaratikYonetimi> ()) {
			c.saldir = false;
			c.GetComponent<OyuncuTakipEt> ().enabled = false;
		}
		Player.transform.position += new Vector3 (250, 0, 0);
		Host.Run (2);
	}
}
