using UnityEngine;

/// <summary>
/// Starts the cheese particles on press over a Grater collider and stops them on release over it.
/// </summary>
public class privadexPlayCheeseParticles : MonoBehaviour
{
   

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 rayPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // A 2D ray from the pointer's world point finds the collider under the pointer.
            RaycastHit2D hit = Physics2D.Raycast(rayPos, Vector3.forward);
            if (hit.collider)
                Debug.Log(hit.collider.name);
            if (hit.collider && hit.collider.tag == "Grater")
            {
                transform.Find("CheeseParticles").GetComponent<ParticleSystem>().Play();
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            Vector2 rayPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast(rayPos, Vector3.forward);
            // The stop also needs the release to be over the grater, so releasing elsewhere leaves
            // the particles playing.
            if (hit.collider && hit.collider.tag == "Grater")
            {
                transform.Find("CheeseParticles").GetComponent<ParticleSystem>().Stop();
            }
        }
    }
}
