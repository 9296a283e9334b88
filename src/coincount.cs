/*
 * Keeps a coin total that count raises by one, and writes it every frame to the TextMeshPro text
 * on this object.
 */
using UnityEngine;
using TMPro;

public class coincount : MonoBehaviour
{

  public int coincounter;

  public TextMeshProUGUI mtext;
  void Start()
  {
    mtext = GetComponent<TextMeshProUGUI>();
    coincounter = 0;

  }

  void Update()
  {
    mtext.text = coincounter.ToString();
  }
  public void count()
  {
    coincounter = coincounter + 1;
  }
}
