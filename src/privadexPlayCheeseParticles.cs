using UnityEngine;

/// <summary>
/// Starts the cheese particles on press over a Grater collider and stops them on release.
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
            // Any release stops the particles, wherever the pointer is.
            transform.Find("CheeseParticles").GetComponent<ParticleSystem>().Stop();
        }
    }
}
