using UnityEngine;
using  UnityEngine.UI;

public class LoadingCursor : MonoBehaviour
{
	float h;

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		h -= Time.deltaTime;
		// Decreasing h turns the spinner clockwise at 300 degrees per second.
		transform.localEulerAngles = new Vector3 (0, 0, h * 300);
	}
}
