// Scene 5, tools: the components no game scene uses.
using UnityEngine;
using static Build;

public static partial class Scenes
{
    public static void Tools()
    {
        Common();
    }
}
