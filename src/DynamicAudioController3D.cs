/*
 * Collects collision contacts on a Rigidbody and sorts them into impacts and slides. It decides by
 * how the body's velocity at each point meets the contact normal. Impacts are averaged per
 * collision callback and summed in local space. FixedUpdate releases them through onContact, at
 * most once per randomly varied interval. Slide position and velocity are smoothed toward each new
 * sample and decay toward zero every frame, and consumers read both through the local-space
 * getters.
 */
using UnityEngine;

public class DynamicAudioController3D : MonoBehaviour {
	
	[Header("Handling & behavior")]
    public Transform centerOfMass;
  
    /// <summary>
    /// Gates all collision handling, slide updates and contact dispatch; DynamicAudio3D sets it
    /// true in OnEnable.
    /// </summary>
    public bool doContact;

    ////////////////////////////////////////////////
    // Callbacks
    ////////////////////////////////////////////////
    public delegate void OnContact ();

    public OnContact onContact;

    public delegate void OnSlide ();

    public OnSlide onSlide;

    ////////////////////////////////////////////////
    // Global getters
    ////////////////////////////////////////////////

    public static DynamicAudioController3D current;

    public Vector3 localContactPosition { get { return m_sumContactPosition; }}
    public Vector3 localContactVelocity { get { return m_sumContactVelocity; }}
    public bool     isHardContact { get { return m_sumContactHardness >= 0; }}

    public Vector3 localSlidePosition { get { return m_localSlidePosition; } }
    public Vector3 localSlideVelocity { get { return m_localSlideVelocity; } }
    public bool     isHardSlide { get { return m_localSlideHardness >= 0; } }

    public Transform cachedTransform { get { return m_transform; } }

	
	
	private Transform 	m_transform;
			Rigidbody 	m_rigidbody;
			float 		m_speed;
	public	float 		m_speedAngle;
	
	
	private int 		m_sumContactCount = 0;
			int 		m_sumContactHardness = 0;
			Vector3 	m_sumContactPosition = Vector3.zero;
			Vector3 	m_sumContactVelocity = Vector3.zero;
			float 		m_lastContactTime; 


			int 		m_localSlideHardness = 0;
			Vector3 	m_localSlidePosition = Vector3.zero;
			Vector3 	m_localSlideVelocity = Vector3.zero;
	
	public	float	contactThreeshold = 0.6f;
  	public	float	contactInterval = 0.2f;
  	public	float	contactIntervalRandom = 0.4f;
  	public	float 	contactMinSpeed = 2f;
  
	
		
		
	void OnEnable () {
		m_transform = GetComponent<Transform>();
		m_rigidbody = GetComponent<Rigidbody>();
        // Caps the body's spin rate and the speed at which overlaps are pushed apart.
        m_rigidbody.maxAngularVelocity = 14f;
        m_rigidbody.maxDepenetrationVelocity = 8f;
        // Rigidbody.centerOfMass is in local space, hence the conversion from the marker's world
        // position.
        if (centerOfMass) m_rigidbody.centerOfMass = m_transform.InverseTransformPoint(centerOfMass.position);
	}
	
	void OnCollisionEnter (Collision collision) {
		if (doContact)
			DoContact(collision, true);
	}
	
	/// <summary>
	/// Ongoing contacts pass false, so they count as impacts only when the point velocity drives
	/// into the normal faster than contactThreeshold.
	/// </summary>
	void OnCollisionStay (Collision collision) {
		if (doContact)
			DoContact(collision, false);
	
	}
	
	void Update () {
		// Passing zero velocity each frame sends UpdateSlide to its decay branch, so slide speed
		// fades once collisions stop supplying samples.
		if (doContact)
			UpdateSlide(Vector3.zero, Vector3.zero, m_localSlideHardness);
	}
	
	void FixedUpdate () {
		m_speed = Vector3.Dot(m_rigidbody.velocity, m_transform.forward);
		// The angle from 0 to 180 gets the sign of the forward speed, so moving backwards gives a
		// negative value.
		m_speedAngle = Vector3.Angle(m_rigidbody.velocity, m_transform.forward) * Mathf.Sign(m_speed);
		
		if (doContact) {
			HandleContacts();
		}
	}
	
