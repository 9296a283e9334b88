using UnityEngine;

public class saveandloadpowerballs : MonoBehaviour
{

    public bool powerball1iscollected;
    public bool powerball2iscollected;
    public bool powerball3iscollected;
    public bool powerball4iscollected;
    public bool powerball5iscollected;
    public bool powerball6iscollected;
    public bool powerball7iscollected;
    public bool powerball8iscollected;
    public bool powerball9iscollected;
    public bool powerball10iscollected;
    public bool powerball11iscollected;
    public bool powerball12iscollected;
    public bool powerball13iscollected;
    public bool powerball14iscollected;
    public bool powerball15iscollected;
    public bool powerball16iscollected;
    public bool powerball17iscollected;
    public bool powerball18iscollected;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// The loaded data is discarded here; the flags on this component are not updated by this call.
    /// </summary>
    public void loadpowerballs()
    {
        savesystem.LoadPlayerpowerballs();
        Debug.Log("working loaded");
    }
}
