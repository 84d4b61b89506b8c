/*
 * PlayTitleSound plays the title cue through SoundManager; Start does nothing.
 */
using UnityEngine;
using DG.Tweening;

public class privadexMainmenuManager : MonoBehaviour
{
    void Start()
    {

    }
    
    public void PlayTitleSound()
    {
        SoundManager.instance.PlaySingle(SoundManager.instance.title); // - Sound
    }
}
