/*
 * Hides the given button and the listed objects, then a coroutine grabs the next rendered frame,
 * builds and encodes a PNG over later frames, writes it on a background thread and loads scene
 * index 1 after resetting through a ButtonManager on this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;
using System.Threading;

public class CaptureScreenshot : MonoBehaviour
{
    // Variables
    public GameObject[] objsToHide;
    int imageIndex;
    Texture2D texture;

    public void CaptureScreen(GameObject obj)
    {
        obj.SetActive(false);

        for (int i = 0; i < objsToHide.Length; i++)
        {
            objsToHide[i].SetActive(false);
        }

        StartCoroutine(screenShotCoroutine());
    }

    IEnumerator screenShotCoroutine()
    {
        // ReadPixels copies the current render target, so it must run after the frame with the
        // objects hidden has finished rendering.
        yield return new WaitForEndOfFrame();

        // The file name is fixed, so each capture replaces the previous one.
        string path = Application.persistentDataPath + "/DrukaloScreenshot_" + ".png";


        Texture2D screenImage = new Texture2D(Screen.width, Screen.height);

        screenImage.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);

        for (int i = 0; i < 15; i++)
        {
            yield return null;
        }

        //Apply screen image
        screenImage.Apply();

        for (int i = 0; i < 15; i++)
        {
            yield return null;
        }

        //Encode to a PNG
        byte[] imageBytes = screenImage.EncodeToPNG();

        for (int i = 0; i < 15; i++)
        {
            yield return null;
        }

        //Write out the PNG.
        Thread thread = new Thread(() =>
        {
            Thread.Sleep(100);
            File.WriteAllBytes(path, imageBytes);
        });
        thread.Start();

        GetComponent<ButtonManager>().ResetGameManager();
        SceneManager.LoadScene(1);
    }

  
}
