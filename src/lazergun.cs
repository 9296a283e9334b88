/*
 * Spawns the bullet object on the punch button while ammo lasts, and hands punching back to
 * movement when ammo runs down. gun() refills: it shows the gun, adds ten shots and disables
 * punching.
 */
using UnityEngine;

public class lazergun : MonoBehaviour
{
    // Start is called before the first frame update
    public int ammo;
    public GameObject bullet;
    public Transform shootplace;
    public movement movement;
    public MeshRenderer thing;
    void Start()
    {
        thing = GetComponent<MeshRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetButtonDown("punch"))
        {
            // A shot fires only while ammo is above 1. Starting from 10, it fires nine times and
            // stops at 1, where the checks below hide the gun.
            if(ammo - 1 > 0)
            {
                Instantiate(bullet);
                ammo -= 1;
            }
            if(ammo - 1 == 0)
            {
                movement.canpunch = true;
                thing.enabled = false;
            }
        }
        if(ammo - 1 == 0)
        {
            thing.enabled = false;
            movement.canpunch = true;
        }
    }
    public void gun()
    {
        thing.enabled = true;
        ammo += 10;
        movement.canpunch = false;

    }
}
