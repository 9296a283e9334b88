using UnityEngine;
using TMPro;
using System.Collections;
using UnityEngine.UI;


public class powerballcanvas : MonoBehaviour
{
    public TextMeshProUGUI mtext;
    public GameObject text;
    public string nothing;
    // Start is called before the first frame update
    void Start()
    {
        mtext = GetComponent<TextMeshProUGUI>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Clears the text one second after being called; mtext is only set in Start, so calling this
    /// earlier has no text to clear.
    /// </summary>
    public void collected()
    {
        StartCoroutine(ExampleCoroutine());

    }
    IEnumerator ExampleCoroutine()
    {
        
        yield return new WaitForSeconds(1);
        mtext.text = nothing.ToString();
    }
}
