/*
 * Makes the attached light flicker to a random intensity from 0 to 3 every 0.1 seconds and
 * destroys this component after 5 seconds.
 */
using Timers;
using UnityEngine;

[RequireComponent(typeof(Light))]
public class BlueLightFlicker : MonoBehaviour
{
  
    private Light m_PointLight;
	
    void Start()
    {
        m_PointLight = gameObject.GetComponent<Light>();
		TimersManager.SetLoopableTimer(this, 0.1f, () => ChangeIntensity());
		TimersManager.SetTimer(this, 5f, () => {Destroy(this);});
    }

    private void ChangeIntensity()
    {
        m_PointLight.intensity = Random.Range(0f, 3f);
    }
}
