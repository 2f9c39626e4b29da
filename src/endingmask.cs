/*
 * Reloads the current scene or destroys this object, via two public methods.
 */
using UnityEngine;

public class endingmask : MonoBehaviour {

    public void reload()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
 
    public void Des()
    {
        Destroy(this.gameObject);
    }
}
