/*
 * CreateWorld uses the typed text as the Uniblocks world name and loads scene Sahne1, or shows a
 * warning when the field is empty.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Uniblocks
{
	public class MenuSystem : MonoBehaviour
	{
		public Text worldname;

		public Text warningtext;

		void Start ()
		{
		}

		public void CreateWorld ()
		{
			if (worldname.text != string.Empty) {
				Engine.WorldName = worldname.text;
				Application.LoadLevel ("Sahne1");
			} else {
				warningtext.text = "World Name Not Be Null!";
			}
		}

		// Update is called once per frame
		void Update ()
		{
		}
	}
}
