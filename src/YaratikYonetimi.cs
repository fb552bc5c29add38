/*
 * Runs a creature's life on each physics step: while can is above zero it moves through Hareket,
 * and once it reaches zero or below it drops an item if enabled, is destroyed and gives the
 * player's PlayerSystem 100 experience. Start sets the stats from the tag: "Saldirgan" gets 150
 * can and 10 saldirihasar, and "Evcil" gets 100 can, no damage and an item drop. HasarAl lowers
 * can and reacts by tag. A Saldirgan sets saldir, which FixedUpdate turns into enabling
 * OyuncuTakipEt. An Evcil sets kac and kact, so it runs forward and KontrolEt lifts it past
 * obstacles.
 */
using UnityEngine;
using UnityEngine.UI;

public class YaratikYonetimi : MonoBehaviour {

	public enum YaratikTipi
	{
		saldirgan = 0,
		evcil = 1

	}

	public YaratikTipi ytipi;
	/// <summary>
	/// This is instantiated only when itemdüsür is true, and it must carry an ItemYonetimi
	/// component.
	/// </summary>
	public GameObject düsürülecekitem;
	public int can;
	private Animator _anim;
	public int saldirihasar;
	private bool itemdüsür;

	//Hareket Değikenleri
	CharacterController kontrol;
	GameObject player;

	public bool saldir;
	public float kac;
	public float sure = 5;
	public float saldirisure = 1;
	/// <summary>
	/// Hareket counts this down, and at zero or below it sets kac to 0. Only KacisSuresiSifirla
	/// sets it back to 6.
	/// </summary>
	public float kacissüresi = 6;

	private Vector3 takip;
	private OyuncuTakipEt takipet;
	public bool kact;

	public GameObject raypos;
	// Use this for initialization
	void Start () {
		kontrol = GetComponent<CharacterController> ();
		player = GameObject.FindGameObjectWithTag ("Player");
		takipet = GetComponent<OyuncuTakipEt> ();
		// Following stays off until saldir is set or the player enters the trigger.
		takipet.enabled = false;
		_anim = GetComponent<Animator>();
	

		// Other tags keep the values set in the inspector.
		switch (this.gameObject.tag) {
		case "Saldirgan":
			ytipi = YaratikTipi.saldirgan;
			can = 150;
			saldirihasar = 10;
			itemdüsür = false;
			break;
		case "Evcil":
			ytipi = YaratikTipi.evcil;
			can = 100;
			saldirihasar = 0;
			itemdüsür = true;
			break;
		}
	
	}

	public void ItemDusur()
	{
		if (itemdüsür) {
			GameObject d = Instantiate (düsürülecekitem, new Vector3 (transform.position.x, transform.position.y + .5f, transform.position.z), Quaternion.identity);
			d.GetComponent<ItemYonetimi> ().itemt = ItemYonetimi.itemtip.yiyecek;
		}
	}

	public void HasarAl(int amount)
	{
		// can has no lower bound, so a negative value takes the same death branch as zero.
		can -= amount;
		switch (this.gameObject.tag) {
		case "Saldirgan":
			saldir=true;
            break;
		case "Evcil":
			kac = .1f;
			kact=true;
			break;
		}
	}

	public void OnTriggerEnter (Collider other) {
		if (other.tag == "Player") {
			switch (this.gameObject.tag) {
			case "Saldirgan":
				saldir = true;
				takipet.enabled=true;
                    break;

			}
		}
	}

