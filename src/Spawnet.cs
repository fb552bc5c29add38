/*
 * Resets the world name on Awake, then spawns the player prefab at the position saved in
 * PlayerPrefs, where absent keys give 0, and gives it to look.
 */
using UnityEngine;
using Uniblocks;

public class Spawnet : MonoBehaviour
{
	public GameObject player;

	public MouseLook look;

	public void Awake ()
	{
		Engine.WorldName = "World";
	}

	void Start ()
	{
		GameObject pl = Instantiate (player);
		pl.transform.position = new Vector3 (PlayerPrefs.GetFloat ("PX"), PlayerPrefs.GetFloat ("PY"), PlayerPrefs.GetFloat ("PZ"));
		look.pl = pl;
	}

	void Update ()
	{
	}
}
