/*
 * Fades each bowl's material into its after-material while the spoon overlaps it, and counts
 * finished bowls. Each stay callback raises the AfterMaterial alpha by 0.005 and lowers the
 * Material alpha by 0.005, setting both colours to white. Once AfterMaterial passes 0.95, the
 * bowl's collider is switched off and removed, and the count goes up. At materialCountLimit, drag
 * is switched off, the Next button comes in and the spoon moves out to (50, 50, 50).
 */
using UnityEngine;
using DG.Tweening;

public class privadexSpoonColl : MonoBehaviour
{
    int materialCount;
    public int materialCountLimit;
    int checkTrigger;

    /// <summary>
    /// checkTrigger counts the overlaps, up on entry and down on exit, so stirring only runs while
    /// something overlaps.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        checkTrigger++;
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (checkTrigger > 0)
        {
            // Only colliders with an AfterMaterial child are stirred, and such a bowl needs a
            // Material child too.
            if (collision.transform.Find("AfterMaterial"))
            {

                collision.transform.Find("AfterMaterial").transform.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, collision.transform.Find("AfterMaterial").transform.GetComponent<SpriteRenderer>().color.a + 0.005f);
                collision.transform.Find("Material").transform.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, collision.transform.Find("Material").transform.GetComponent<SpriteRenderer>().color.a - 0.005f);

                Debug.Log(collision.transform.Find("AfterMaterial").transform.GetComponent<SpriteRenderer>().color.a);
                // Starting from alpha 0, about 191 stay callbacks are needed, since 190 steps of
                // 0.005 reach only 0.95.
                if (collision.transform.Find("AfterMaterial").transform.GetComponent<SpriteRenderer>().color.a > 0.95f)
                {
                    // Disabling the bowl's collider at once, then removing it, stops it counting twice.
                    collision.enabled = false;
                    Destroy(collision.GetComponent<BoxCollider2D>());
                    SoundManager.instance.PlaySingle(SoundManager.instance.niceSounds[Random.Range(0, SoundManager.instance.niceSounds.Length)]); // - Sound

                    PlayHeart1();
                    materialCount++;
                    if (materialCount == materialCountLimit)
                    {
                        Debug.Log("All After Material Completd");
                        Debug.Log(gameObject.name);

                        // Clears IsDragWork on the parent's SimpleDrag, which must be present,
                        // before the spoon moves out.
                        transform.parent.GetComponent<SimpleDrag>().IsDragWork = false;

                        privadexExampleManagerMixing.sharedManager.buttons.transform.Find("BtnNext").GetComponent<BtnInOutManager>().BtnInn();
                        transform.parent.transform.DOLocalMove(new Vector3(50.0f, 50.0f, 50.0f), 0.5f);
                    }
                }
            }
        }     
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        checkTrigger--;
    }

    void PlayHeart1()
    {
        GameObject.Find("Heart1").GetComponent<ParticleSystem>().Play();
    }
}
