/*
 * A collectible that, on the player's first contact, shows its text, counts itself through add,
 * moves to the world origin and hides. Three seconds later it clears the text and calls
 * tosave.savepowerballs(). If iscollected is already true at Start, it counts itself and hides
 * with no message or sound.
 */
using UnityEngine;
using System.Collections;
using TMPro;
public class powerball : MonoBehaviour
{
    public string text;
    public TextMeshProUGUI mtext;
    public powerballcanvas canvasscript;
    public string nothing;
    public MeshRenderer ball;
    public powerballnumber add;
    public Vector3 offset;
    public bool iscollected;
    public allpowerballs tosave;
    // Start is called before the first frame update

    void Start()
    {

        // This must be set before any pickup, because the coroutine plays this source.
        audioData = GetComponent<AudioSource>();
        if(iscollected == true)
        {
           transform.position = new Vector3(0, 0, 0);
           add.addpowerball();
           ball.GetComponent<Renderer>().enabled = false;
        }
    }
    void Update()
    {
        if(iscollected == true)
        {
            transform.position = new Vector3(0,0,0);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        
        if (other.tag == "Player" && iscollected == false)
        {
            // It is set before the coroutine starts, so repeat trigger entries during the
            // three-second wait are ignored.
            iscollected = true;
            mtext.text = text.ToString();
            StartCoroutine(ExampleCoroutine());
        }
    }

    IEnumerator ExampleCoroutine()
    {
        add.addpowerball();
        transform.position = new Vector3(0, 0, 0);
        ball.GetComponent<Renderer>().enabled = false;
        audioData.Play(0);
        yield return new WaitForSeconds(3);
        mtext.text = nothing.ToString();
        tosave.savepowerballs();
    }
    private AudioSource audioData;
    public void getitem()
    {

    }

}
