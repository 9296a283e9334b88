/*
 * Handles contact with an enemy's trigger. A touch from the player always destroys the enemy. If
 * the player is airborne it bounces first. A collider tagged "punching hand" also destroys the
 * enemy.
 */
using UnityEngine;

public class dying : MonoBehaviour
{
  public GameObject Enemy;
  public movement tobounce;
  // Start is called before the first frame update
  void Start()
  {

  }

  // Update is called once per frame
  void Update()
  {

  }
  private void OnTriggerEnter(Collider other)
  {
    if (other.tag == "Player")
    {
      // Grounded contact with otheranimation set also sends the player to the checkpoint; without
      // it only the enemy is removed.
      if (tobounce.controller.isGrounded)
      {
        if (tobounce.otheranimation)
        {
          tobounce.GoToCheckpoint();
          Destroy(Enemy);
        }
        else
        {
          Destroy(Enemy);

        }

      }
      else
      {
        tobounce.bounce();
        Destroy(Enemy);

      }

    }
    if (other.tag == "punching hand")
    {
      // Both branches destroy the enemy, so otheranimation does not change the outcome of a punch.
      if (!tobounce.otheranimation)
      {
        Destroy(Enemy);
      }
      else
      {
        Destroy(Enemy);
      }

    }
  }
}
