/*
 * Spawns footprint copies of the left or right foot object when leftstep or rightstep runs. Each
 * copy is rotated by the angle of the current input direction.
 */
using UnityEngine;
using CnControls;

public class footstep : MonoBehaviour {
    public GameObject leftfoot;
    public GameObject rightfoot;
    private float angle;
    private Vector2 dir;

    void Update() { 
        dir = new Vector2(CnInputManager.GetAxis("Horizontal"), CnInputManager.GetAxis("Vertical"));
        // Vector2.Angle returns 0 to 180, so the sign is flipped for downward input; e.g. input
        // (0, -1) gives -90.
        angle = Vector2.Angle(Vector2.right, dir);
        if (CnInputManager.GetAxis("Vertical") < 0)
        {
            angle = -angle;
    }

}
    float AngleBetweenVector2(Vector2 vec1, Vector2 vec2)
    {
        Vector2 difference = vec2 - vec1;
        float sign = (vec2.y < vec1.y) ? -1.0f : 1.0f;
        return Vector2.Angle(Vector2.right, difference) * sign;
    }

    void leftstep()
    {
  
            // SetActive(true) makes the copy visible even when the template object is kept
            // inactive.
            GameObject footclone = Instantiate(leftfoot);
            footclone.transform.position = leftfoot.transform.position;
     
            footclone.transform.Rotate(new Vector3(0, 0, angle));
        footclone.SetActive(true);

    }
    void rightstep()
    {

        GameObject footclone = Instantiate(rightfoot);
        footclone.transform.position = rightfoot.transform.position;

        footclone.transform.Rotate(new Vector3(0, 0, angle));
        footclone.SetActive(true);
    }
    void delay()
    {
    
}
}
