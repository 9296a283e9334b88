/*
 * Makes a bird chase the player over a NavMesh when the player is within range. Otherwise it moves
 * the birdflying transform forward at speed units per second.
 */
using UnityEngine;
using UnityEngine.AI;

public class bird : MonoBehaviour
{
  public float z;
  public float y;
  public float x;
  public Vector3 pos;
  public Transform playerObj;
  public Transform birdflying;
  public Transform birdmodel;
  protected NavMeshAgent enemyMesh;
  public float range;
  public float speed;

  // Start is called before the first frame update
  void Start()
  {
    enemyMesh = GetComponent<NavMeshAgent>();
    playerObj = GameObject.FindGameObjectWithTag("Player").transform;
  }

  // Update is called once per frame
  void Update()
  {
    float dist = Vector3.Distance(playerObj.position, transform.position);

    if (dist < range)
    {

      enemyMesh.SetDestination(playerObj.position);
    }
    else
    {
      // Vector3.forward is the world z axis, so this drift ignores the bird's facing. Multiplying
      // by deltaTime makes speed a per-second rate.
      birdflying.transform.position += Vector3.forward * Time.deltaTime * speed;

    }


  }


}
