/*
 * Holds an inspector-set array of Structures values and has no behaviour of its own.
 */
using UnityEngine;

public class Balance : MonoBehaviour {
	
	public Structures[] tip;

}
