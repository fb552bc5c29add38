/*
 * Makes a creature chase the object tagged Player with its CharacterController while farther than
 * 2 units away, turning it on the horizontal plane to face the player and setting the Kosu
 * animation. When closer than 2 units it damages the player for 5 through PlayerSystem.HasarAl, at
 * most once per second.
 */
using UnityEngine;

public class OyuncuTakipEt : MonoBehaviour
{

    public GameObject player;
    private CharacterController cont;
    private Animator _anim;
    /// <summary>
    /// Attack cooldown in seconds, counted down every frame and set back to 1 after each hit.
    /// </summary>
    public float saldirisure = 1f;
    public float takipsuresi = 20f;
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        _anim = GetComponent<Animator>();
        cont = GetComponent<CharacterController>();
    }
    public void RaycastSystem()
    {
        Vector3 fwd = transform.TransformDirection(Vector3.forward);
        RaycastHit hit;
        // An obstacle within 3 units ahead lifts the creature 1 unit, which lets it step up over
        // blocks. The player it chases is no obstacle.
        if (Physics.Raycast(transform.position, fwd, out hit, 3f))
        {
            if (hit.transform.GetComponent<Collider>() != null && hit.transform.tag != "Player")
            {
                transform.position = new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z);
            }


        }

    }
    void Update()
    {
        saldirisure -= Time.deltaTime;
        Vector3 pos = player.transform.position - transform.position;
        // The step is proportional to the gap: a player 20 units away gives 20 × 0.5 = 10 units
        // per second, so the creature slows as it closes in.
        Vector3 hiz = pos * Time.deltaTime * 0.5f;
        pos.y = transform.position.y;
        float distance = Vector3.Distance(player.transform.position, transform.position);
        takipsuresi -= Time.deltaTime;

        if (distance > 2f)
        {
            cont.Move(hiz);
            transform.LookAt(new Vector3(player.transform.position.x, transform.position.y, player.transform.position.z));
            _anim.SetBool("Kosu", true);
            RaycastSystem();
            GetComponentInChildren<SkinnedMeshRenderer>().enabled = true;
        }
        else
        {
            // At exactly 2 units the creature neither moves nor attacks.
            if(distance < 2f)
            {
                if(saldirisure < 0)
                {
                    saldirisure = 1f;
                    player.GetComponent<PlayerSystem>().HasarAl(5);
                }
            }
        }
        // Once the countdown passes zero, TakipSure is scheduled on every frame until one of those
        // calls runs 2 seconds later and resets it to 20.
        if (takipsuresi < 0)
        {
            Invoke("TakipSure", 2f);

        }

    }

    public void TakipSure()
    {
        takipsuresi = 20f;

    }
}
