/*
 * An enemy that walks straight toward the player once the player enters its trigger, but only
 * while isready is true; it feeds the move direction to its Animator. Otherwise it drifts back to
 * its start position. isready starts false and becomes true only through ready(), which
 * clearTarget schedules two seconds after clearing the target. The notice sound plays at most once
 * per three seconds, gated by playable and reset. Touching the player ends the game: the enemy
 * snaps onto the player, screams, shows the ending mask, hides and disables the player, and stops
 * moving.
 */
using UnityEngine;

public class enemycontrol : MonoBehaviour {
    public Transform target;
    public float speed;
    private Vector3 pos;
    private bool back;
    private bool isready;
    private Animator anim;
    public GameObject notice;
    private bool playable;
    private bool enable;
    public AudioSource scream;
    public GameObject endingmask;

    void Start()
    {
        enable = true;
        playable = true;
        back = false;
        isready = false; 
        pos = transform.position;
        anim = GetComponent<Animator>();
        anim.SetFloat("directionx", 1f);
        anim.SetFloat("directiony", 0f);
    }

    // Update is called once per frame
    void Update()
    {
     
        if (enable)
        {
            if (target != null && isready)
            {
                Vector3 move;
                move = (target.transform.position - transform.position).normalized;
                transform.position += move * speed * Time.deltaTime;
                move = move.normalized;
                anim.SetFloat("directionx", move.x);
                anim.SetFloat("directiony", move.y);
                back = false;
            }
            else
            {
                // MoveTowards lands exactly on pos when within one step, so this exact comparison
                // stops the drift once the enemy arrives.
                if (transform.position != pos)
                {
                    transform.position = Vector3.MoveTowards(transform.position, pos, speed * Time.deltaTime);
                }
            }

        }

    }

    void ready()
    {
        isready = true;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (playable)
            {
                notice.GetComponent<AudioSource>().Play();
                playable = false;
                Invoke("reset", 3.0f);
            }
         
            target = other.gameObject.transform;
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            transform.position = other.gameObject.transform.position;
            scream.Play();
            this.endingmask.SetActive(true);
            other.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            other.gameObject.GetComponent<playercontrol>().enabled =false;
            anim.SetBool("end", true);
            enable = false;
        }
    }

    public void clearTarget()
    {
        target = null;
        isready = false;
        Invoke("ready", 2.0f);
    }

    void reset()
    {
        playable = true;
    }

    public void reloadscene()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
}
