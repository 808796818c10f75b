/*
 * Keeps a sword object on the player and, when WieldSword is called, attaches it to the left hand
 * with its hitbox enabled for 0.8 seconds until SheathSword stows it again. While the hitbox is
 * on, objects tagged MobileEnemy that touch the blade die through their own death method or are
 * destroyed. Sheathing clears PirateAttack.AttackUp, so a PirateAttack must exist in the scene.
 */
using UnityEngine;

public class SwordController : MonoBehaviour {

	private PirateAttack pirateAttack;
	private LeftHand hand;
	private PlayerController player;

	private bool swordDrawn;
	private BoxCollider2D boxCol;

	/// <summary>
	/// Stowed angle of -150 degrees on z for a right-facing player.
	/// </summary>
	private Quaternion storeRot = Quaternion.Euler(0, 0, -150);

	// Use this for initialization
	void Start () {
		boxCol = GetComponent <BoxCollider2D> ();
		pirateAttack = FindObjectOfType<PirateAttack> ();
		hand = FindObjectOfType <LeftHand>();
		player = FindObjectOfType <PlayerController>();
		transform.rotation = storeRot;
		boxCol.enabled = false;
	}

	// Update is called once per frame
	void Update () {

		if (swordDrawn) {
			transform.position = hand.transform.position;
			// Offsets the blade 100 degrees from the hand's z rotation while it follows the hand.
			transform.rotation = Quaternion.Euler(0f, 0f, hand.transform.eulerAngles.z+100f);
		}

		else {
			transform.position = player.transform.position;
		}
		
	}

	public void WieldSword () {
		print ("this ran");
		swordDrawn = true;
		// A negative x scale means the player faces left, so the sword is mirrored on y to match.
		if (player.transform.localScale.x < 0) {
			transform.localScale = new Vector3 (1, -1, 1);
		}
		boxCol.enabled = true;
		Invoke ("SheathSword", 0.8f);
	}
		

	void SheathSword () {
		pirateAttack = FindObjectOfType<PirateAttack> ();
		swordDrawn = false;

		if (player.transform.localScale.x < 0) {
			transform.localScale = new Vector3 (-1, 1, 1);
			// Facing left, the stowed sword is mirrored on x and turned to +150 degrees, the
			// reverse of storeRot.
			transform.rotation = Quaternion.Euler (0f, 0f, 150f);
		} 
		else 
		{
			transform.rotation = storeRot;
		}
		boxCol.enabled = false;
		pirateAttack.AttackUp = false;
	}

	private void OnTriggerEnter2D(Collider2D collision) {
		if (collision.gameObject.tag == "MobileEnemy") {
			BasicEnemy basicEnemy = collision.gameObject.GetComponent <BasicEnemy> ();
			AdvancedEnemy pirateEnemy = collision.gameObject.GetComponent <AdvancedEnemy> ();

			// BasicEnemy is checked before AdvancedEnemy, so an object with both components only
			// gets DeathTrigger.
			if (basicEnemy) {
				basicEnemy.DeathTrigger ();
			} 
			else if (pirateEnemy) {
				pirateEnemy.PirateDeath ();
			} 
			else {
				Destroy (collision.gameObject);
			}
		}
	}


}
