/*
 * Moves a projectile forward by speed each frame. A clone removes its ball one second after
 * spawning, or at once if Cannonscript reports canshoot false.
 */
using System.Collections;
using UnityEngine;

public class balls : MonoBehaviour
{
  public bool ifclone = true;
  public float speed;
  public cannon Cannonscript;
  public GameObject ball;
  int instanceID;

  void Start()
  {
    // Only instantiated copies, whose names Unity suffixes with "(Clone)", take this path.
    if (gameObject.name.Contains("(Clone)"))
    {
      if (Cannonscript.canshoot)
      {
        StartCoroutine(ExampleCoroutine());
      }
      else
      {
        Destroy(ball);
      }

    }
  }

  // Update is called once per frame
  void Update()
  {
    transform.position += transform.forward * speed;

  }
  System.Collections.IEnumerator ExampleCoroutine()
  {
    yield return new WaitForSeconds(1f);
    Destroy(ball);
  }
}
