/*
 * A pickup that arms lazergun on player contact, then hides itself and can't be used again for
 * three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class lazergunitem : MonoBehaviour
{
    public GameObject gun;
    public lazergun lazergun;
    // Start is called before the first frame update
    public MeshRenderer thing;
    public bool canget;
    void Start()
    {
        thing = GetComponent<MeshRenderer>();

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player" && canget == true)
        {
            lazergun.gun();
            thing.enabled = false;
            // The coroutine clears canget before its first yield, so a repeat entry can't grant
            // ammo again during the wait. canget must start true, or no pickup ever happens.
            StartCoroutine(ExampleCoroutine());
        }
    }
    IEnumerator ExampleCoroutine()
    {
        canget = false;
        yield return new WaitForSeconds(3);
        thing.enabled = true;
        canget = true;
    }
}
