/*
 * Holds the cycle length in seconds that BaseInfrastructure waits between its road checks.
 */
using UnityEngine;

public class BalanceInfrastructure : MonoBehaviour {
	
	public float timeLine;
	
}
