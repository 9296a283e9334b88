using UnityEngine;

/// <summary>
/// Refreshes every object carrying tagtofind each frame; sizeoflist is never set here.
/// </summary>
public class redcoin : MonoBehaviour
{
    // Start is called before the first frame update
    public string tagtofind;
    public GameObject[] list;
    public int sizeoflist;
    void Start()
    {
        list = GameObject.FindGameObjectsWithTag(tagtofind);
    }

    // Update is called once per frame
    void Update()
    {
        list = GameObject.FindGameObjectsWithTag(tagtofind);
    }
}
