using UnityEngine;

public class magichandanimationevent : MonoBehaviour
{
  public magichand scriptreference;
  void Start()
  {

  }

  // Update is called once per frame
  void Update()
  {

  }

  /// <summary>
  /// Called from an animation event, so shots line up with the attack animation frame.
  /// </summary>
  public void timetoshoot()
  {
    scriptreference.spawncube();
  }
}
