/*
 * Grows a bowl's material as cheese particles hit it, and steps the grater through its positions.
 * Each particle hit starts a 5 s scale tween toward 1 with id 1, and Update pauses that id
 * whenever GameManager says mixing isn't playing. Once the material's x scale passes 0.8, the hit
 * counts. After each count below materialCountLimit, the grater's parent moves to the next
 * position for the current category. At the limit it moves to (50, 50, 50) and sends senderMessege
 * to sender, if one is set.
 */
using UnityEngine;
using DG.Tweening;

public class privadexCheeseColl : MonoBehaviour
{
    /// <summary>
    /// Counts finished materials, and also serves as the index into GameManager's positionForGrater
    /// arrays.
    /// </summary>
    int materialCount;
    public int materialCountLimit;

    public GameObject sender;
    public string senderMessege;
    void OnParticleCollision(GameObject other)
    {
        Debug.Log(other.transform.parent.name);
        other.transform.parent.transform.Find("Material").transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 5.0f).SetId(1); // - Animation

        if (other.transform.parent.transform.Find("Material").transform.localScale.x > 0.8f)
        {
            // Removing the hit object's BoxCollider stops further particle hits on it, so each
            // material counts once.
            Destroy(other.GetComponent<BoxCollider>());
            Debug.Log(transform.parent.name);
            SoundManager.instance.PlaySingle(SoundManager.instance.niceSounds[Random.Range(0, SoundManager.instance.niceSounds.Length)]); // - Sound

            PlayHeart1();
            materialCount++;
            // Example: with a limit of 4, the first three counts move the grater to positions 1, 2
            // and 3, and the fourth count takes the exit branch below. Black makes no move.
            if (materialCount < materialCountLimit)
            {
                if (GameManager.Instance.catagory == GameManager.Catagory.Unicorn)
                {
                    transform.parent.transform.DOLocalMove
                           (GameManager.Instance.positionForGrater4[materialCount], 0.5f);
                }
                else if (GameManager.Instance.catagory == GameManager.Catagory.Mermaid)
                {
                    transform.parent.transform.DOLocalMove
                             (GameManager.Instance.positionForGrater2[materialCount], 0.5f);
                }
                else if (GameManager.Instance.catagory == GameManager.Catagory.Rainbow)
                {
                    transform.parent.transform.DOLocalMove
                           (GameManager.Instance.positionForGrater4[materialCount], 0.5f);
                }
                else if (GameManager.Instance.catagory == GameManager.Catagory.Black)
                {
                    
                }
            }

            if (materialCount == materialCountLimit)
            {
                Debug.Log("All Cheese Material Completd");
                transform.parent.transform.DOLocalMove
                          (new Vector3(50.0f, 50.0f, 50.0f), 0.5f);

                if (sender)
                {
                    sender.SendMessage(senderMessege);
                }
            }
        }
    }
    void Update()
    {
        if (!GameManager.Instance.isMaterialMixingPlaying)
        {
            // Pauses every tween tagged with id 1, including the material scale tweens started
            // above.
            DOTween.Pause(1);
        }
    }
    void PlayHeart1()
    {
        GameObject.Find("Heart1").GetComponent<ParticleSystem>().Play();
    }
}
