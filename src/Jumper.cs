/*
 * Bystander ragdoll that grabs the tub. On touching a Player-tagged collider, it parents itself to
 * that collider, freezes and disables its ragdoll parts, and pins itself with a HingeJoint2D where
 * a line to the tub meets the Bath layer. Once the ragdoll is later unparented above y = 0, Update
 * adds a ManControl, whose enabling launches it away.
 */
using UnityEngine;

public class Jumper : MonoBehaviour 
{
	public Jumper SelfRagdol;
	private bool m_beenTriggered;
	private Jumper[] m_limbs;

	// Use this for initialization
	void Start () {
        m_limbs = SelfRagdol.GetComponentsInChildren<Jumper>();
	}
	
	// Update is called once per frame
	void Update () 
	{
        if (SelfRagdol.gameObject.transform.position.y >= 0f &&
            SelfRagdol.transform.parent == null &&
            m_beenTriggered) {
			print ("Yay!");
            ManControl man = SelfRagdol.gameObject.AddComponent<ManControl>();
            man.enabled = true;
            SelfRagdol.collider2D.isTrigger = false;
		}
	}

    public void LaunchJumper(float ForceX) 
    {
        rigidbody2D.AddForce(new Vector2(ForceX, 0));
    }

	void OnTriggerEnter2D(Collider2D col) 
    {

        // Ignore me if I'm disabled
        if (!this.enabled)
            return;

		if (col.tag == "Player"){
            Scoring.NumAttatchedPeople += 1;
			// Parenting the root makes the whole jumper ride with the bathtub until
			// BathtubController.Hit clears SelfRagdol's parent.
			transform.root.parent = col.transform;
            m_beenTriggered = true;

            // Change jumper layer
            SelfRagdol.gameObject.layer = LayerMask.NameToLayer("rgbhnbcdol2d");
            SelfRagdol.rigidbody2D.velocity = Vector2.zero;
            // Disabled Jumpers return early from their trigger handler, so the ragdoll and its
            // limbs cannot attach a second time.
            SelfRagdol.enabled = false;
            foreach (Jumper limb in m_limbs)
            {
                limb.rigidbody2D.velocity = Vector2.zero;
                limb.gameObject.layer = LayerMask.NameToLayer("rgbhnbcdol2d");
                limb.enabled = false;
            }

            // Add connection to bathtub's ridgidboy
            HingeJoint2D HJ = this.gameObject.AddComponent<HingeJoint2D>();
            HJ.collideConnected = false;
            HJ.connectedBody = col.rigidbody2D;

            RaycastHit2D hit = Physics2D.Linecast(transform.position, col.transform.position, 1 << LayerMask.NameToLayer("Bath"));

            // Both anchors are the same hit point, expressed in each body's local space, so the
            // joint holds where contact was found.
            HJ.anchor = transform.InverseTransformPoint(hit.point.x, hit.point.y, transform.position.z);
            HJ.connectedAnchor = col.transform.InverseTransformPoint(hit.point.x, hit.point.y, col.transform.position.z);
            HJ.useLimits = false;

			print ("Holding!");
		}
	}

}
