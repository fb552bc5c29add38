/*
 * Each frame the camera is placed 0.85 units above the object in pl and turned by the CFInput
 * mouse axes, and both sensitivities come from the usersensx slider. The opsett flag drives the
 * settings panel's CanvasGroup every frame, so OpenSettings and FlyMode open or close the panel by
 * flipping it. SaveValues stores the sensitivity and pl's position in PlayerPrefs and saves the
 * world through Engine, and Start restores the sensitivity.
 */
using System.Collections;

using UnityEngine;

using UnityEngine.UI;

using Uniblocks;

//This script lets you control the mouse to control your camera
[AddComponentMenu ("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
	public Slider usersensx;

    public enum RotationAxes
    {
        MouseXAndY = 0,
        MouseX = 1,
        MouseY = 2
    }
	public RotationAxes axes = RotationAxes.MouseXAndY;
    public float sensitivityX = 15f;
    public float sensitivityY = 15f;
    public float minimumX = -360f;
    public float maximumX = 360f;
    public float minimumY = -60f;
    public float maximumY = 60f;
    /// <summary>
    /// Pitch is built up across frames rather than read back from localEulerAngles, because Unity
    /// wraps those to 0–360: a pitch of -30 would read back as 330 and break the clamp.
    /// </summary>
    float rotationY;
	public Text xdeger;
	public Text ydeger;
	public GameObject settingspanel;
	public Text worldsaved;
	public GameObject pl;
	public bool flymode;
	public bool opsett;
	GameObject motor;




    void Update()
    {
		sensitivityX = usersensx.value;
		sensitivityY = sensitivityX;

		xdeger.text = ((int)usersensx.value).ToString ();

		transform.position = new Vector3 (pl.transform.position.x, pl.transform.position.y + .85f, pl.transform.position.z);

        if (axes == RotationAxes.MouseXAndY)
        {
			// Yaw is read back and has no bound. At 350 with Mouse X 1 and sensitivity 15 it
			// becomes 365, which Unity stores as 5.
			float yRotation = transform.localEulerAngles.y + CFInput.GetAxis("Mouse X") * sensitivityX;

			rotationY += CFInput.GetAxis("Mouse Y") * sensitivityY;
			// With rotationY at 55 and Mouse Y 1 at sensitivity 15, the sum is 70, which is
			// clamped to 60.
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);

			transform.localEulerAngles = new Vector3(-rotationY, yRotation, 0);
			
        }
        else if (axes == RotationAxes.MouseX)
        {
			transform.Rotate(0, CFInput.GetAxis("Mouse X") * sensitivityX,0);
        }
        else
        {
			rotationY += CFInput.GetAxis("Mouse Y") * sensitivityY;
 
            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
 
			transform.localEulerAngles  = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
        }

		//ARAYÜZ SKRİPTLERİ

		if (opsett) {
			// All three properties are set, so a hidden panel neither shows nor catches clicks.
			settingspanel.GetComponent<CanvasGroup> ().alpha = 1;
			settingspanel.GetComponent<CanvasGroup> ().interactable = true;
			settingspanel.GetComponent<CanvasGroup> ().blocksRaycasts = true;
		} else {
			settingspanel.GetComponent<CanvasGroup> ().alpha = 0;
			settingspanel.GetComponent<CanvasGroup> ().interactable = false;
			settingspanel.GetComponent<CanvasGroup> ().blocksRaycasts = false;
		}
    }

	public void SaveValues(){

		// Start reads this key back and treats 0 as unset.
		PlayerPrefs.SetFloat ("X", usersensx.value);

		PlayerPrefs.SetFloat ("PX", pl.transform.position.x);
		PlayerPrefs.SetFloat ("PY", pl.transform.position.y);
		PlayerPrefs.SetFloat ("PZ", pl.transform.position.z);

		Engine.SaveWorld ();
		Engine.SaveWorldInstant ();


		// ClearText also hides the panel, but only until the next Update applies opsett again.
		Invoke ("ClearText", 2);
	}

	public void Exit(){
		Application.Quit ();
	}

	public void OnApplicationQuit(){

		PlayerPrefs.SetFloat ("PX", transform.position.x);
		PlayerPrefs.SetFloat ("PY", transform.position.y);
		PlayerPrefs.SetFloat ("PZ", transform.position.z);

		// motor is set in Start, and its object must carry an Engine component.
		PlayerPrefs.SetString ("WorldName", motor.GetComponent<Engine> ().lWorldName);

		StartCoroutine("Cikma");

	
	}
	public void FlyMode(){
		flymode = !flymode;
		// Calling this while the panel is open closes it, because opsett is flipped.
		opsett = !opsett;
		Invoke ("ClearText",.1f);
	}

	// Saves before its first yield, so the save runs at once, while the application quits.
	public IEnumerator Cikma(){
		Engine.SaveWorld ();
		Engine.SaveWorldInstant ();


		yield return new WaitForSeconds (2);

	}

	public void ClearText(){
		worldsaved.text = string.Empty;
		settingspanel.GetComponent<CanvasGroup> ().alpha = 0;
		settingspanel.GetComponent<CanvasGroup> ().interactable = false;
		settingspanel.GetComponent<CanvasGroup> ().blocksRaycasts = false;
	}

	public void OpenSettings(){
		opsett = !opsett;
	}


	void Start() 
	{
		motor =GameObject.FindGameObjectWithTag ("Engine");

		settingspanel.GetComponent<CanvasGroup> ().alpha = 0;
		settingspanel.GetComponent<CanvasGroup> ().interactable = false;
		settingspanel.GetComponent<CanvasGroup> ().blocksRaycasts = false;
		// GetFloat gives 0 for a missing key, so the slider keeps its scene value until a nonzero
		// value is saved.
		if (PlayerPrefs.GetFloat ("X")!=0) {
			usersensx.value = PlayerPrefs.GetFloat ("X");
		}


			// Freezing the rotation keeps physics from turning the camera against the mouse.
			if(GetComponent<Rigidbody>())
				GetComponent<Rigidbody>().freezeRotation = true;


	}

}