	void DoContact (Collision col, bool forceContact) {
		
		int    sumContactCount  	= 0;
		Vector3 sumContactPosition 	= Vector3.zero;
		Vector3 sumContactVelocity 	= Vector3.zero;
		int	   sumContactHardness 	= 0;
		
		int    sumSlideCount 		= 0;
		Vector3 sumSlidePosition  	= Vector3.zero;
		Vector3 sumSlideVelocity	= Vector3.zero;
		int    sumSlideHardness		= 0;
		
		// Comparing squared magnitudes avoids a square root for each contact.
		var contactMinSpeedsqr = contactMinSpeed*contactMinSpeed;
		foreach (var contact in col.contacts) {
			
			var localVelocity = m_rigidbody.GetPointVelocity(contact.point);
			var dot = Vector3.Dot(localVelocity, contact.normal);
			
				// With a threshold of 0.6, a dot of -1.0 is an impact, 0.2 is a slide, and 0.8
				// (moving away) is ignored. On entry a contact also counts as an impact when
				// relative speed exceeds contactMinSpeed.
				if (dot < -contactThreeshold || (forceContact && col.relativeVelocity.sqrMagnitude > contactMinSpeedsqr)) {
					
					
					sumContactCount++;				
					sumContactPosition += contact.point;
					// Uses the collision's relative velocity, which is the same for every point,
					// while slides use the body's own point velocity.
					sumContactVelocity += col.relativeVelocity;
					
				} else if (dot < contactThreeshold) {
	
					
					sumSlideCount++;
					sumSlidePosition += contact.point;
					sumSlideVelocity += localVelocity;
					
				}
				
		}
		

		// The world-space mean is stored in local space so it stays valid if the body moves before
		// dispatch; m_sumContactCount counts callbacks, not points.
		if (sumContactCount > 0) {
			float contactMul = 1f / sumContactCount;
			sumContactPosition *= contactMul;
			sumContactVelocity *= contactMul;

			
			m_sumContactCount ++;
			m_sumContactPosition += m_transform.InverseTransformPoint(sumContactPosition);
			m_sumContactVelocity += m_transform.InverseTransformDirection(sumContactVelocity);
			m_sumContactHardness += sumContactHardness;
			
			

		}
		
		if (sumSlideCount > 0) {
			float slideMul = 1f / sumSlideCount;
			sumSlidePosition *= slideMul;
			sumSlideVelocity *= slideMul;
			
			UpdateSlide(m_transform.InverseTransformPoint(sumSlidePosition), m_transform.InverseTransformDirection(sumSlideVelocity), sumSlideHardness);
		}
		
		}
	
	private void HandleContacts () {
		// With the defaults, m_lastContactTime is set to now plus or minus 0.08 s, so the next
		// dispatch comes 0.12 to 0.28 s later.
		if (Time.time - m_lastContactTime >= contactInterval && m_sumContactCount > 0) {
			
			// Turns the sum of per-callback means into an overall mean before handlers read it
			// through the getters.
			float contactMul = 1f / m_sumContactCount;
			m_sumContactPosition *= contactMul;
			m_sumContactVelocity *= contactMul;
			
			if (onContact != null) {
				current = this;
				onContact();
				current = null;
			}
			
			
			m_sumContactCount = 0;
			m_sumContactHardness = 0;
			m_sumContactPosition = Vector3.zero;
			m_sumContactVelocity = Vector3.zero;
			m_lastContactTime = Time.time + contactInterval * Random.Range(-contactIntervalRandom, contactIntervalRandom);
		}
	}
	
	/// <summary>
	/// Smoothing scales with the frame delta: at 1/60 s, velocity moves a third of the way to the
	/// sample and position a sixth.
	/// </summary>
	private void UpdateSlide (Vector3 slidePosition, Vector3 slideVel, int slideHardness) {
		if (slideVel.sqrMagnitude > 0.001f) {
			m_localSlidePosition = Vector3.Lerp(m_localSlidePosition, slidePosition, 10f * Time.deltaTime);
			m_localSlideVelocity = Vector3.Lerp(m_localSlideVelocity, slideVel, 20f * Time.deltaTime);
			// Hardness changes only on a real sample; the decay branch keeps the last value.
			m_localSlideHardness = slideHardness;
		} else {
			m_localSlideVelocity = Vector3.Lerp(m_localSlideVelocity, Vector3.zero, 10f * Time.deltaTime);	
		}
	}
}
