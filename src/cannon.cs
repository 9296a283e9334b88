/*
 * Aims a cannon at Galpa while Galpa is in range and fires a balls copy from shootpart every
 * second from Start onward. canshoot is recomputed from distance each frame.
 */
using System.Collections;
using UnityEngine;

public class cannon : MonoBehaviour
{
  public Transform Galpa;
  public float range;
  public Transform shootpart;
  public GameObject balls;
  public bool canshoot;
  public float time;

  void Start()
  {
    shoot();
    StartCoroutine(ExampleCoroutine());
  }

  // Update is called once per frame
  void Update()
  {
    float dist = Vector3.Distance(Galpa.position, transform.position);

    if (dist < range)
    {
      canshoot = true;
      // Galpa's height is replaced with the cannon's own, so the cannon only turns around the
      // vertical axis.
      transform.LookAt(new Vector3(Galpa.position.x, transform.position.y, Galpa.position.z));

    }
    else
    {
      canshoot = false;
    }

  }
  System.Collections.IEnumerator ExampleCoroutine()
  {
    yield return new WaitForSeconds(1f);

    Instantiate(balls, shootpart.position, shootpart.rotation);
    // The coroutine restarts itself, so spawning repeats every second whether or not Galpa is in
    // range.
    StartCoroutine(ExampleCoroutine());
  }
  /// <summary>
  /// Sets canshoot by the same distance test Update uses.
  /// </summary>
  public void shoot()
  {
    canshoot = true;
    float dist = Vector3.Distance(Galpa.position, transform.position);

    if (dist < range)
    {
      canshoot = true;

    }
    else
    {
      canshoot = false;
    }
  }
}
