using UnityEngine;

public class redcoincollect : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject pickupEffect;
    public bool iscollected;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// iscollected guards against a second trigger before Destroy takes effect at the end of the
    /// frame.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player" && iscollected == false)
        {
            iscollected = true;
            // The effect is spawned at the coin's pose before the coin is removed.
            Instantiate(pickupEffect,transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
