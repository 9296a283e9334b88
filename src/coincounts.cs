using UnityEngine;
using TMPro;

/// <summary>
/// The counter set in Start is never updated here; the visible coin count comes from coincount.
/// </summary>
public class coincounts : MonoBehaviour
{
  public float totalcoins;
  public TextMeshProUGUI text;
  public int num;
  // Start is called before the first frame update

  void Start()
  {
    text = GetComponent<TextMeshProUGUI>();
  }

  // Update is called once per frame
  void Update()
  {

  }
  public void addcoin()
  {

  }
}
