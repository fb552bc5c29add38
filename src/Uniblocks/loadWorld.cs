using UnityEngine;
using System.IO;
using System;
using Uniblocks;
using UnityEngine.UI;
using System.Linq;

namespace Uniblocks
{
	public class loadWorld : MonoBehaviour {
		string yol;
		DateTime today;


		public GameObject prefab;
		public GameObject warning;
		public GameObject addnewSlot;
		public Button yes, no;
		GameObject tmp;

		void Start () {

				// The folder is made on the first run, before any world is saved.
				yol = Application.persistentDataPath+"/Worlds/";				
				today = DateTime.Now;
				Directory.CreateDirectory (yol);



			string[] bHepsi = Directory.GetDirectories(yol);
			int i=0;

				// With no saved worlds only the add-new slot is shown.
				if (bHepsi.Length<1) {					
					addnewSlot.SetActive (true);
				} else {
					addnewSlot.SetActive(false);
				}
			


			foreach (string d in bHepsi) {


				DirectoryInfo di = new DirectoryInfo (d);
				String worldname = di.Name;
				string dirPath=d;
				
				//dünya olusturulma zamanı
				DateTime creationDate=di.CreationTime;
				// worldAge and sizeKB are computed but not shown anywhere.
				TimeSpan timeSinceCreation = today.Subtract(creationDate);
				double worldAge=timeSinceCreation.TotalDays;
				Debug.Log(dirPath);
				GameObject createdContainerSlot = Instantiate (prefab, this.transform.position, Quaternion.identity);
				createdContainerSlot.name = worldname;
				createdContainerSlot.transform.parent = gameObject.transform;
				createdContainerSlot.GetComponent<RectTransform>().localScale= Vector3.one;


				long size = Directory.GetFiles(dirPath, "*", SearchOption.AllDirectories).Sum(t => (new FileInfo(t).Length));
				long sizeKB= size/1024;

				// A slot's Delete button asks to confirm, and Yes then deletes that slot's world.
				createdContainerSlot.transform.GetChild (0).GetComponent<Button> ().onClick.AddListener (delegate(){
				warning.SetActive (true);
				

					tmp=createdContainerSlot;
				});
				// Yes and No are the same buttons for every slot, so their listeners are added once.
				if (i == 0) {
				no.onClick.AddListener (delegate(){
					warning.SetActive (false);
					
				});
				// Yes deletes the world folder and the six position and rotation keys saved under
				// the world's name.
				yes.onClick.AddListener(delegate(){
					warning.SetActive (false);
					try{
						Directory.Delete(yol+tmp.name,true);
						Destroy (tmp);
						PlayerPrefs.DeleteKey(tmp.name+"posX");
						PlayerPrefs.DeleteKey(tmp.name+"posZ");
						PlayerPrefs.DeleteKey(tmp.name+"posY");
						PlayerPrefs.DeleteKey(tmp.name+"rotX");
						PlayerPrefs.DeleteKey(tmp.name+"rotZ");
						PlayerPrefs.DeleteKey(tmp.name+"rotY");
					}catch(Exception err){
						Debug.Log("hata"+err.ToString());
					}
				});
				}


					warning.SetActive (false);

					// Choosing a slot opens the game.
					createdContainerSlot.GetComponent<Button> ().onClick.AddListener (delegate(){
					Application.LoadLevel (1);
					});
					i++;
		}
		}


	}
}
