/*
 * A store pad that sells an item on the player's first touch and toggles wearing it on later
 * touches. A purchase takes cost from coins.coincounter and puts the item on; each toggle swaps
 * whether playeritem or storeitem is active. isonbutton blocks another toggle until OnTriggerExit
 * clears it.
 */
using UnityEngine;

public class item : MonoBehaviour
{
    public GameObject storeitem;
    public GameObject playeritem;
    AudioSource audioData;
    public bool iswearingitem;
    public bool isbought;
    public coincount coins;
    public int cost;
    public bool isonbutton;
    // Start is called before the first frame update
    void Start()
    {
        audioData = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            if(isbought == true)
            {
                if(isonbutton == false)
                {
                    if(iswearingitem == true)
                {
                    takeoffitem();
                }
                else
                {
                    putonitem();
                }
                }
 
            }
            // This is checked after the bought branch, so the touch that buys the item does not
            // also take it off in the same call.
            if(isbought == false)
            {
                // With integers this means coincounter >= cost. For example, cost 5 with 5 coins
                // passes (4 < 5) and leaves 0, while 4 coins fails.
                if(cost - 1 < coins.coincounter)
                {
                    coins.coincounter -= cost;
                    isbought = true;
                audioData.Play(0);
                putonitem();
                }

            }
        }
   }
       private void OnTriggerExit(Collider other)
       {
        if (other.tag == "Player")
        {
            isonbutton = false;
        }

       }
public void putonitem()
{

        iswearingitem = true;
        isonbutton = true;
        playeritem.SetActive(true);
        storeitem.SetActive(false);
}
public void takeoffitem()
{

        iswearingitem = false;
        isonbutton = true;

        playeritem.SetActive(false);
        storeitem.SetActive(true);
}
}
