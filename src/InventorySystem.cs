/*
 * A hotbar slot that reads its own GameObject name as an integer on each press. Most names become
 * the held block, while 27, 28 and 0 instead set which Silah the player's YaratikHasar holds.
 * Every press moves the shared highlight image onto the slot, and pressing a block slot hides the
 * joystick until the pointer is released.
 */
using UnityEngine;
using Uniblocks;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class InventorySystem : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	int index;

	public Image _selected;

	public GameObject joy;

	public bool secildi;

	public YaratikHasar hasar;

	void Start ()
	{
		_selected.transform.position = transform.position;

		joy = GameObject.FindGameObjectWithTag ("Joystick");
		hasar = GameObject.FindGameObjectWithTag ("Player").GetComponent<YaratikHasar> ();

		if (joy == null) {
			return;
		}
	}

	public void OnPointerDown (PointerEventData data)
	{
		// The slot's name must parse as an integer, or int.Parse throws.
		if (_selected != null && int.Parse (gameObject.name) != 27 && int.Parse (gameObject.name) != 28 && int.Parse (gameObject.name) != 0) {
			joy.SetActive (false);
			secildi = true;
			// Lerp with t = 1 returns the end point, so the highlight jumps straight onto this
			// slot.
			_selected.transform.position = Vector3.Lerp (_selected.transform.position, transform.position, 1f);
			index = int.Parse (gameObject.name);
			ExampleInventory.HeldBlock = (ushort)index;
		}

		else if (int.Parse (gameObject.name) == 27) {
			hasar.elde = YaratikHasar.Silah.kazma;
			_selected.transform.position = Vector3.Lerp (_selected.transform.position, transform.position, 1f);
		}

		else if (int.Parse (gameObject.name) == 28) {
			hasar.elde = YaratikHasar.Silah.kilic;
			_selected.transform.position = Vector3.Lerp (_selected.transform.position, transform.position, 1f);
		}

		else if (int.Parse (gameObject.name) == 0) {
			hasar.elde = YaratikHasar.Silah.cekic;
			_selected.transform.position = Vector3.Lerp (_selected.transform.position, transform.position, 1f);
		}
	}

	public void OnPointerUp (PointerEventData data)
	{
		// Release shows the joystick again for every slot, including 27, 28 and 0, which never hid
		// it.
		joy.SetActive (true);
	}

	void Update ()
	{
	}
}
