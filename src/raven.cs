/*
 * When an object carrying playercontrol enters its trigger, the raven plays its own audio and
 * fires the Fly animator trigger.
 */
using UnityEngine;

public class raven : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<playercontrol>())
        {
            GetComponent<AudioSource>().Play();
            Animator anim = GetComponent<Animator>();
            anim.SetTrigger("Fly");
        }
    }
}
