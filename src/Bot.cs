/*
 * Hovers a rigidbody on raycast thrusters. Each thruster that finds ground below it within
 * thrusterDistance pushes along its up axis, harder the closer the ground is. Drag starts at zero
 * and the saved value returns once height drops below parachuteHeight.
 */
using UnityEngine;

public class Bot : MonoBehaviour
{
    public float thrusterStrength, thrusterDistance, additionalMass;
    public float parachuteHeight = 50;
	public Transform[] thrusters;
	
	float tempDrag;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
		tempDrag = rigidbody.drag;
		rigidbody.drag = 0;
    }
	
	void FixedUpdate()
	{
		RaycastHit h;
		foreach(Transform t in thrusters)
		{
			if(Physics.Raycast(t.position, t.up * -1, out h, thrusterDistance))
			{
				Vector3 thruster;
				// With thrusterDistance 4 and ground at 1, forceScale is 0.75.
				float forceScale = 1-(h.distance / thrusterDistance);
				thruster = t.up * thrusterStrength * forceScale;
				thruster *=	(Time.deltaTime) * (rigidbody.mass+additionalMass);
				rigidbody.AddForceAtPosition(thruster, t.position);
			}
		}
		
		if(transform.position.y < parachuteHeight)
		{
			rigidbody.drag = tempDrag;
		}
	}

}
