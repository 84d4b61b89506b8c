/*
 * Gives the attached light a random intensity from 0 to 3 each time ChangeIntensity is called from
 * outside; this class starts no timer itself.
 */
using Timers;
using UnityEngine;



[RequireComponent(typeof(Light))]
public class RedLightFlicker : MonoBehaviour {

    private Light m_PointLight;
	
    void Start ()
    {
		
        m_PointLight = gameObject.GetComponent<Light>();
    }

    public void ChangeIntensity()
    {
        m_PointLight.intensity = Random.Range(0f, 3f);
    }
}
