/*
 * Copies the inspector-set sorting layer id and order onto targetRenderer once in Start, so later
 * field changes are not applied at runtime.
 */
using UnityEngine;
using RalbeDor;

[AddComponentMenu("Mesh Sprite Sorting")]
public class MeshSpriteSorting : MonoBehaviour {
    [SortingLayer]
    [Tooltip("Sprite sorting layer.")]
    public int sortingLayer;
    public Renderer targetRenderer;

    [Header("Sort Settings")]
    [Tooltip("Sprite sorting order.")]
    public int sortingOrder = -1000000000;

    void Start()
    {
        targetRenderer.sortingLayerID = sortingLayer;
        targetRenderer.sortingOrder = sortingOrder;
    }
}