	public void Hareket(){
		// kac is the forward distance per physics step. At 0.1 and Unity's default 0.02 s step,
		// this is 5 units per second.
		Vector3 v = new Vector3 (0, 0, kac);
		kacissüresi -= Time.deltaTime;
		if (kacissüresi > 0) {
			if (kontrol.isGrounded) {
				v = transform.TransformDirection (v);//+z hareketlendiriyoruz
				v *= 1f;//hızlandırmak için
				transform.LookAt (transform.position + v);
			}
			// A fixed 15 units of downward movement is added on each step. Once the timer runs
			// out, Move is not called at all.
			v.y -= 15f;
			kontrol.Move (v);
		} else {
			kac = 0;
		}
		if (kac > 0f) {
			_anim.SetBool ("Kosu", true);
		}else{
			_anim.SetBool("Kosu",false);
			_anim.SetBool ("Zipla", false);
		}
	}
	public void KacisSuresiSifirla(){
		kacissüresi = 6;//bug engel
	}
	public void KontrolEt(){
		Vector3 ileri = transform.TransformDirection (Vector3.forward);
		RaycastHit t;
		// The creature casts a ray 0.5 units forward. It ignores colliders that share its name,
		// and each hit lerps it 20% of the way toward a point 5 units higher, a rise of 1 unit.
		if (Physics.Raycast (transform.position, ileri, out t, .5f) && t.collider != null && t.collider.name != name) {
			transform.position = Vector3.Lerp (transform.position, new Vector3 (transform.position.x, transform.position.y + 5, transform.position.z), .2f);
		}

		// Cow and Sheep also cast a 1-unit ray along raypos's forward and jump up 3 units when it
		// hits.
		if (name == "Cow(Clone)") {
			Vector3 il = raypos.transform.TransformDirection (Vector3.forward);
			RaycastHit f;
			if (Physics.Raycast (transform.position, il, out f, 1f) && f.collider != null && f.collider.name != name) {
				transform.position=new Vector3 (transform.position.x, transform.position.y + 3,transform.position.z);
			}
		} 
		if (name == "Sheep(Clone)") {
			Vector3 il = raypos.transform.TransformDirection (Vector3.forward);
			RaycastHit f;
			if (Physics.Raycast (transform.position, il, out f, 1f) && f.collider != null && f.collider.name != name) {
				transform.position=new Vector3 (transform.position.x, transform.position.y + 3,transform.position.z);
			}
		} 

	}



	void FixedUpdate () {
		// A creature below -35 is hidden and silenced, and it is shown again once it lands.
		if (transform.position.y < -35) {
			GetComponentInChildren<SkinnedMeshRenderer> ().enabled = false;
			GetComponent<AudioSource> ().enabled = false;

		}
		if (kontrol.isGrounded == true) {
			GetComponentInChildren<SkinnedMeshRenderer> ().enabled = true;
			GetComponent<AudioSource> ().enabled = true;
		}
	
		if (can > 0) {
			Hareket ();

		} else {
			// Drop, destroy and experience all run in this one step; Destroy only takes effect at
			// the end of the frame, so the award of 100 experience still runs, and the script is
			// disabled so that a later physics step of the same frame does not run them again.
			if (can<=0) {
				ItemDusur ();
				Destroy (gameObject);
				enabled = false;
				player.GetComponent<PlayerSystem> ().TecrübeKazan (100);
			}
		}
		if (saldir==true) {
			takipet.enabled = true;
		}

		if(transform.position.y<-35){
			// The creature is moved back to height 75 at the same x and z.
			transform.position=new Vector3(transform.position.x,75,transform.position.z);
				GetComponentInChildren<SkinnedMeshRenderer> ().enabled = false;
		}

	
		if (kact==true) {
			KontrolEt ();
		}
		if (kac != 0) {
			// While kac is nonzero this resets the rotation that Hareket's LookAt set.
			transform.localEulerAngles = Vector3.zero;
		}

	}//FIN UPDATE

	public void HasarVer(){
		// A fixed 10 damage is dealt, not saldirihasar.
		player.GetComponent<PlayerSystem> ().HasarAl (10);
	}

	public void Zipla(){
		Renderer rend =GetComponentInChildren<Renderer>();
		// The creature is tinted red, and HasarBitir turns it back to white 0.2 seconds later.
		rend.material.color = Color.red;
		Invoke ("HasarBitir", 0.2f);

	}
	public void HasarBitir(){
		Renderer rend =GetComponentInChildren<Renderer>();
		rend.material.color = Color.white;
	}

}//FIN CODE
