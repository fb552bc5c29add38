// Stand-in for the standard character motor: while enabled it pulls its object's
// CharacterController down with gravity and, when the controller is grounded and inputJump is set,
// starts one jump for that press.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	public bool inputJump;
	public float gravity = 20f, jumpSpeed = 6f;
	float fall;
	bool jumped;

	void Update ()
	{
		var controller = GetComponent<CharacterController> ();
		if (controller.isGrounded) {
			fall = 0;
			if (inputJump && !jumped) {
				fall = jumpSpeed;
				jumped = true;
			}
		}
		jumped &= inputJump;
		fall -= gravity * Time.deltaTime;
		controller.Move (new Vector3 (0, fall * Time.deltaTime, 0));
	}
}
