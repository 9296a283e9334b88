/*
 * Three [Serializable] record classes for BinaryFormatter save files. powerballsavedata carries
 * eighteen collected flags, savedata carries a graphics value plus the same flags, and allsavedata
 * fills both. Each constructor snapshots a titlescreen or allpowerballs component when it is
 * called, so a record reflects that moment only.
 */
using UnityEngine;

/// <summary>
/// BinaryFormatter refuses to serialize a class without this attribute and throws a
/// SerializationException.
/// </summary>
[System.Serializable]

public class allsavedata
{
    public int Graphicsvalue;

    /// <summary>
    /// BinaryFormatter stores fields by name, so renaming one of these breaks loading of files
    /// written before the rename.
    /// </summary>
    public bool powerball1 ;
    public bool powerball2 ;
    public bool powerball3;
    public bool powerball4 ;
    public bool powerball5 ;
    public bool powerball6 ;
    public bool powerball7 ;
    public bool powerball8 ;
    public bool powerball9 ;
    public bool powerball10 ;
    public bool powerball11 ;
    public bool powerball12 ;
    public bool powerball13 ;
    public bool powerball14 ;
    public bool powerball15 ;
    public bool powerball16 ;
    public bool powerball17 ;
    public bool powerball18 ;

    /// <summary>
    /// Fills every field in one pass: the graphics value comes from the title screen and all
    /// eighteen flags come from allpowerballs.
    /// </summary>
    public allsavedata(titlescreen setting,allpowerballs ball)
    {
        Graphicsvalue = setting.dropdown.value;
        powerball1 = ball.powerball1iscollected;
        powerball2 = ball.powerball2iscollected;

        powerball3 = ball.powerball3iscollected;

        powerball4 = ball.powerball4iscollected;

        powerball5 = ball.powerball5iscollected;

        powerball6 = ball.powerball6iscollected;

        powerball7 = ball.powerball7iscollected;

        powerball8 = ball.powerball8iscollected;

        powerball9 = ball.powerball9iscollected;

        powerball10 = ball.powerball10iscollected;

        powerball11 = ball.powerball11iscollected;

        powerball12 = ball.powerball12iscollected;

        powerball13 = ball.powerball13iscollected;

        powerball14 = ball.powerball14iscollected;

        powerball15 = ball.powerball15iscollected;

        powerball16 = ball.powerball16iscollected;

        powerball17 = ball.powerball17iscollected;

        powerball18 = ball.powerball18iscollected;



    }
}


/// <summary>
/// This is the record type that savesystem and savesystempowerball write to and read from
/// Galpa2.Gap. savefilebinder matches its full type name, so the class name must stay unchanged for
/// older files to load.
/// </summary>
[System.Serializable]
public class powerballsavedata
{
    public bool powerball1 ;
    public bool powerball2 ;
    public bool powerball3;
    public bool powerball4 ;
    public bool powerball5 ;
    public bool powerball6 ;
    public bool powerball7 ;
    public bool powerball8 ;
    public bool powerball9 ;
    public bool powerball10 ;
    public bool powerball11 ;
    public bool powerball12 ;
    public bool powerball13 ;
    public bool powerball14 ;
    public bool powerball15 ;
    public bool powerball16 ;
    public bool powerball17 ;
    public bool powerball18 ;

    /// <summary>
    /// Each flag copies the allpowerballs field with the same number at call time, so a later
    /// pickup is missing until a new record is built.
    /// </summary>
    public powerballsavedata(allpowerballs ball)
    {
        powerball1 = ball.powerball1iscollected;
        powerball2 = ball.powerball2iscollected;

        powerball3 = ball.powerball3iscollected;

        powerball4 = ball.powerball4iscollected;

        powerball5 = ball.powerball5iscollected;

        powerball6 = ball.powerball6iscollected;

        powerball7 = ball.powerball7iscollected;

        powerball8 = ball.powerball8iscollected;

        powerball9 = ball.powerball9iscollected;

        powerball10 = ball.powerball10iscollected;

        powerball11 = ball.powerball11iscollected;

        powerball12 = ball.powerball12iscollected;

        powerball13 = ball.powerball13iscollected;

        powerball14 = ball.powerball14iscollected;

        powerball15 = ball.powerball15iscollected;

        powerball16 = ball.powerball16iscollected;

        powerball17 = ball.powerball17iscollected;

        powerball18 = ball.powerball18iscollected;
    }
}

/// <summary>
/// This record is written to Galpa2.Gal by savesystem.savedata and read back by LoadPlayer.
/// savefilebinder matches its full type name, so renaming the class stops older files from loading.
/// </summary>
[System.Serializable]
public class savedata
{
    public int Graphicsvalue;

    public bool powerball1 ;
    public bool powerball2 ;
    public bool powerball3;
    public bool powerball4 ;
    public bool powerball5 ;
    public bool powerball6 ;
    public bool powerball7 ;
    public bool powerball8 ;
    public bool powerball9 ;
    public bool powerball10 ;
    public bool powerball11 ;
    public bool powerball12 ;
    public bool powerball13 ;
    public bool powerball14 ;
    public bool powerball15 ;
    public bool powerball16 ;
    public bool powerball17 ;
    public bool powerball18 ;

    /// <summary>
    /// Sets only Graphicsvalue. All eighteen flags keep the bool default of false, so a settings
    /// save written through this constructor records no powerballs collected.
    /// </summary>
    public savedata(titlescreen setting)
    {
        Graphicsvalue = setting.dropdown.value;
    }
    /// <summary>
    /// This is the reverse case: the flags are filled and Graphicsvalue stays 0, so a record built
    /// this way reads back a Graphicsvalue of 0.
    /// </summary>
    public savedata(allpowerballs ball)
    {
        powerball1 = ball.powerball1iscollected;
        powerball2 = ball.powerball2iscollected;

        powerball3 = ball.powerball3iscollected;

        powerball4 = ball.powerball4iscollected;

        powerball5 = ball.powerball5iscollected;

        powerball6 = ball.powerball6iscollected;

        powerball7 = ball.powerball7iscollected;

        powerball8 = ball.powerball8iscollected;

        powerball9 = ball.powerball9iscollected;

        powerball10 = ball.powerball10iscollected;

        powerball11 = ball.powerball11iscollected;

        powerball12 = ball.powerball12iscollected;

        powerball13 = ball.powerball13iscollected;

        powerball14 = ball.powerball14iscollected;

        powerball15 = ball.powerball15iscollected;

        powerball16 = ball.powerball16iscollected;

        powerball17 = ball.powerball17iscollected;

        powerball18 = ball.powerball18iscollected;

    }

}
