/*
 * Menu buttons show the loading panel, set the Uniblocks world name, then load scene index 1 one
 * second later by invoking LoadIt.
 */
using UnityEngine;
using Uniblocks;

public class MenuYonetimi : MonoBehaviour
{
	public GameObject loadingpanel;

	public void Awake ()
	{
	}

	public void StartNew ()
	{
		loadingpanel.SetActive (true);
		Engine.SetWorldName (Engine.WorldName + Random.Range (0, 50000).ToString ());
		Invoke ("LoadIt", 1f);
	}
	public void LoadIt ()
	{
		Application.LoadLevel (1);
	}

	public void LoadWorld ()
	{
		// With no saved WorldName, the code builds a new one as StartNew does, appending a random
		// number from 0 to 49999.
		if (PlayerPrefs.GetString ("WorldName") == string.Empty) {
			loadingpanel.SetActive (true);
			Engine.SetWorldName (Engine.WorldName + Random.Range (0, 50000).ToString ());
			Invoke ("LoadIt", 1f);
			print ("Eski dünya yok");
		} else {
			loadingpanel.SetActive (true);
			Engine.SetWorldName (PlayerPrefs.GetString ("WorldName"));
			Invoke ("LoadIt", 1f);
		}
	}
}
