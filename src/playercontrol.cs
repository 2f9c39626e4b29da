/*
 * Moves the player from the CnControls joystick axes each physics step and drains health all the
 * while. The drain is faster while moving, and the health value drives the animator, the blood
 * overlay's alpha and a heartbeat sound. Running needs stick deflection above 0.9 and health above
 * 40; any other movement uses walking speed. When health falls below zero, movement stops and the
 * ending mask appears two seconds later. The manager object is switched on seven seconds after
 * start, and the public methods let other code restore health or toggle the light.
 */
using UnityEngine;
using UnityEngine.UI;
public class playercontrol : MonoBehaviour
{
    [Header("[Basics]")]
    public float walkingspeed;
    public float runingspeed;
    public float maxhealth;

    public GameObject light;
    public GameObject footsteps;

    public GameObject bloodhud;
    public GameObject joystick;

    /// <summary>
    /// Gates movement; cleared when health drops below zero, which stops walking but not the health
    /// drain.
    /// </summary>
    public bool enabled;
    public GameObject endingmask;

    [Header("[Testing]")]
    public float currenthealth;

    private Vector2 mousePosition;
    private Animator anim;
    private float x;
    private float y;
    public AudioSource heart;
    public GameObject manager;
	
	void Start () 
	{
        enabled = true;
        currenthealth = maxhealth;
        anim = GetComponent<Animator>();
        anim.SetFloat("health", currenthealth);
        // Calls set by name after seven seconds to activate the manager object.
        Invoke("set", 7);
	}
    void set()
    {
        manager.SetActive(true);
    }
	
    void FixedUpdate () 
    {
        // Base drain of 1 per second, paid even when standing still.
        decreaseHealth(1f* Time.deltaTime);
        Vector2 direction = new Vector2(CnControls.CnInputManager.GetAxis("Horizontal"), CnControls.CnInputManager.GetAxis("Vertical"));
        
        // Only an exactly zero stick counts as idle; any deflection walks.
        if (direction.magnitude != 0 && enabled)
        {
            anim.SetBool("iswalking", true);
            footsteps.SetActive(true);
            // Deflection above 0.9 asks to run, but running still needs health above 40.
            if(direction.magnitude > 0.9f)
            {
                
                if (currenthealth > 40)
                {
                    // Normalizing makes speed independent of deflection and direction: (0.7, 0.7)
                    // becomes about (0.707, 0.707), the same length as (1, 0).
                    direction = direction.normalized;
                    Vector2 temp = transform.position;
                    temp.x = temp.x + direction.x * runingspeed * Time.deltaTime;
                    temp.y = temp.y + direction.y * runingspeed * Time.deltaTime;
                    transform.position = temp;
                    anim.SetBool("isrunning", true);
                    anim.SetFloat("directionx", direction.x);
                    anim.SetFloat("directiony", direction.y);
                    footsteps.GetComponent<Animator>().SetBool("isrunning", true);
                    // Adds 2 per second to the base drain, so running costs 3 health per second in
                    // total.
                    decreaseHealth(2f * Time.deltaTime);
                    
                }
                else
                {
                    direction = direction.normalized;
                    Vector2 temp = transform.position;
                    temp.x = temp.x + direction.x * walkingspeed * Time.deltaTime;
                    temp.y = temp.y + direction.y * walkingspeed * Time.deltaTime;
                    transform.position = temp;
                    // Adds 1 per second, so walking costs 2 health per second in total.
                    decreaseHealth(1f * Time.deltaTime);
                    anim.SetBool("isrunning", false);
                    anim.SetFloat("directionx", direction.x);
                    anim.SetFloat("directiony", direction.y);
                    footsteps.GetComponent<Animator>().SetBool("isrunning", false);
                }
            }
            else
            {
                direction = direction.normalized;
                Vector2 temp = transform.position;
                temp.x = temp.x + direction.x * walkingspeed * Time.deltaTime;
                temp.y = temp.y + direction.y * walkingspeed * Time.deltaTime;
                transform.position = temp;
                decreaseHealth(1f * Time.deltaTime);
                anim.SetBool("isrunning", false);
                anim.SetFloat("directionx", direction.x);
                anim.SetFloat("directiony", direction.y);
                footsteps.GetComponent<Animator>().SetBool("isrunning", false);
            }
            
        }
        else
        {
            anim.SetBool("iswalking", false);
            footsteps.SetActive(false);
        }
    }
    public void lightsOn()
    {
        light.SetActive(true);
    }
    public void lightsOff()
    {
        light.SetActive(false);
    }
    public void decreaseHealth(float value)
    {
        currenthealth -= value;
        anim.SetFloat("health", currenthealth);

        // The overlay grows more opaque as health falls: 100 health gives alpha 0, and 25 gives
        // 0.75.
        SetTransparency(1f - currenthealth / 100);
        bloodhud.GetComponent<Animator>().SetFloat("HP", currenthealth);
        // The heartbeat starts once below 40 and is not restarted while it is still playing.
        if (currenthealth < 40f && !heart.isPlaying)
        {
            heart.Play();
        }
        // Health below zero disables movement and schedules die two seconds later.
        if(currenthealth < 0)
        {
            enabled = false;
            Invoke("die", 2);
        }
    }
    public void increaseHealth(float value)
    {
        currenthealth += value;
        anim.SetFloat("health", currenthealth);
        SetTransparency(1f - currenthealth / 100);
        // Climbing back above 40 silences the heartbeat.
        if(currenthealth > 40f)
        {
            heart.Stop();
        }
        // The clamp comes after the animator and overlay alpha were set, so only the HUD HP below
        // receives the clamped value.
        if (currenthealth > maxhealth)
        {
            currenthealth = maxhealth;
        }

        bloodhud.GetComponent<Animator>().SetFloat("HP", currenthealth);
        
    }
    void die()
    {
        this.endingmask.SetActive(true);
    }




    /// <summary>
    /// Copies the Image color, changes its alpha and assigns it back, because Color is a struct.
    /// </summary>
    public void SetTransparency(float transparency)
    {
        Color color = bloodhud.GetComponent<Image>().color;
        color.a = transparency;
        bloodhud.GetComponent<Image>().color = color;
    }
}
