// Stand-in for the ScreenshotManager library. There is no renderer and no photo gallery here, so
// the engine stand-in's text view of the screen is saved as a new file in the album's folder.
using System;
using System.IO;
using UnityEngine;

public static class ScreenshotManager
{
    public static void SaveScreenshot(string fileName, string albumName)
    {
        string folder = Path.Combine(Application.persistentDataPath, albumName);
        Directory.CreateDirectory(folder);
        string path = Path.Combine(folder, fileName + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".txt");
        File.WriteAllText(path, Engine.Describe());
        Debug.Log("Screenshot saved to " + path);
    }
}
