// Scene 2, bread cutting.
using UnityEngine;
using static Build;

public static partial class Scenes
{
    public static void BreadCutting()
    {
        Common();
    }
}
