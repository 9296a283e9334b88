using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Flight pickup with no canget guard, so entering again during the three-second hidden time still
/// grants flight.
/// </summary>
public class wingspowerup : MonoBehaviour
{
    // Start is called before the first frame update
    public movement player;
    public MeshRenderer thing;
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
        if(other.tag == "Player")
        {
            player.flying();
            thing.enabled = false;
            StartCoroutine(ExampleCoroutine());
        }
    }
    IEnumerator ExampleCoroutine()
    {
        
        yield return new WaitForSeconds(3);
        thing.enabled = true;
    }
}
