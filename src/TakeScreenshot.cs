using System;
using System.Collections;
using System.Runtime.InteropServices;
using UnityEngine;

/// <summary>
/// Manages screenshot of 3D scene.
/// </summary>
public class TakeScreenshot : MonoBehaviour

{
    /// <summary>
    /// Bound to a function in the hosting web page; calls fail on platforms without such a plugin.
    /// </summary>
    [DllImport("__Internal", EntryPoint = "openWindow")]
    private static extern void openWindow(string url);

    /// <summary>
    /// Prepares and run coroutine that convert the picture in png.
    /// </summary>
    public void Screenshot()
    {
        StartCoroutine(UploadPNG());
    }

    /// <summary>
    /// Coroutine - Convert the screenshot in byte array
    /// </summary>
    /// <returns></returns>
    IEnumerator UploadPNG()
    {
        // Pixels can be read only after rendering completes for the frame.
        yield return new WaitForEndOfFrame();

        // create the texture
        var width = Screen.width;
        var height = Screen.height;
        // RGB24 drops alpha, so the PNG is opaque.
        var tex = new Texture2D(width, height, TextureFormat.RGB24, false);

        // put buffer into texture
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();

        // encode the texture in png
        var bytes = tex.EncodeToPNG();

        // Texture2D holds native memory; destroying it right away avoids a leak on every
        // screenshot.
        Destroy(tex);

        // Turn image to base64 to numerize information and wether to create the final string
        string base64ImageString = Convert.ToBase64String(bytes);
        // A data URI lets the page open the image without any file on disk.
        string img = "data:image/png;base64," + base64ImageString;
        Debug.Log(img);
        openWindow(img);
    }
}
