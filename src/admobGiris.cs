using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Prime31;
public class admobGiris : MonoBehaviour {

	private bool sorgu;
	private float sure;

	// Use this for initialization
	void Start () {


		// Scene 0 shows a banner and an interstitial right away; scene 1 removes the banner and
		// starts the timer.
		if (Application.loadedLevel == 0) {
			AdMob.createBanner ("YOUR_ADMOB_BANNER_ID"
				, "YOUR_ADMOB_BANNER_ID",AdMobBanner.SmartBanner,AdMobLocation.BottomCenter);
			sorgu=true;
			StartCoroutine (ReklamGetir ());
		} 
		if (Application.loadedLevel == 1) {
			AdMob.destroyBanner ();
			sorgu=false;
			sure=0;
		}
	}//Start

	/// <summary>
	/// Polls once a second until the interstitial is ready, then shows it; after 30 seconds with no
	/// ad it gives up. Either way Update starts counting again.
	/// </summary>
	IEnumerator ReklamGetir(){
		bool wait = true;
		int deneme = 0;

		AdMob.requestInterstital("YOUR_ADMOB_INTERSTITIAL_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
		while (wait && deneme++ < 30) {
			wait = !AdMob.isInterstitalReady ();
			yield return new WaitForSeconds(1);
		}
		if (!wait) {
			AdMob.displayInterstital ();
			}

		sorgu = false;

	}
	
	// Update is called once per frame
	void Update () {
		// sorgu blocks a new request while one is pending, so ads are at least 180 seconds apart
		// plus load time.
		if (!sorgu) {	
			sure += Time.deltaTime;
			if (sure > 180) {
				sorgu=true;
				sure = 0;
				StartCoroutine (ReklamGetir ());
			}
		}

	}//Update

}//Class
