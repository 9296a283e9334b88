/*
 * Turns an enemy toward Galpa while Galpa is in range, and passes canshoot to the Animator's
 * "canshoot" parameter each frame. Out of range it forces the idle animation. spawncube
 * instantiates a projectile at shootpart; magichandanimationevent.timetoshoot calls it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class magichand : MonoBehaviour
{
  public Transform Galpa;
  public float range;
  public Transform shootpart;
  public GameObject balls;
  public bool canshoot;
  public float time;
  public Animator anim;
  void Start()
  {
    canshoot = false;

  }

  // Update is called once per frame
  void Update()
  {
    float dist = Vector3.Distance(Galpa.position, transform.position);

    if (dist < range)
    {
      canshoot = true;
      transform.LookAt(new Vector3(Galpa.position.x, transform.position.y, Galpa.position.z));

    }
    else
    {
      canshoot = false;
      anim.Play("magic hand idle");

    }

    anim.SetBool("canshoot", canshoot);

  }
  public void spawncube()
  {
    // The projectile takes Galpa's rotation as its spawn orientation, not the hand's.
    Instantiate(balls, shootpart.position, Galpa.rotation);
  }



  /// <summary>
  /// Sets canshoot with the same range test Update uses.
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

  System.Collections.IEnumerator ExampleCoroutine()
  {
    // Waits the current state's length plus its normalizedTime, taken as seconds. For example, a 2
    // s clip at normalizedTime 0.5 waits 2.5 s before spawning and restarting.
    yield return new WaitForSeconds(anim.GetCurrentAnimatorStateInfo(0).length + anim.GetCurrentAnimatorStateInfo(0).normalizedTime);

    Instantiate(balls, shootpart.position, Galpa.rotation);
    StartCoroutine(ExampleCoroutine());
  }
  System.Collections.IEnumerator ExampleCoroutine2()
  {
    // After 2.3 seconds this starts the repeating spawn loop above.
    yield return new WaitForSeconds(2.3f);

    StartCoroutine(ExampleCoroutine());
  }
}
