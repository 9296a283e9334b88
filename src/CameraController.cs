/*
 * Orbits the camera around a target through a separate pivot transform. Each late frame the pivot
 * is moved onto the target, turned by the mouse, and clamped in pitch. The camera is then placed
 * at the target minus the pivot-rotated offset and aimed at the target. Start runs first to
 * unparent the pivot and, if needed, derive the offset.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
  public Transform target;
  public Vector3 offset;
  public bool useOffsetValue;
  public float rotateSpeed;
  public Transform pivot;
  public bool invertY;
  public float maxViewAngle;
  public float minViewAngle;
  private Vector3 moveDirection;
  public float gravityScale;


  // Start is called before the first frame update
  void Start()
  {
    pivot.transform.position = target.transform.position;
    // Unparenting stops the pivot from inheriting a parent's movement, so only this script sets
    // where it is and how it turns.
    pivot.transform.parent = null;
    pivot.parent = null;

    if (!useOffsetValue)
    {
      // Without a set offset, the starting gap between target and camera is used, so the camera
      // keeps its scene placement relative to the target.
      offset = target.position - transform.position;
    }
  }

  // LateUpdate is called once per frame after all Update calls
  void LateUpdate()
  {
    pivot.transform.position = target.transform.position;
    //get the mouse input
    float horizontal = Input.GetAxis("Mouse X") * rotateSpeed;
    pivot.Rotate(0, horizontal, 0);
    float vertical = Input.GetAxis("Mouse Y") * rotateSpeed;

    if (invertY)
    {
      pivot.Rotate(vertical, 0, 0);
    }
    else
    {
      pivot.Rotate(-vertical, 0, 0);
    }
    // Euler x is reported in 0–360, so downward pitch is only clamped while below 180. With
    // maxViewAngle 45, an x of 60 snaps to 45.
    if (pivot.rotation.eulerAngles.x > maxViewAngle)
    {
      if (pivot.rotation.eulerAngles.x < 180)
      {
        pivot.rotation = Quaternion.Euler(maxViewAngle, pivot.eulerAngles.y, 0);
      }
    }
    // Upward pitch shows as x above 180. With minViewAngle -30 the floor is 330, so an x of 300
    // snaps to 330.
    if (pivot.rotation.eulerAngles.x > 180f)
    {
      if (pivot.rotation.eulerAngles.x < 360f + minViewAngle)
      {
        pivot.rotation = Quaternion.Euler(360f + minViewAngle, pivot.eulerAngles.y, 0);

      }

    }
    float yaw = pivot.eulerAngles.y;
    Quaternion rotation = Quaternion.Euler(pivot.eulerAngles.x, yaw, 0);
    transform.position = target.position - (rotation * offset);

    // If the camera would sink below the target's height, it is held half a unit below the target
    // instead.
    if (transform.position.y < target.position.y)
    {
      transform.position = new Vector3(transform.position.x, target.position.y - .5f, transform.position.z);
    }

    transform.LookAt(target);
  }

}
