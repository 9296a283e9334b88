/*
 * A pickup that, while canget is true, hides its two renderers and calls player.srink(). It
 * restores both renderers and canget after three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class srinkchips : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject chips;
    public MeshRenderer thing;
    public movement player;
    public MeshRenderer text;
    public bool canget;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player" && canget == true)
        {
            thing.enabled = false;
            text.enabled = false;
            player.srink();
            StartCoroutine(ExampleCoroutine());
        }
    }
    IEnumerator ExampleCoroutine()
    {
        // canget is cleared at once, because the coroutine body runs up to its first yield inside
        // StartCoroutine; this blocks repeat pickups during the wait. canget must start true.
        canget = false;
        yield return new WaitForSeconds(3);
        thing.enabled = true;
        text.enabled = true;
        canget = true;
    }
}
