/*
 * Holds eighteen powerball collected flags, which loadpowerballs overwrites from the record
 * returned by savesystem.LoadPlayerpowerballs.
 */
using UnityEngine;

public class saveandloadpowerballs : MonoBehaviour
{

    /// <summary>
    /// These match powerballsavedata.powerball1 to powerball18 one to one. Adding a flag means
    /// adding it in both classes and to the copies below.
    /// </summary>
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
    /// Puts the saved flags on this component; without a save file nothing changes.
    /// </summary>
    public void loadpowerballs()
    {
        // Reads Galpa2.Gap under Application.persistentDataPath. A missing file logs an error and
        // returns null, and a file holding the other record type also yields null through the as
        // cast.
        powerballsavedata data = savesystem.LoadPlayerpowerballs();
        // A type name that savefilebinder rejects throws a SerializationException before this
        // check, and nothing here catches it.
        if (data == null)
        {
            return;
        }
        // The copy is field by field: flag 1 takes data.powerball1, and so on through flag 18.
        powerball1iscollected = data.powerball1;
        powerball2iscollected = data.powerball2;
        powerball3iscollected = data.powerball3;
        powerball4iscollected = data.powerball4;
        powerball5iscollected = data.powerball5;
        powerball6iscollected = data.powerball6;
        powerball7iscollected = data.powerball7;
        powerball8iscollected = data.powerball8;
        powerball9iscollected = data.powerball9;
        powerball10iscollected = data.powerball10;
        powerball11iscollected = data.powerball11;
        powerball12iscollected = data.powerball12;
        powerball13iscollected = data.powerball13;
        powerball14iscollected = data.powerball14;
        powerball15iscollected = data.powerball15;
        powerball16iscollected = data.powerball16;
        powerball17iscollected = data.powerball17;
        powerball18iscollected = data.powerball18;
        Debug.Log("working loaded");
    }
}
