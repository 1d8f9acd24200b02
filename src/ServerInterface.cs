/*
 * Component with empty Start and Update; it does nothing at runtime.
 */
using UnityEngine;
using ObnoTro;

public class ServerInterface : MonoBehaviour {
	void Start () {
	}
	
	void Update () {
	}
}
