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

				// GetDirectories below throws if this folder does not exist.
				yol = Application.persistentDataPath+"/Worlds/";				
				today = DateTime.Now;



			string[] bHepsi = System.IO.Directory.GetDirectories(yol);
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
				
				//proje olusturulma zamanı
				DateTime creationDate=di.CreationTime;
				// projAge and the size in KB are computed but not shown anywhere.
				TimeSpan timesinceProjCr = today.Subtract(creationDate);
				double projAge=timesinceProjCr.TotalDays;
				Debug.Log(dirPath);
				GameObject createdContainerSlot = Instantiate (prefab, this.transform.position, Quaternion.identity) as GameObject;
				createdContainerSlot.name = worldname;
				createdContainerSlot.transform.parent = gameObject.transform;
				createdContainerSlot.GetComponent<RectTransform>().localScale= new Vector3(1,1,1);


				long size = Directory.GetFiles(dirPath, "*", SearchOption.AllDirectories).Sum(t => (new FileInfo(t).Length));
				long result= size/1024;

				warning.SetActive (true);
				

					// tmp is a single field, so every delete listener removes whichever slot was
					// created last.
					tmp=createdContainerSlot.gameObject;
				no.onClick.AddListener (delegate(){
					warning.SetActive (false);
					
				});
				// Yes deletes the world folder and the six position and rotation keys saved under
				// the world's name.
				yes.onClick.AddListener(delegate(){
					Destroy (tmp.gameObject);
					warning.SetActive (false);
					try{
						System.IO.Directory.Delete(Application.persistentDataPath+"/Worlds/"+tmp.name,true);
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


					warning.SetActive (false);

					Application.LoadLevel (1);
					i++;
		}
		}


	}
}
