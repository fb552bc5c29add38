using UnityEngine;

public class SesCal : MonoBehaviour {
	 

	// Use this for initialization
	void Start () 
	{
		// Keeps this object, and any music on it, playing across scene loads.
		DontDestroyOnLoad (gameObject);


	}

	// Update is called once per frame
	void Update () {
	
	}
}
