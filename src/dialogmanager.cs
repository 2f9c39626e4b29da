/*
 * Shows or hides one child dialog object, chosen by its sibling index under this transform.
 */
using UnityEngine;

public class dialogmanager : MonoBehaviour {

    public dialogmanager()
    {

    }

    public void dialogOn(int index)
    {
        this.transform.GetChild(index).gameObject.SetActive(true);
    }

    public void dialogOff (int index)
    {
        transform.GetChild(index).gameObject.SetActive(false);
    }
}
