/*
 * Launches a projectile toward Player with a Rigidbody force when it starts. A clone gets a second
 * push if enemyscript.canshoot is set and is then destroyed after three seconds. If canshoot is
 * not set, the clone is destroyed at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class magichandweppon : MonoBehaviour
{
  public magichand enemyscript;
  public GameObject weppon;
  public Transform weppontransform;
  public int force;
  public Transform Player;
  public Rigidbody m_Rigidbody;
  void Start()
  {
    // Facing Player first makes transform.forward point at Player, which sets the direction of the
    // push.
    transform.LookAt(Player);
    m_Rigidbody = GetComponent<Rigidbody>();
    m_Rigidbody.AddForce(transform.forward * force);

    if (gameObject.name.Contains("(Clone)"))
    {

      if (enemyscript.canshoot)
      {
        StartCoroutine(ExampleCoroutine());
        // Adds the same force again, so a surviving clone gets twice the push of the original.
        m_Rigidbody.AddForce(transform.forward * force);


      }
      else
      {
        Destroy(weppon);
      }

    }


  }

  // Update is called once per frame
  void Update()
  {

  }
  System.Collections.IEnumerator ExampleCoroutine()
  {
    yield return new WaitForSeconds(3f);
    Destroy(weppon);
  }
}
