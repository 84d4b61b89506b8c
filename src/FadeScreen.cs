using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Sits on the LoadingCanvas prefab and fades its Image in and out around the interstitial.
/// </summary>
public class FadeScreen : MonoBehaviour
{
    public void FadeInLoadingScreen(float t)
    {
        Image image = GetComponent<Image>();
        image.color = new Color(image.color.r, image.color.g, image.color.b, 0f);
        image.DOColor(new Color(image.color.r, image.color.g, image.color.b, 1f), t);
    }

    public void FadeOutLoadingScreen(float t)
    {
        Image image = GetComponent<Image>();
        image.DOColor(new Color(image.color.r, image.color.g, image.color.b, 0f), t);
    }
}
