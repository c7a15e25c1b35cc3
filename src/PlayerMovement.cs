/*
 * Moves a 2D player with forces from the horizontal axis or from SetH calls. It jumps only when a
 * linecast to either ground check point hits the Ground layer, and it tracks lives, collected
 * items and a respawn checkpoint. Update runs a small landing state: a jump sets lookForGrounded,
 * falling faster than 1 unit per second sets isLanding and fires the land trigger, and touching
 * ground clears both. Losing a life teleports the player to the last checkpoint; reaching zero
 * lives loads the game-over scene. Clips play only while MenuButton.soundIsOn is true.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {

	public Transform groundCheck1;
	public Transform groundCheck2;
	public float h;
	private bool receivedKey;
	public Transform heroResetObj;

	public AudioClip grageaAudio;
	public AudioClip jumpAudio;
	public AudioClip playerRespawnAudio;
	public AudioClip playerGetLiveAudio;
    public AudioClip checkpointAudio;
    public AudioClip shootAudio;
    public AudioClip bastonSound;
    public AudioClip killEnemyAudio;
	public Animator anim;
	SpriteRenderer sprite;
	public Sprite jumpLand;

    public Transform bulletStartPst;

    public float jumpForce = 150000f;
	public float moveForce = 150000f;
	public float maxSpeed = 5f;
	public bool lookForGrounded;
	public bool isLanding;
	private bool	move;
	private Vector3 heroResetPst;
	public GameObject checkpointLbl;
	public GameObject bulletPrefab;
	private bool faceRight = true;

	public int lives = 3;
	/// <summary>
	/// While true, Jump and SetH do nothing; it is set for 0.2 seconds after a life is lost.
	/// </summary>
	private bool	ignoreMov;
	public UILabel livesLbl;
	public UILabel grageasLbl;

	// Use this for initialization
	void Start () {
		heroResetPst = heroResetObj.position;
		sprite = GetComponent<SpriteRenderer>();
	}

	/// <summary>
	/// Called by message from a kill zone; a life is lost only if the player stands on Ground at
	/// that moment.
	/// </summary>
	void KillIfGrounded() {
		bool grounded = (Physics2D.Linecast(transform.position, groundCheck1.position, 1 << LayerMask.NameToLayer("Ground"))) 
						|| (Physics2D.Linecast(transform.position, groundCheck2.position, 1 << LayerMask.NameToLayer("Ground")));
		if (grounded) {
			ChangeLives(-1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown("Jump")) {
			Jump();
		}

		if (lookForGrounded) {
			if (isLanding) {
				bool grounded = (Physics2D.Linecast(transform.position, groundCheck1.position, 1 << LayerMask.NameToLayer("Ground"))) 
								|| (Physics2D.Linecast(transform.position, groundCheck2.position, 1 << LayerMask.NameToLayer("Ground")));
				if (grounded) {
					lookForGrounded = false;
					isLanding = false;
					anim.SetBool("Grounded", true);
				}
			} else {
				// A vertical velocity below -1 means the player is falling, which starts the
				// landing phase.
				if (rigidbody2D.velocity.y < -1) {
					isLanding = true;
					anim.SetTrigger("land");
				}
			}
		}

	}

	void FixedUpdate(){
		// Key input sets h on every physics step, but releasing the key sets it to 0 only once, so
		// SetH calls from elsewhere are not reset while no key is held.
		if (Mathf.Abs(Input.GetAxis("Horizontal")) > 0) {
			receivedKey = true;
			SetH(Sign(Input.GetAxis("Horizontal")));
		} else {
			if (receivedKey) {
				receivedKey = false;
				SetH(0);
			}
		}
		if (move) {
			Vector2 force = Vector2.right * h * moveForce * Time.deltaTime;
			rigidbody2D.AddForce(force);
		}

		if (Mathf.Abs(rigidbody2D.velocity.x) > maxSpeed) {
			rigidbody2D.velocity = new Vector2(Mathf.Sign(rigidbody2D.velocity.x) * maxSpeed, rigidbody2D.velocity.y);
		}
	}

	public void Jump() {
		if (ignoreMov) return;
		bool grounded = (Physics2D.Linecast(transform.position, groundCheck1.position, 1 << LayerMask.NameToLayer("Ground"))) 
						|| (Physics2D.Linecast(transform.position, groundCheck2.position, 1 << LayerMask.NameToLayer("Ground")));
		if (grounded) {
			anim.SetBool("Grounded", false);
			if (MenuButton.soundIsOn) {
				audio.PlayOneShot(jumpAudio);
			}
			rigidbody2D.AddForce(new Vector2(0, jumpForce));
			lookForGrounded = true;
		}
	}

    public void PlayKillEnemySound()
    {
        if (MenuButton.soundIsOn)
        {
            audio.PlayOneShot(killEnemyAudio);
        }
    }

    public void Shoot() {
        if (MenuButton.soundIsOn)
        {
		    audio.PlayOneShot(shootAudio);
        }
        // Fires only if no Ground collider lies within 7 units of a point 10 units below the
        // bullet start; the shot sound plays either way.
        Collider2D noShootArea = Physics2D.OverlapCircle(bulletStartPst.transform.position + new Vector3(0f,-10f,0f), 7f, 1 << LayerMask.NameToLayer("Ground"));
		if (!noShootArea) {
			GameObject bullet = Instantiate(bulletPrefab, bulletStartPst.position, Quaternion.identity) as GameObject;
			bullet.SendMessage("SetDirection", faceRight ? 1 : -1);
		}
	}

	public void SetH(int _h) {
		if (ignoreMov) return;
		h = _h;
		if (_h == 0) {
			move = false;
			anim.SetFloat("Speed", 0);
		} else {
			move = true;
			anim.SetFloat("Speed", 1);
			// Flips only when the requested direction differs from the way the player faces.
			if ((_h==-1) && faceRight) {
				Flip();
			} else if ((_h==1) && !faceRight) {
				Flip();
			}
		}
	}

	public void SetHeroResetPst(Transform pst) {
        if (MenuButton.soundIsOn)
        {	
            audio.PlayOneShot(checkpointAudio);
        }
		heroResetPst = pst.position;
		checkpointLbl.SetActive(true);
		Invoke("DisableCheckpoint", 2);
	}

	void DisableCheckpoint() {
		checkpointLbl.SetActive(false);
	}

	void ResetColor() {
		sprite.color = Color.white;
	}

	/// <summary>
	/// A negative amount counts as a hit and respawns the player; a positive amount plays the
	/// extra-life clip.
	/// </summary>
	void ChangeLives(int amount) {
		lives += amount;
		if (amount < 0) {
			anim.SetFloat("Speed", 0);
            if (MenuButton.soundIsOn)
            {
                audio.PlayOneShot(playerRespawnAudio);
            }
		}
		if (lives <= 0) {
			Application.LoadLevel(GameConfig.gameOver);
		} else {
			livesLbl.text = "x " + lives;
			if (amount < 0) {
				rigidbody2D.velocity = Vector2.zero;
				transform.position = heroResetPst;
				ignoreMov = true;
				move = false;
				Color color = sprite.color;
				color.a = 0.4f;
				sprite.color = color;
				// Movement returns after 0.2 seconds, while the 0.4 alpha stays until ResetColor
				// runs at 0.75 seconds.
				Invoke("CancelMovIgnore", 0.2f);
				Invoke("ResetColor", 0.75f);
			} else {
                if (MenuButton.soundIsOn)
                {
				    audio.PlayOneShot(playerGetLiveAudio);
                } 
			}
		}
	}

	public int grageas = 0;

	void AddGragea(){        
        if (MenuButton.soundIsOn)
        {
		    audio.PlayOneShot(grageaAudio);
        }
		grageas++;
		grageasLbl.text = "x " + grageas;
	}

	void CancelMovIgnore() {
		ignoreMov = false;
	}

	void Flip() {
		faceRight = !faceRight;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}

	/// <summary>
	/// Unlike Mathf.Sign, this returns 0 for 0, which SetH treats as stop.
	/// </summary>
	static int Sign(float number) {
		return (number < 0) ? -1 : (number > 0) ? 1 : 0;
	}

}
