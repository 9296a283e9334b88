/*
 * Gives spawned copies a timed life. Objects whose names mark them as clones play their
 * AudioSource and destroy themselves after lifetime seconds; others do neither.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class distroy : MonoBehaviour
{
  public bool isclone = true;
  public float lifetime;
  AudioSource audioData;
  void Start()
  {
    if (gameObject.name.Contains("(Clone)"))
    {

      audioData = GetComponent<AudioSource>();
      // Play(0) starts the clip with no delay.
      audioData.Play(0);
      Debug.Log("started");
      gameObject.SetActive(true);
      StartCoroutine(ExampleCoroutine());

    }
  }

  // Update is called once per frame
  void Update()
  {

  }
  System.Collections.IEnumerator ExampleCoroutine()
  {
    yield return new WaitForSeconds(lifetime);
    Destroy(gameObject);
  }
}
