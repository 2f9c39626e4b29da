using UnityEngine;

// y轴影响z轴
public class perspective : MonoBehaviour {

 
    private Vector3 pos;
 
    //Update is called once per frame
    void Update () 
    {
        pos = transform.position;

        // Depth follows height, so objects lower on screen get smaller z; y = 5 gives z = 0.05.
        pos.z = 0.01f * pos.y;

        transform.position = pos;
    }
}
