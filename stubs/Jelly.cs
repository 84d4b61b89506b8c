// Stand-in for the 2DxFX jelly shader effect (_2dxFX_Jelly): only its inherited "enabled" is used.
using UnityEngine;

public class _2dxFX_Jelly : MonoBehaviour
{
}
