// Scene 4, slice cutting and eating.
using UnityEngine;
using static Build;

public static partial class Scenes
{
    public static void SliceCutting()
    {
        Common();
    }
}
