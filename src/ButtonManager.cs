/*
 * Handles menu buttons that change scenes, resetting shared game state and showing ads around the
 * change. When the target is scene 0 or the current scene, both load methods zero the per-level
 * turn counters on the GameManager singleton. The string overload plays a click; from build index
 * 1 or 3 it shows a loading canvas and an interstitial ad before loading. The int overload just
 * waits one second. On Start, a coroutine shows the banner and other ads only in scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class ButtonManager : MonoBehaviour
{
    private void Start()
    {
        StartCoroutine(Co_LoadAds());
    }

    public void OnClickLoadLevel(int index)
    {
        if (index == 0 || index == SceneManager.GetActiveScene().buildIndex)
        {
            ResetGameManager();
        }
        // The index goes in as text and is parsed back after the one-second wait.
        StartCoroutine(Co_LoadScene(index.ToString()));
    }

    public void OnClickRateUs()
    {

        SoundManager.instance.PlaySingle(SoundManager.instance.click);
        // Opens the store listing for this app, built from the application identifier.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier + "&hl=en");
    }
    public void OnClickLoadLevel(string index)
    {
        SoundManager.instance.PlaySingle(SoundManager.instance.click);
        if (int.Parse(index) == 0 || int.Parse(index) == SceneManager.GetActiveScene().buildIndex)
        {
            ResetGameManager();
        }

        if (SceneManager.GetActiveScene().buildIndex==1 || SceneManager.GetActiveScene().buildIndex == 3)
        {
            GameObject loading = Instantiate(Resources.Load("LoadingCanvas") as GameObject);
            loading.GetComponent<FadeScreen>().FadeInLoadingScreen(0.5f);
            // The canvas fades in over 0.5 s. The coroutine waits 0.1 s, shows the ad, waits 1.5
            // s, fades out and waits 0.1 s, so the load comes about 1.7 s later.
            StartCoroutine(Co_LoadAdWithWait(int.Parse(index), loading));
        }
        else
        {
            SceneManager.LoadScene(int.Parse(index));
        }
        

    }
    IEnumerator Co_LoadScene(string index)
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(int.Parse(index));
    }

    IEnumerator Co_LoadAdWithWait(int index, GameObject loading)
    {
        Debug.Log(index);
        Debug.Log(loading.name);
        yield return new WaitForSeconds(0.1f);
        AdsHandler.Instance.ShowIntestitial();
        yield return new WaitForSeconds(1.5f);
        loading.GetComponent<FadeScreen>().FadeOutLoadingScreen(0.5f);
        yield return new WaitForSeconds(0.1f);
        SceneManager.LoadScene(index);
    }

    public void ResetGameManager()
    {
        GameManager.Instance.bowlTurnRainbow = 0;
        GameManager.Instance.bowlTurnUnicorn = 0;
        GameManager.Instance.bowlTurnMermaid = 0;
        GameManager.Instance.breadSlicesButterTurn = 0;
        GameManager.Instance.isMaterialMixingPlaying = true;
    }

    IEnumerator Co_LoadAds()
    {
        // Skips one frame before checking the scene and calling the ads singleton.
        yield return null;
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            AdsHandler.Instance.ShowBanner();
            AdsHandler.Instance.ShowChartbost();
        }
    }
}
