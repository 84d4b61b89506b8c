/*
 * Registers the list of timers set in the inspector with TimersManager at Start, under this
 * component.
 */
using System.Collections.Generic;
using Timers;
using UnityEngine;



public class GUI_TimersList : MonoBehaviour
{

    public List<Timer> Timers = new List<Timer>();

    protected virtual void Start()
    {
        TimersManager.AddTimers(this, Timers);
    }
}
