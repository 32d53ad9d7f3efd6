using UnityEngine;

/// <summary>
/// Counts the field pieces that the tractor has passed over (see Task2).
/// </summary>
public class Task2_Controler : MonoBehaviour {

	public int Counter;
}
