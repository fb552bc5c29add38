/*
 * Moves a player with mobile controls in one of two modes, chosen each frame by the flymode flag
 * of the main camera's MouseLook. In walking mode it moves through the CharacterController with
 * its own slow gravity, and the jump comes from CharacterMotor. In flying mode the up and down
 * buttons raise or lower the player between the ground height and y 55. Start restores a position
 * saved in PlayerPrefs and spawns a batch of creatures around it. Another batch spawns whenever
 * the player moves more than 300 units from the last batch point. LateUpdate records the ground
 * height under the player in carpmay, which the flying descent reads in the next Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class MobilePlayerMovement : MonoBehaviour {

    float h;
    float v;
    public CharacterController cont;

    float yVel;
    Rigidbody rg;
    Vector3 vel;

    bool zipla;

    float sure;
    CharacterMotor ch;
    public Button jump;
    public GameObject panel;
    public GameObject cam;
    public GameObject flypanel;
    public Text savesucces;
    public Button yukari;
    public Button asagi;
    /// <summary>
    /// Position where the last creature batch was spawned; FixedUpdate measures travel from here.
    /// </summary>
    public Vector3 ilkpos;
    float yükseklik;
    /// <summary>
    /// Walking speed in units per second, scaled by stick input; flying uses a fixed 6 instead.
    /// </summary>
    float harekethiz = 5f;
    bool move;
    /// <summary>
    /// Y of the surface last hit by the downward ray in LateUpdate; flying descent stops once the
    /// player is at or below it.
    /// </summary>
    public float carpmay;
    public bool up;
    public bool down;
    public bool asagigit;
    public bool asagibasti;


    public Vector3 startpos;

    public GameObject kuzu;
    public GameObject kurt;
    public GameObject zombi;
    public GameObject inek;
    public GameObject örümcek;
    public GameObject domuz;
    public GameObject keci;
    public GameObject tavuk;
    public GameObject iskelet;

    float degmesüresi;
    /// <summary>
    /// The Loading, Jump, Yukari and Asagi tags must each be on a scene object, because the button
    /// lookups call GetComponent on the result straight away.
    /// </summary>
    public void Awake()
    {
        Uniblocks.Engine.WorldName = "World";
        cam = Camera.main.gameObject;
        panel = GameObject.FindGameObjectWithTag("Loading");
        ch = GetComponent<CharacterMotor>();
        jump = GameObject.FindGameObjectWithTag("Jump").GetComponent<Button>();
        yukari = GameObject.FindGameObjectWithTag("Yukari").GetComponent<Button>();
        asagi = GameObject.FindGameObjectWithTag("Asagi").GetComponent<Button>();

    }
    /// <summary>
    /// Press handler for the up button; up stays true until YukariFalse runs on release.
    /// </summary>
    public void Yukari()
    {
        up = true;

    }
    public void YukariFalse()
    {
        up = false;

    }
    public void AsagiFalse()
    {
        asagibasti = false;


    }
    public void Asagi()
    {
        asagibasti = true;


    }

    void Start() {
        QualitySettings.vSyncCount = 1;
        Application.targetFrameRate = 60;
        ch = GetComponent<CharacterMotor>();
        // All three saved coordinates being zero counts as no save yet, so the current position is
        // stored shifted by 55 on x and 150 on z.
        if(PlayerPrefs.GetFloat("PX") == 0 && PlayerPrefs.GetFloat("PY") == 0 && PlayerPrefs.GetFloat("PZ") == 0)
        {
            PlayerPrefs.SetFloat("PX", transform.position.x + 55f);
            PlayerPrefs.SetFloat("PY", transform.position.y);
            PlayerPrefs.SetFloat("PZ", transform.position.z+150f);
        }
        // Worked example: a first start at (0,20,0) stores (55,20,150) and places the player at
        // (55,30,150), because 10 is added to the saved height on every start.
        transform.position = new Vector3(PlayerPrefs.GetFloat("PX"), PlayerPrefs.GetFloat("PY")+10, PlayerPrefs.GetFloat("PZ"));
        YaratikDogma(5);
    }
    /// <summary>
    /// Each loop pass instantiates one of each of the nine prefabs, so YaratikDogma(5) creates 45
    /// objects. Each one is placed 10 units above the player at random integer x and z offsets and
    /// given a fixed yaw. Random.Range with ints excludes the maximum, so x runs from -100 to 49
    /// (59 or 29 for some prefabs) and z from -100 to 29.
    /// </summary>
    public void YaratikDogma(int dogmasayi)
    {
        for (int i = 0; i < dogmasayi; i++)
        {
            var kuzuclone = Instantiate(kuzu, new Vector3(transform.position.x + Random.Range(-100, 50), transform.position.y + 10, transform.position.z + Random.Range(-100, 30)), Quaternion.identity);
            var kurtclone = Instantiate(kurt, new Vector3(transform.position.x + Random.Range(-100, 50), transform.position.y + 10, transform.position.z + Random.Range(-100, 30)), Quaternion.identity);
            var zombiclone = Instantiate(zombi, new Vector3(transform.position.x + Random.Range(-100, 50), transform.position.y + 10, transform.position.z + Random.Range(-100, 30)), Quaternion.identity);
            var inekclone = Instantiate(inek, new Vector3(transform.position.x + Random.Range(-100, 50), transform.position.y + 10, transform.position.z + Random.Range(-100, 30)), Quaternion.identity);
            var örümcekclone = Instantiate(örümcek, new Vector3(transform.position.x + Random.Range(-100, 50), transform.position.y + 10, transform.position.z + Random.Range(-100, 30)), Quaternion.identity);
            var domuzclone = Instantiate(domuz, new Vector3(transform.position.x + Random.Range(-100, 60), transform.position.y + 10, transform.position.z + Random.Range(-100, 30)), Quaternion.identity);
            var keciclone = Instantiate(keci, new Vector3(transform.position.x + Random.Range(-100, 30), transform.position.y + 10, transform.position.z + Random.Range(-100, 30)), Quaternion.identity);
            var tavukclone = Instantiate(tavuk, new Vector3(transform.position.x + Random.Range(-100, 60), transform.position.y + 10, transform.position.z + Random.Range(-100, 30)), Quaternion.identity);
            var iskeletclone = Instantiate(iskelet, new Vector3(transform.position.x + Random.Range(-100, 60), transform.position.y + 10, transform.position.z + Random.Range(-100, 30)), Quaternion.identity);
            kuzuclone.transform.localEulerAngles = new Vector3(0, 90, 0);
            kurtclone.transform.localEulerAngles = new Vector3(0, 45, 0);
            zombiclone.transform.localEulerAngles = new Vector3(0, 180, 0);
            inekclone.transform.localEulerAngles = new Vector3(0, -90, 0);
            örümcekclone.transform.localEulerAngles = new Vector3(0, -90, 0);
            domuzclone.transform.localEulerAngles = new Vector3(0, -45, 0);
            keciclone.transform.localEulerAngles = new Vector3(0, 180, 0);
            tavukclone.transform.localEulerAngles = new Vector3(0, 90, 0);
            iskeletclone.transform.localEulerAngles = new Vector3(0, 90, 0);
        }
        // Every call, including the ones from PlayerSystem, restarts the 300-unit travel measure
        // from here.
        ilkpos = transform.position;
    }
    public void FixedUpdate()
    {
        // Travelling more than 300 units from the last batch point spawns another five of each
        // creature around the new position.
        float mesafe = Vector3.Distance(ilkpos, transform.position);
        if (mesafe > 300)
        {
            mesafe = 0;
            ilkpos = transform.position;
            YaratikDogma(5);
        }
    }

    /// <summary>
    /// inputJump stays set for one second before ziplatemizle clears it; while it is set, the
    /// walking branch holds yVel at 0.
    /// </summary>
    public void Jump() {
        ch.inputJump = true;
        Invoke("ziplatemizle", 1f);
    }
    public void ziplatemizle() {

        ch.inputJump = false;
    
    }
    public void Ac()
    {
        cont.enabled = true;
    }
    /// <summary>
    /// Runs every walking frame, and each frame the downward ray hits something it schedules Ac,
    /// which enables the CharacterController again 2 seconds later.
    /// </summary>
    public void Basla()
    {
        Vector3 downward = transform.TransformDirection(Vector3.down);
        RaycastHit hit;
        if (Physics.Raycast(transform.position, downward, out hit))
        {
            if (hit.collider != null)
            {
                Invoke("Ac", 2.0f);
            }
            while (hit.collider == null)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y+50, transform.position.z);
            }
        }
    }
    /// <summary>
    /// The player's rotation only ever gets yaw, so its local down matches world down. carpmay
    /// keeps its previous value on frames where the ray hits nothing.
    /// </summary>
    public void LateUpdate()
    {
        Vector3 downward = transform.TransformDirection(Vector3.down);
        RaycastHit hit;
        if (Physics.Raycast(transform.position, downward, out hit))
        {
            if (hit.collider != null)
            {
                carpmay = hit.point.y;

            }
        }
    }
    /// <summary>
    /// Shows the message, runs both Uniblocks save calls, and hides the message after 3 seconds
    /// through CloseText.
    /// </summary>
    public void SaveIt()
    {
        savesucces.gameObject.SetActive(true);
        savesucces.text = "World Saved Succesfully!";
        Uniblocks.Engine.SaveWorld();
        Uniblocks.Engine.SaveWorldInstant();
        Invoke("CloseText", 3f);
    }
    public void CloseText()
    {
        savesucces.gameObject.SetActive(false);

    }

    void Update() {
        // The mode is checked every frame. Walking enables CharacterMotor and the jump button and
        // hides the up and down buttons; flying does the reverse.
        if (cam.GetComponent<MouseLook>().flymode == false)
        {
            jump.gameObject.SetActive(true);
            ch.enabled = true;
            yukari.gameObject.SetActive(false);
            asagi.gameObject.SetActive(false);

            // Store user input as a movement vector
            h = CFInput.GetAxis("Horizontal");
            v = CFInput.GetAxis("Vertical");

            // vel is a per-frame displacement. At 60 fps with the stick fully forward it is 1 ×
            // 0.0167 × 5 ≈ 0.083 units per frame, or 5 units per second.
            vel = new Vector3(h, 0, v) * Time.deltaTime* harekethiz;

            // Apply the direction of the CharacterController relative to Main Camera
            transform.rotation = Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, 0);
            // The loading panel stays up until the first frame the controller reports being
            // grounded.
            if(cont.isGrounded)
            {
                panel.SetActive(false);
            }
            // Apply gravity
            if (ch.inputJump == false)
            {
                // yVel is passed to Move directly as a per-frame displacement and is never
                // clamped. After t seconds of not jumping, each frame moves the player down 0.01·t
                // units.
                yVel -= 0.01f * Time.deltaTime;
            }
            else
            {
                // Jumping throws away the fall built up so far, and the upward motion is left to
                // CharacterMotor.
                yVel = 0;
            }

            // Finalize movement vector and move the player
            vel = transform.TransformDirection(vel);
            vel.y = yVel;
            cont.Move(vel);
            Basla();
            // A player who falls below y -80 is put back at y 75, shifted 5 units on x and z.
            if (transform.position.y < -80f)
            {
                transform.position = new Vector3(transform.position.x + 5, 75, transform.position.z + 5);
            }

        }
        else
        {

            
            jump.gameObject.SetActive(false);
            ch.enabled = false;
            yukari.gameObject.SetActive(true);
            asagi.gameObject.SetActive(true);
            h = CFInput.GetAxis("Horizontal");
            v = CFInput.GetAxis("Vertical");

            // Flying horizontal speed is a fixed 6 units per second, whatever harekethiz is set
            // to.
            vel = new Vector3(h, 0, v) * Time.deltaTime * 6;

            // Apply the direction of the CharacterController relative to Main Camera
            transform.rotation = Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, 0);
            
            // Finalize movement vector and move the player
            vel = transform.TransformDirection(vel);
            cont.Move(vel);

            if (asagibasti ==true)
            {
                if(transform.position.y > carpmay)
                {
                    // Slerp with t = 1 returns the target, so each frame steps the player straight
                    // down 0.4 units, which is 24 units per second at 60 fps.
                    transform.position = Vector3.Slerp(transform.position, new Vector3(transform.position.x, transform.position.y - 0.4f, transform.position.z), 1f);
                }
            }
            if (up == true)
            {
                // Climbing uses the same 0.4-unit step per frame and stops once the player is at
                // or above y 55.
                if (transform.position.y < 55)
                {
                    transform.position = Vector3.Slerp(transform.position, new Vector3(transform.position.x, transform.position.y + 0.4f, transform.position.z), 1f);
                }
            }
           
        }
        // asagigit copies down only while the down button is held; otherwise it keeps its last
        // value.
        if (asagibasti == true)
        {
            if (down == true)
            {
                asagigit = true;
            }
            else
            {
                asagigit = false;
            }
        }
    }
}
