using UnityEngine;
/// <summary>
/// The bus's controller. The pedals send Race, NotRace and Brake with true on press and false on
/// release; Update turns the held pedals into the Rigidbody's velocity along the bus's heading.
/// With no pedal held the bus keeps its speed.
/// </summary>
[System.Serializable]
public class CarControl : MonoBehaviour {
	public float acceleration=5;
	public float topSpeed=20;
	public float braking=10;
	public bool race;
	public bool notRace;
	public bool brake;
	
	public virtual void Race(bool pressed)
	{
		race=pressed;
	}
	
	public virtual void NotRace(bool pressed)
	{
		notRace=pressed;
	}
	
	public virtual void Brake(bool pressed)
	{
		brake=pressed;
	}
	
	public virtual void Update()
	{
		Rigidbody body=gameObject.rigidbody;
		Vector3 forward=gameObject.transform.forward;
		// Signed speed along the heading: below 0 while going backwards.
		float speed=Vector3.Dot(body.velocity,forward);
		float pedal=(race?1:0)-(notRace?1:0);
		speed=Mathf.Clamp(speed+pedal*acceleration*Time.deltaTime,-topSpeed,topSpeed);
		if(brake)
		{
			speed=Mathf.MoveTowards(speed,0,braking*Time.deltaTime);
		}
		body.velocity=forward*speed;
	}
}
