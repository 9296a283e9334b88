/*
 * Drives an enemy that chases the player over a NavMesh inside range, plays its attack animation
 * within attactrange, and idles otherwise. The stored position is refreshed while chasing. When
 * attacking or idle it is written back to the model, pinning the model where the chase left it.
 */
using UnityEngine;
using UnityEngine.AI;

public class Galpasursas : MonoBehaviour
{
  public Transform playerObj;
  protected NavMeshAgent enemyMesh;
  public float range;
  public float attactrange;
  public Animator anim;
  public Vector3 position;
  public Transform model;
  // Start is called before the first frame update
  void Start()
  {
    enemyMesh = GetComponent<NavMeshAgent>();
    playerObj = GameObject.FindGameObjectWithTag("Player").transform;
    position = model.transform.position;

  }

  // Update is called once per frame
  void Update()
  {
    float dist = Vector3.Distance(playerObj.position, transform.position);

    // A distance exactly equal to attactrange fails both of the first two tests and falls to the
    // idle branch.
    if (dist < range && dist > attactrange)
    {
      position = model.transform.position;
      enemyMesh.SetDestination(playerObj.position);
      anim.Play("Galpasauras run");

    }
    else if (dist < attactrange)
    {
      anim.Play("Galpasauras attact");
      model.transform.position = position;
    }
    else
    {
      model.transform.position = position;
      anim.Play("Galpasauras idle");
    }
  }
}
