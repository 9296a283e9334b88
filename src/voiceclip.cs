using UnityEngine;

public class voiceclip : MonoBehaviour
{
    public AudioSource audioData;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Plays once: the collider is turned off so the clip does not play again.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            gameObject.GetComponent<BoxCollider>().enabled = false;
            audioData = GetComponent<AudioSource>();
            audioData.Play(0);
                        
        }
                    
    }
    
}
