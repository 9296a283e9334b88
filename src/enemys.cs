/*
 * Chases the player over a NavMesh while within range and records its position as it goes. Once
 * out of range, it is set back each frame to the last recorded position, so it stays where the
 * chase ended.
 */
using UnityEngine;
using UnityEngine.AI;

public class enemys : MonoBehaviour
{
  public Transform playerObj;
  protected NavMeshAgent enemyMesh;
  public float range;
  public Vector3 position;
  public Transform model;
  // Start is called before the first frame update
  void Start()
  {
    enemyMesh = GetComponent<NavMeshAgent>();
    // model becomes this object's own transform, so the recorded position and the reset act on the
    // same object the agent moves.
    model = GetComponent<Transform>();
    playerObj = GameObject.FindGameObjectWithTag("Player").transform;
    position = model.transform.position;

  }

  // Update is called once per frame
  void Update()
  {
    float dist = Vector3.Distance(playerObj.position, transform.position);

    if (dist < range)
    {
      position = model.transform.position;
      enemyMesh.SetDestination(playerObj.position);

    }

    else
    {
      model.transform.position = position;
    }


  }
}
