/*
 * A campfire that burns for lifetime seconds. Each frame it counts down, lowers its audio volume
 * in steps, and shrinks its trigger radius and its child light's spot angle linearly so that both
 * reach zero as lifetime does; after that it destroys itself. While the player is inside, it heals
 * the player at healingamount per second and makes every enemy drop its target through
 * enemymanager. Entering and leaving the trigger switch the player's lights.
 */
using UnityEngine;

public class campfire : MonoBehaviour {
    [Header("[Basics]")]
    public float lifetime;
    public float healingamount;
    public GameObject enemymanager;
    private GameObject lighting;
    private float radius;
    private float radiusshrink;
    private float angleshrink;

    void Start()
    {
        lighting = transform.GetChild(0).gameObject;
        // Needs lifetime > 0 at Start; e.g. a 60-degree angle and lifetime 120 shrink by 0.5
        // degrees per second.
        angleshrink = lighting.GetComponent<Light>().spotAngle / lifetime;
       
        radiusshrink = GetComponent<CircleCollider2D>().radius / lifetime;
    }


    void Update()
    {
        burning();
    }

    void burning()
    {
        lifetime -= Time.deltaTime;

        // The checks run in order, so the lowest matching threshold wins: at lifetime 40 the
        // volume ends at 0.2.
        if (lifetime < 130)
        {
            GetComponent<AudioSource>().volume = 0.7f;
        }
        if (lifetime < 90)
        {
            GetComponent<AudioSource>().volume = 0.5f;
        }
        if (lifetime < 50)
        {
            GetComponent<AudioSource>().volume = 0.2f;
        }


        GetComponent<Animator>().SetFloat("lifetime", lifetime);
        GetComponent<CircleCollider2D>().radius -= radiusshrink * Time.deltaTime;
        lighting.GetComponent<Light>().spotAngle -= angleshrink * Time.deltaTime;
        if (lifetime < 0)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag=="Player")
        {
            other.gameObject.GetComponent<playercontrol>().increaseHealth(healingamount*Time.deltaTime);
            this.enemymanager.GetComponent<enemymanager>().clearTargets();
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.gameObject.GetComponent<playercontrol>().lightsOff();
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.gameObject.GetComponent<playercontrol>().lightsOn();
        }
    }


}
