/*
 * A component whose destroy method removes its whole GameObject.
 */
using UnityEngine;

public class animationcontrol : MonoBehaviour {

    public void destroy()
    {
        Destroy(this.gameObject);
    }
}
