/*
 * A speed pickup: on player contact while canget is true, it hides item and calls player.speed(),
 * then becomes usable again after three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class speedfries : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject item;
    void Start()
    {
        item.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public bool canget;
    public movement player;
    public void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player" && canget == true)
        {
            item.SetActive(false);
            player.speed();
            StartCoroutine(ExampleCoroutine());
        }
    }
    IEnumerator ExampleCoroutine()
    {
        // This runs synchronously inside StartCoroutine, so canget is already false before
        // OnTriggerEnter returns.
        canget = false;
        yield return new WaitForSeconds(3);
        item.SetActive(true);
        canget = true;
    }
}
