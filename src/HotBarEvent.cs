/*
 * Each press on this UI element flips a flag, passes it to the animator's "Ac" bool, and sets the
 * first child's Text to ">" when on or "<" when off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class HotBarEvent : MonoBehaviour, IPointerDownHandler
{
	bool ac;

	public Animator _anim;

	void Start ()
	{
	}

	public void OnPointerDown (PointerEventData data)
	{
		ac = !ac;

		_anim.SetBool ("Ac", ac);

		if (ac) {
			transform.GetChild (0).GetComponent<Text> ().text = ">";
		} else {
			transform.GetChild (0).GetComponent<Text> ().text = "<";
		}
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
