/*
 * A second pair of save and load calls for the powerball flags. It uses the same Galpa2.Gap path,
 * record type and binder as savesystem.saveplayer and LoadPlayerpowerballs, so a file written by
 * either class can be read by the other.
 */
using System.IO;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;

public static class savesystempowerball
{
    public static void saveplayer (allpowerballs check)
    {
        BinaryFormatter  formatter = new BinaryFormatter();
        string path = Application.persistentDataPath + "/Galpa2.Gap";
        FileStream stream = new FileStream(path, FileMode.Create);
        powerballsavedata data = new powerballsavedata(check);
        formatter.Serialize(stream,data);
        stream.Close();
    }
public static powerballsavedata LoadPlayer()
    {
        string path = Application.persistentDataPath + "/Galpa2.Gap";
        
        if(File.Exists(path))
        {
            BinaryFormatter  formatter = new BinaryFormatter();
            formatter.Binder = new savefilebinder();
            using FileStream stream = new FileStream(path, FileMode.Open);
            powerballsavedata data = formatter.Deserialize(stream) as powerballsavedata;
            stream.Close();

            return data;
        }
        else
        {
            Debug.LogError("Save file not found in " + path);
            // Callers must handle null, which also comes back when the file holds a savedata
            // instead.
            return null;
        }
    }
}
