/*
 * Clears the target of every child enemy; each child must carry an enemycontrol.
 */
using UnityEngine;

public class enemymanager : MonoBehaviour {

    public void clearTargets()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            this.transform.GetChild(i).gameObject.GetComponent<enemycontrol>().clearTarget();
        }
    }

}
