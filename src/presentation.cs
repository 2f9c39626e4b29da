/*
 * Handles keyboard shortcuts: R reloads the current scene and Space toggles pause by switching the
 * time scale between 0 and 1. T shows the ending object and hides the joystick.
 */
using UnityEngine;

public class presentation : MonoBehaviour {
    public GameObject ending;
    public GameObject joy;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            Application.LoadLevel(Application.loadedLevel);
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Any nonzero scale counts as running and is set to 0.
            if(Time.timeScale == 0)
            {
                Time.timeScale = 1;
            }
            else
            {
                Time.timeScale = 0;
            }
        }
        if (Input.GetKeyDown(KeyCode.T))
        {
            ending.SetActive(true);
            joy.SetActive(false);
        }
    }
}
