/*
 * A pickup that shows its dialog while the player is inside its trigger. On the first entry, an
 * item whose index is not 9 advances objectmanager to the next item and swaps the sound detector
 * for the found sound. Index 9 instead shows the ending and hides blood and joy. Each frame it
 * schedules volumeup for one second later, which sets the detector's volume to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class item : MonoBehaviour {
    public int index;
    public GameObject dialog;
    public GameObject sounddetector;
    public GameObject objectmanager;
    private bool called;
    public GameObject sound_find;
    public GameObject blood;
    public GameObject ending;
    public GameObject joy;

	void Update () {
        Invoke("volumeup",1.0f);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            dialog.GetComponent<dialogmanager>().dialogOn(this.index);
            if (!called)
            {
                // called is set only on this path, so index 9 runs its branch again on every
                // entry.
                if (index != 9)
                {
                    this.objectmanager.GetComponent<objectmanager>().nextItem();
                    sounddetector.SetActive(false);
                    this.sound_find.SetActive(true);
                    called = true;
                }
                else
                {
                    this.ending.SetActive(true);
                       blood.SetActive(false);
                    joy.SetActive(false);

                }

            } 

        }
    }
    void OnTriggerExit2D(Collider2D other)
    { 
        if (other.gameObject.tag == "Player")
        {
            dialog.GetComponent<dialogmanager>().dialogOff(this.index);
        }
    }

    void volumeup()
    {
        sounddetector.GetComponent<AudioSource>().volume = 1;
    }

}
