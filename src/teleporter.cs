/*
 * Moves the object carrying this script to TeleportTo when it enters a trigger tagged
 * "teleporter", or to otherteleporter when the trigger is tagged "other teleporter". The
 * CharacterController on the same object is turned off around the move and back on afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class teleporter : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject Player;
    public GameObject TeleportTo;
    public GameObject otherteleporter;
    public CharacterController controller;
    void Start()
    {
        controller = GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.CompareTag ("teleporter"))
        {
          StartCoroutine(ExampleCoroutine());
        }
        if(collision.gameObject.CompareTag ("other teleporter"))
        {
            StartCoroutine(ExampleCoroutine1());
        }
    }
    IEnumerator ExampleCoroutine()
    {
        // While enabled, a CharacterController overrides direct transform.position changes, which
        // would undo the jump.
        controller.enabled = false;

        // Waits one frame with the controller off before moving.
        yield return null;
        Debug.Log("working");
        transform.position = TeleportTo.transform.position;
        controller.enabled = true;

        yield return null;
    }
        IEnumerator ExampleCoroutine1()
    {
        controller.enabled = false;

        yield return null;
        
        transform.position = otherteleporter.transform.position;
        controller.enabled = true;

        yield return null;
    }
}
