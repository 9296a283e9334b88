using UnityEngine;

public class wormdying : MonoBehaviour
{
        public GameObject Enemy;
        public movement tobounce;
    // Start is called before the first frame update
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
                // Touching while airborne counts as a stomp that kills the worm; touching on the
                // ground sends the player to a checkpoint.
                if(tobounce.controller.isGrounded == false)
                {
                    tobounce.bounce();
                    Destroy(Enemy);
                }
                else
                {
                    tobounce.GoToCheckpoint();
                }
            }
        }
}
