using UnityEngine;
/// <summary>
/// A bus stop of missions 1 to 16: num is the mission being driven, which the level panel advances,
/// and BusHitted holds GamePlayPanal's clock while it is true.
/// </summary>
[System.Serializable]
public class BusStop : MonoBehaviour {
	public static int num;
	public static bool BusHitted;
}
