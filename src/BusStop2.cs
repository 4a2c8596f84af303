using UnityEngine;
/// <summary>
/// The stop flag of GamePlayPanal2's levels: BusHitted holds its clock while it is true.
/// </summary>
[System.Serializable]
public class BusStop2 : MonoBehaviour {
	public static bool BusHitted;
}
