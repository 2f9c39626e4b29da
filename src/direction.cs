/*
 * A component whose Start and Update methods do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class direction : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
