/*
 * Each frame, moves the object to the pointer's world x and y; z stays 0, the default of the new
 * Vector3.
 */
using UnityEngine;

public class privadexDrag : MonoBehaviour
{

    void Update()
    {
        Vector3 _position = new Vector3();
        _position.x = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
        _position.y = Camera.main.ScreenToWorldPoint(Input.mousePosition).y;

        Debug.Log(Camera.main.ScreenToWorldPoint(Input.mousePosition));
        gameObject.transform.position = _position;

    }
}
