// Stand-in for Control Freak's touch input: the joystick's axes ("Horizontal", "Vertical",
// "Mouse X", "Mouse Y"), which the host sets as a player's touch would. GunCS stands in for the
// package's demo gun, whose bullet blueprint BulletCS is; none of its members is called.
using System.Collections.Generic;
using UnityEngine;

public static class CFInput
{
	static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();

	public static float GetAxis (string axisName) => axes.TryGetValue (axisName, out var v) ? v : 0;

	public static void SetAxis (string axisName, float value) => axes [axisName] = value;
}

public class GunCS : MonoBehaviour
{
}
