/*
 * Drives a 2D platformer character. FixedUpdate samples ground and wall overlap areas, reads
 * input, applies wall sticking, drag and speed limits, then sets velocity and facing; Update
 * handles jump presses, early jump release, death and hit-point changes. Damage and healing arrive
 * as messages that only set flags, which Update applies on its next run.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

		// Controller Stuff
		public float maxSpeed = 12f;
		public float originalMaxSpeed = 12f;
		public bool facingRight;
		public int hitPoints = 1;
		public float jumpForce = 18f;

		private Vector2 lastPosition;
		private Animator anim;
		private bool invulnerable;
		private float move;
		private float movement;
	
		private bool grounded;
		public bool wallSlide;
		private bool letGoOfJump = true;
		public bool jumping = false;
		public Transform groundCheckTop;
		public Transform groundCheckBottom;
		public Transform wallCheckTop;
		public Transform wallCheckBottom;
		public LayerMask whatIsGround;
		/// <summary>
		/// Counts physics steps the stick is held away from a wall while wall sliding; below 10,
		/// horizontal input is ignored.
		/// </summary>
		private int onWallTime;

		public LayerMask whatIsEnemy;

		// Hit Point Stuff
		private bool removeHitPoint = false;
		/// <summary>
		/// Pending hit-point changes, set by the message handlers and applied once, then cleared,
		/// in Update.
		/// </summary>
		private bool addHitPoint = false;
		private bool addMaxHitPoint = false;
		private int maxHitPoints;

		// Death Stuff
		public GameObject[] gibs;
		public GameObject[] randomGibs;
		public float wallSlideFrictionFactor = 0.94f;

		// Sounds
		public GameObject fartGib;
		private AudioSource hitSomethingSource;
		public AudioClip hitSomethingClip;
		private AudioSource fartSource;
		public AudioClip fartClip;
		public GameObject dieSoundObject;
		private bool canPlayHit = true;

		void Awake () {
		}

		/// <summary>
		/// Places the player at the object named SpawnPoint, resets hit points to 1 and creates two
		/// AudioSources at the saved sound-effect volume.
		/// </summary>
		void Start () {
				originalMaxSpeed = maxSpeed;
				maxHitPoints = 1;
		transform.position = GameObject.Find ("SpawnPoint").transform.position;
				rigidbody2D.inertia = 0.1f;
				Physics2D.IgnoreLayerCollision(1, 1);
				Physics2D.IgnoreLayerCollision(1, 9);
				Physics2D.IgnoreLayerCollision(1, 10);
				anim = GetComponent<Animator>();
				movement = 0f;
				hitPoints = 1;
				invulnerable = false;
				dieSoundObject.GetComponent<AudioSource>().volume = UserData.Instance().sfxVolume;

				hitSomethingSource = gameObject.AddComponent("AudioSource") as AudioSource;
				hitSomethingSource.clip = hitSomethingClip;
				hitSomethingSource.loop = false;
				hitSomethingSource.priority = 200;
				hitSomethingSource.volume = UserData.Instance().sfxVolume;
				hitSomethingSource.pitch = 1.0f;

				fartSource = gameObject.AddComponent("AudioSource") as AudioSource;
				fartSource.clip = fartClip;
				fartSource.loop = false;
				fartSource.priority = 200;
				fartSource.volume = UserData.Instance().sfxVolume;
				fartSource.pitch = 1.0f;
		}

		void FixedUpdate () { 
		// All movement logic runs only at a time scale of exactly 1, so it halts while time is
		// scaled, for example at 0.
		if (Time.timeScale == 1) {
						grounded = Physics2D.OverlapArea(groundCheckTop.position, groundCheckBottom.position, whatIsGround);
						wallSlide = Physics2D.OverlapArea(wallCheckTop.position, wallCheckBottom.position, whatIsGround);
						// Invulnerability set by a hit lasts only until the next physics step, so
						// it blocks repeat damage only from contacts handled in between.
						if (invulnerable) {
								invulnerable = false;
						}

						// The axis value is doubled, giving a range of -2 to 2; the dpad axis is
						// read only when the main axis is exactly zero.
						move = Input.GetAxis ("Horizontal")*2;
						if (move == 0) {
							move = Input.GetAxis ("Horizontal-linux-dpad")*2;
						}

						if(Input.GetAxis("Dash-Mac") < -0.5 || Input.GetButton("Dash")) {
								maxSpeed = 15f;
						} else {
								maxSpeed = originalMaxSpeed;
						}

						anim.SetBool ("Grounded", grounded);
						anim.SetBool ("WallSlide", wallSlide);
						anim.SetFloat ("vSpeed", rigidbody2D.velocity.y);
						anim.SetFloat ("Speed", Mathf.Abs(rigidbody2D.velocity.x));

						// Airborne against a wall: pushing away from the wall counts up
						// onWallTime, centering the stick resets it, and until 10 steps pass move
						// is zeroed so the player stays on the wall.
						if (!grounded && wallSlide && !jumping) {
								if (move > 0) {
										if (transform.position.x - wallCheckTop.position.x > 0) {
												onWallTime++;
										}
								}
								if (move < 0) {
										if (transform.position.x - wallCheckTop.position.x < 0) {
												onWallTime++;
										}
								}
								if (Mathf.Abs(move) < 0.1f) {
										onWallTime = 0;
								}
								if (onWallTime < 10) {
										move = 0;
								}
						} else if (!wallSlide) {
								onWallTime = 0;
						}
						
						// With no input, x velocity decays toward zero, by 3 percent per step in
						// the air and by half on the ground, so 10 becomes 9.7 or 5. With input,
						// both branches give velocity.x plus move, because Mathf.Lerp clamps its
						// factor to at most 1.
						if (Mathf.Abs (move) < 0.2) {
							if (!grounded) {
									movement = Mathf.Lerp (rigidbody2D.velocity.x, 0, 0.03f);
							} else {
									movement = Mathf.Lerp (rigidbody2D.velocity.x, 0, 0.5f);
							}
						} else {
								if (!grounded) {
										movement = Mathf.Lerp (rigidbody2D.velocity.x, rigidbody2D.velocity.x + move, 1.5f);
								} else {
										movement = Mathf.Lerp (rigidbody2D.velocity.x, rigidbody2D.velocity.x + move, 1.0f);
								}
						}
						
						if (grounded || wallSlide) {
								jumping = false;
						}

						
						// Caps speed at maxSpeed, 12 by default or 15 while dashing; holding right
						// at velocity 11 gives 13, clamped to 12.
						movement = Mathf.Clamp(movement, -1f * maxSpeed, maxSpeed);
						float tempY = rigidbody2D.velocity.y;

						// While touching a wall, falling speed is scaled by
						// wallSlideFrictionFactor each step, so -10 becomes -9.4 with 0.94, and is
						// limited to -15.
						if (wallSlide) {
								if (tempY < 0) {
										tempY *= wallSlideFrictionFactor;
								}
								tempY = Mathf.Clamp (tempY, -15f, 100f);
						}
						rigidbody2D.velocity = new Vector2 (movement, tempY);
						if (movement > 0 && !facingRight) {
								Flip ();
						} else if (movement < 0 && facingRight) {
								Flip ();
						}
				}
		}

		void Update () {
		if (Time.timeScale == 1) {
						// A wall jump pushes away from the side being faced at 1.75 times
						// jumpForce; with 18 this sets velocity to (-31.5, 18) when facing right.
						if (!grounded && wallSlide && Input.GetButtonDown ("Jump")) {
								onWallTime = 0;
								jumping = true;
								anim.SetBool ("WallSlide", false);
										if (facingRight) {
												rigidbody2D.velocity = new Vector2(-jumpForce * 1.75f, jumpForce);
										} else {
												rigidbody2D.velocity = new Vector2(jumpForce * 1.75f, jumpForce);
										}
								letGoOfJump = false;
						} else if (grounded && Input.GetButtonDown ("Jump") && Time.timeScale == 1) {
								onWallTime = 0;
								jumping = true;
								anim.SetBool ("Grounded", false);
								rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x, jumpForce);
								letGoOfJump = false;
						}

						// Releasing Jump while still rising cuts upward speed to a third, 18 to 6,
						// giving short hops; letGoOfJump makes this happen once per jump.
						if (!grounded && !letGoOfJump) {
								if (rigidbody2D.velocity.y > 0 && Input.GetButtonUp ("Jump")) {
									rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, rigidbody2D.velocity.y / 3f);
									letGoOfJump = true;
								}
		
						}
		
						// Death is checked before pending damage is applied, so a hit taken now is
						// processed as death on the following Update. It spawns a sound, 20 gibs
						// and a one-in-ten extra gib, then tells MainCamera YouDied.
						if (hitPoints == 0) {
								GameObject aSource = Instantiate(dieSoundObject, transform.position, Quaternion.identity) as GameObject;
								aSource.audio.Play();
								Destroy(aSource, 2f);
								for(int a = 0; a < 20; a++) {
									GameObject tempGib = Instantiate(gibs[Random.Range(0,gibs.Length)], transform.position, Quaternion.identity) as GameObject;
									tempGib.rigidbody2D.velocity = new Vector2(Random.Range(-10f, 10f), Random.Range(0f, 20f));
									tempGib.rigidbody2D.angularVelocity = Random.Range(-500f, 500f);
									tempGib.rigidbody2D.inertia = 0.1f;
								}
								if (Random.Range(0,10) == 0) {
										GameObject tempGib = Instantiate(randomGibs[Random.Range(0,randomGibs.Length)], transform.position, Quaternion.identity) as GameObject;
										tempGib.rigidbody2D.velocity = new Vector2(Random.Range(-10f, 10f), Random.Range(0f, 20f));
										tempGib.rigidbody2D.angularVelocity = Random.Range(-500f, 500f);
										tempGib.rigidbody2D.inertia = 0.1f;
								}
								GameObject.Find("MainCamera").SendMessage("YouDied");
								Destroy(this.gameObject);
						}
			
						if (removeHitPoint) {
								hitPoints--;
								removeHitPoint = false;
						}

						if (addHitPoint) {
								hitPoints++;
								addHitPoint = false;
						}

						if (addMaxHitPoint) {
								maxHitPoints++;
								addMaxHitPoint = false;
						}
			
						// hitPoints is held at or below maxHitPoints, which starts at 1, so
						// AddHitPoint has no lasting effect unless the maximum was raised.
						if (hitPoints > maxHitPoints) {
								hitPoints = maxHitPoints;
						}
				}
		}

		void Flip () {
				facingRight = !facingRight;
				Vector3 myScale = transform.localScale;
				myScale.x = myScale.x * -1;
				transform.localScale = myScale;
		}

		private void RemoveHitPoint() {
				if (!invulnerable) {
						removeHitPoint = true;
				}
		}

		private void AddHitPoint() {
				addHitPoint = true;
		}

		private void IncreaseMaxHitPoints(){
				addMaxHitPoint = true;
		}

		private void Kill() {
				hitPoints = 0;
		}

		void OnCollisionExit2D(Collision2D collision) {
				canPlayHit = true;
		}

		/// <summary>
		/// The hit sound plays only if it is not already playing and the previous contact has ended
		/// through OnCollisionExit2D.
		/// </summary>
		void OnCollisionEnter2D (Collision2D collision) {
				if (!hitSomethingSource.isPlaying && canPlayHit) {
						hitSomethingSource.Play();
						canPlayHit = false;
				}
				HitSomething(collision.gameObject);
		}

	void OnTriggerEnter2D(Collider2D collider) {

		HitSomething(collider.gameObject);

	}

		private void MakeInvulnerable() {
				invulnerable = true;
		}

		 /// <summary>
		 /// Reacts only to layer 10 or objects tagged Enemy, and only when not invulnerable.
		 /// Without a HeadSkull child the player loses a hit point; with a HeadButt child, the butt
		 /// and the other object are destroyed with a gas effect and sound. Either way
		 /// invulnerability is set until the next physics step.
		 /// </summary>
		 private void HitSomething(GameObject other) {
				if ((other.layer == 10) || (other.CompareTag("Enemy"))) {
						if (!invulnerable) {
								// Headbutt
								Transform skull =  transform.Find("HeadSocket/HeadSkull");
								if (skull == null) {
										RemoveHitPoint();
								}

								// SKit
								Transform butt = transform.Find("HeadSocket/HeadButt");
								if (butt != null) {
										Instantiate(fartGib, butt.transform.position, Quaternion.identity);
										fartSource.Play();
										Destroy(butt.gameObject);
										Destroy(other);
								}
								
								// Any mode
								invulnerable = true;
						}
				}
		}
	
}
