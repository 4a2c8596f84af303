/*
 * Places a bus at a saved bus stop when the PlayerPrefs key "changeposition2" is 1, and records
 * the bus's position and rotation in static fields. Start reads BusStop.num (9–16), shows only
 * that stop's arrow, and for 10–16 moves the bus onto the previous stop's marker with a fixed yaw
 * and hides that marker. It then records the bus pose. Other code can set nextpositionsave to
 * true; the next Update clears it and records the bus's current pose again through nextpositions.
 */
using UnityEngine;

[System.Serializable]
public class variablesClass2 : MonoBehaviour
{
	public GameObject Bus;
	/// <summary>
	/// Static, so one saved pose is shared by every instance and lasts across scene loads while the
	/// game runs.
	/// </summary>
	[System.NonSerialized]
	public static Vector3 position;
	[System.NonSerialized]
	public static Quaternion rotation;
	/// <summary>
	/// One-shot request flag: set to true elsewhere, cleared and acted on by the next Update.
	/// </summary>
	[System.NonSerialized]
	public static bool nextpositionsave;
	/// <summary>
	/// Markers for the bus's pose: stop N's marker is used when BusStop.num is N + 1, and is then
	/// deactivated.
	/// </summary>
	public GameObject stop9Position;
	public GameObject stop10Position;
	public GameObject stop11Position;
	public GameObject stop12Position;
	public GameObject stop13Position;
	public GameObject stop14Position;
	public GameObject stop15Position;
	public GameObject stop16Position;
	/// <summary>
	/// In Start only the arrow matching BusStop.num is active; none change when the key is not 1 or
	/// num is outside 9–16.
	/// </summary>
	public GameObject s9Arraow;
	public GameObject s10Arraow;
	public GameObject s11Arraow;
	public GameObject s12Arraow;
	public GameObject s13Arraow;
	public GameObject s14Arraow;
	public GameObject s15Arraow;
	public GameObject s16Arraow;

