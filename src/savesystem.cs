/*
 * Reads and writes two BinaryFormatter files under Application.persistentDataPath. Galpa2.Gal
 * holds a savedata built from the title screen, and Galpa2.Gap holds a powerballsavedata built
 * from allpowerballs. Loads go through savefilebinder, which admits only those two type names, and
 * return null when the file is absent.
 */
using System;
using System.IO;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class savefilebinder : SerializationBinder
{
    /// <summary>
    /// The formatter calls this for each type name in the stream. assemblyName is ignored, so only
    /// the type's full name has to match.
    /// </summary>
    public override Type BindToType(string assemblyName, string typeName)
    {
        if (typeName == typeof(savedata).FullName)
        {
            return typeof(savedata);
        }
        if (typeName == typeof(powerballsavedata).FullName)
        {
            return typeof(powerballsavedata);
        }
        // Throwing here aborts Deserialize, and the exception passes out of LoadPlayer and
        // LoadPlayerpowerballs to their callers.
        throw new SerializationException("Unexpected type in save file: " + typeName);
    }
}

public static class savesystem
{
    public static void savedata (titlescreen settings)
    {
        BinaryFormatter  formatter = new BinaryFormatter();
        string path = Application.persistentDataPath + "/Galpa2.Gal";
        // FileMode.Create truncates any existing file, so each save fully replaces the previous
        // one.
        FileStream stream = new FileStream(path, FileMode.Create);
        savedata data = new savedata(settings);
        formatter.Serialize(stream,data);
        stream.Close();
    }
    public static void saveplayer (allpowerballs ball)
    {
        BinaryFormatter  formatter = new BinaryFormatter();
        string path = Application.persistentDataPath + "/Galpa2.Gap";
        FileStream stream = new FileStream(path, FileMode.Create);
        powerballsavedata data = new powerballsavedata(ball);
        formatter.Serialize(stream,data);
        Debug.Log("working");
        stream.Close();
    }
    public static savedata LoadPlayer()
    {
        string path = Application.persistentDataPath + "/Galpa2.Gal";
        
        if(File.Exists(path))
        {
            BinaryFormatter  formatter = new BinaryFormatter();
            formatter.Binder = new savefilebinder();
            using FileStream stream = new FileStream(path, FileMode.Open);
            // The as cast turns a readable file of the other record type into null rather than an
            // exception.
            savedata data = formatter.Deserialize(stream) as savedata;
            stream.Close();

            return data;
        }
        else
        {
            Debug.LogError("Save file not found in " + path);
            return null;
        }
    }
    public static powerballsavedata LoadPlayerpowerballs()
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
            return null;
        }
    }
}
