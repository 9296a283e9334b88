using UnityEngine;

/// <summary>
/// Falls once the player touches its trigger, by turning on gravity and physics.
/// </summary>
public class squareenemy : MonoBehaviour
{
    // Start is called before the first frame update
    public Rigidbody rigidbody;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            rigidbody.useGravity = true;
            rigidbody.isKinematic = false;
        }
    }
}
