using UnityEngine;

public class coins : MonoBehaviour
{
  public coincount Coincount;
  public GameObject pickupEffect;

  public bool iscollected;

  // Start is called before the first frame update
  void Start()
  {

  }

  // Update is called once per frame
  void Update()
  {

  }
  void OnTriggerEnter(Collider other)
  {
    if (other.tag == "Player" && !iscollected)
    {
      // The flag is set first, so a second trigger before destruction cannot count the coin twice.
      iscollected = true;
      Coincount.count();
      Instantiate(pickupEffect, transform.position, transform.rotation);
      Destroy(this.gameObject);

    }
  }


}
