/*
 * An attribute with no members, applied to fields such as MeshSpriteSorting.sortingLayer.
 */
using UnityEngine;

namespace RalbeDor {
	public class SortingLayerAttribute : PropertyAttribute {

	}
}
