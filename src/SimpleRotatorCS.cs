using UnityEngine;

/* File: SimpleRotator.cs
 *
 * Script that makes a GameObject rotate with the speed set in the inspector.
 */

[AddComponentMenu("ControlFreak-Demos-CS/SimpleRotatorCS")]
public class SimpleRotatorCS : MonoBehaviour
{
	public Vector3 rotSpeed = new Vector3( 0.0f, 90.0f, 0.0f );
	private Quaternion initialRot;
	private Vector3 curRot;

	void Start ()
	{
		initialRot = transform.localRotation;
	}

	void Update ()
	{
		// Angles accumulate without wrapping; at the default 90 degrees per second, one turn takes
		// four seconds.
		curRot += rotSpeed * Time.deltaTime;
		transform.localRotation = Quaternion.Euler( curRot ) * initialRot;
	}

}