	public virtual void Start()
	{
		// GetInt returns 0 for a missing key, so nothing moves until the key has been set to 1.
		if (PlayerPrefs.GetInt("changeposition2") == 1)
		{
			// At stop 9 only the arrows change; the bus keeps its pose from the scene.
			if (BusStop.num == 9)
			{
				BusStop.num = 9;
				s9Arraow.SetActive(true);
				s10Arraow.SetActive(false);
				s11Arraow.SetActive(false);
				s12Arraow.SetActive(false);
				s13Arraow.SetActive(false);
				s14Arraow.SetActive(false);
				s15Arraow.SetActive(false);
				s16Arraow.SetActive(false);
			}
			else
			{
				if (BusStop.num == 10)
				{
					BusStop.num = 10;
					s9Arraow.SetActive(false);
					s10Arraow.SetActive(true);
					s11Arraow.SetActive(false);
					s12Arraow.SetActive(false);
					s13Arraow.SetActive(false);
					s14Arraow.SetActive(false);
					s15Arraow.SetActive(false);
					s16Arraow.SetActive(false);
					// Example: num 10 puts the bus at stop9Position facing yaw 90 and hides the
					// stop 9 marker.
					Bus.transform.position = stop9Position.transform.position;
					// Only the Euler y angle is replaced, keeping x and z; Quaternion is a struct,
					// so the edited copy must be written back to transform.rotation.
					Quaternion rot90 = Bus.transform.rotation;
					Vector3 angles = rot90.eulerAngles;
					angles.y = 90;
					rot90.eulerAngles = angles;
					Bus.transform.rotation = rot90;
					stop9Position.SetActive(false);
				}
				else if (BusStop.num == 11)
				{
					BusStop.num = 11;
					s9Arraow.SetActive(false);
					s10Arraow.SetActive(false);
					s11Arraow.SetActive(true);
					s12Arraow.SetActive(false);
					s13Arraow.SetActive(false);
					s14Arraow.SetActive(false);
					s15Arraow.SetActive(false);
					s16Arraow.SetActive(false);
					Bus.transform.position = stop10Position.transform.position;
					Quaternion rot270 = Bus.transform.rotation;
					Vector3 angles = rot270.eulerAngles;
					angles.y = 270;
					rot270.eulerAngles = angles;
					Bus.transform.rotation = rot270;
					stop10Position.SetActive(false);
				}
				else if (BusStop.num == 12)
				{
					BusStop.num = 12;
					s9Arraow.SetActive(false);
					s10Arraow.SetActive(false);
					s11Arraow.SetActive(false);
					s12Arraow.SetActive(true);
					s13Arraow.SetActive(false);
					s14Arraow.SetActive(false);
					s15Arraow.SetActive(false);
					s16Arraow.SetActive(false);
					Bus.transform.position = stop11Position.transform.position;
					Quaternion rot180 = Bus.transform.rotation;
					Vector3 angles = rot180.eulerAngles;
					angles.y = 180;
					rot180.eulerAngles = angles;
					Bus.transform.rotation = rot180;
					stop11Position.SetActive(false);
				}
				else if (BusStop.num == 13)
				{
					BusStop.num = 13;
					s9Arraow.SetActive(false);
					s10Arraow.SetActive(false);
					s11Arraow.SetActive(false);
					s12Arraow.SetActive(false);
					s13Arraow.SetActive(true);
					s14Arraow.SetActive(false);
					s15Arraow.SetActive(false);
					s16Arraow.SetActive(false);
					Bus.transform.position = stop12Position.transform.position;
					Quaternion rot0 = Bus.transform.rotation;
					Vector3 angles = rot0.eulerAngles;
					angles.y = 0;
					rot0.eulerAngles = angles;
					Bus.transform.rotation = rot0;
					stop12Position.SetActive(false);
				}
				else if (BusStop.num == 14)
				{
					BusStop.num = 14;
					s9Arraow.SetActive(false);
					s10Arraow.SetActive(false);
					s11Arraow.SetActive(false);
					s12Arraow.SetActive(false);
					s13Arraow.SetActive(false);
					s14Arraow.SetActive(true);
					s15Arraow.SetActive(false);
					s16Arraow.SetActive(false);
					Bus.transform.position = stop13Position.transform.position;
					Quaternion rot180 = Bus.transform.rotation;
					Vector3 angles = rot180.eulerAngles;
					angles.y = 180;
					rot180.eulerAngles = angles;
					Bus.transform.rotation = rot180;
					stop13Position.SetActive(false);
				}
				else if (BusStop.num == 15)
				{
					BusStop.num = 15;
					s9Arraow.SetActive(false);
					s10Arraow.SetActive(false);
					s11Arraow.SetActive(false);
					s12Arraow.SetActive(false);
					s13Arraow.SetActive(false);
					s14Arraow.SetActive(false);
					s15Arraow.SetActive(true);
					s16Arraow.SetActive(false);
					Bus.transform.position = stop14Position.transform.position;
					Quaternion rotn90 = Bus.transform.rotation;
					Vector3 angles = rotn90.eulerAngles;
					// A yaw of -90 gives the same facing as 270; reading eulerAngles back yields
					// 270.
					angles.y = -90;
					rotn90.eulerAngles = angles;
					Bus.transform.rotation = rotn90;
					stop14Position.SetActive(false);
				}
				else if (BusStop.num == 16)
				{
					BusStop.num = 16;
					s9Arraow.SetActive(false);
					s10Arraow.SetActive(false);
					s11Arraow.SetActive(false);
					s12Arraow.SetActive(false);
					s13Arraow.SetActive(false);
					s14Arraow.SetActive(false);
					s15Arraow.SetActive(false);
					s16Arraow.SetActive(true);
					Bus.transform.position = stop15Position.transform.position;
					Quaternion rotn90 = Bus.transform.rotation;
					Vector3 angles = rotn90.eulerAngles;
					angles.y = -90;
					rotn90.eulerAngles = angles;
					Bus.transform.rotation = rotn90;
					stop15Position.SetActive(false);
				}
			}
			// Recorded after the move, so the saved pose is the restored one; for a num outside
			// 9–16 the scene pose is recorded.
			position = Bus.transform.position;
			rotation = Bus.transform.rotation;
			nextpositionsave = false;
		}
		else
		{
			// Without the key, the bus's pose as placed in the scene becomes the saved pose.
			position = Bus.transform.position;
			rotation = Bus.transform.rotation;
			nextpositionsave = false;
		}
	}

	/// <summary>
	/// Overwrites the shared static pose with the bus's current transform; Update calls it on
	/// request.
	/// </summary>
	public virtual void nextpositions()
	{
		position = Bus.transform.position;
		rotation = Bus.transform.rotation;
	}

	public virtual void Update()
	{
		if (nextpositionsave)
		{
			// Cleared first, so each request saves once; setting the flag again triggers another
			// save on the following frame.
			nextpositionsave = false;
			nextpositions();
		}
	}

}
