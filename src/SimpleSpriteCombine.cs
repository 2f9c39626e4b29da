/*
 * An empty component that is listed in the Add Component menu.
 */
using UnityEngine;

[AddComponentMenu("Simple Sprite Combine")]
public class SimpleSpriteCombine : MonoBehaviour {

}
