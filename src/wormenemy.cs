/*
 * Chases the object tagged "Player" with a NavMeshAgent while it is within range, playing the
 * walking animation. Outside range it plays idle and holds model at the position recorded on the
 * last chasing frame.
 */
using UnityEngine;

public class wormenemy : MonoBehaviour
{
    public Transform playerObj;
    protected UnityEngine.AI.NavMeshAgent enemyMesh;
    public float range;
    public Animator anim;
    public Vector3 position;
    public Transform model;
    // Start is called before the first frame update
    void Start()
    {
        enemyMesh = this.GetComponent<UnityEngine.AI.NavMeshAgent>();
        playerObj = GameObject.FindGameObjectWithTag("Player").transform; 
        position = model.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if(Vector3.Distance(playerObj.position,transform.position) < range)
        {
            // This is refreshed on every chasing frame. With range 10, a player stepping from 9 to
            // 11 units away freezes the model where it stood on that last frame.
            position = model.transform.position;
            enemyMesh.SetDestination(playerObj.position);
            anim.Play("worm walking");
            
        }
        else
        {
            model.transform.position = position;
            anim.Play("worm idle");
            
        }
    }
}
