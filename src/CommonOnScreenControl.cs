/*
 * An empty MonoBehaviour with only an explicit parameterless constructor.
 */
using CnControls;
using UnityEngine;
using UnityEngine.EventSystems;

public class CommonOnScreenControl : MonoBehaviour
{
    public CommonOnScreenControl()
    {
    }
}
