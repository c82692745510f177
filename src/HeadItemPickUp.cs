/*
 * Makes a head item that attaches to the player's HeadSocket when the player touches it and the
 * socket is empty. It then plays a sound, shows a name label for 2 s and sends AddPowerUp to its
 * own object's components. The RemoveHead button sends RemovePowerUp and returns it to its mount.
 * While it is worn, enemy contacts are forwarded to the player as HitSomething.
 */
using UnityEngine;

public class HeadItemPickUp : MonoBehaviour { 

    public Transform mount;
    public GameObject headDisplayName;
	public AudioClip headOnClip;
	public AudioClip headOffClip;

	private AudioSource headOffSource;
	private AudioSource headOnSource;
    
    /// <summary>
    /// This is the spawned name label. It is destroyed after 2 s, or at once when the head is
    /// removed.
    /// </summary>
    private GameObject headName;
	// Use this for initialization
	void Start () {
        // The original parent is remembered so the head can return to it on removal, unless a
        // mount was assigned.
        if (mount == null) mount = transform.parent;
		headOnSource = AddAudio( headOnClip, false, false,1f );
		headOffSource = AddAudio( headOffClip, false, false,1f );
		headOffSource.volume = UserData.Instance().sfxVolume;
		headOnSource.volume = UserData.Instance().sfxVolume;
	}

	/// <summary>
	/// Both sounds are created at priority 200, below Unity's default of 128, so they are among the
	/// first to be cut when too many sources play.
	/// </summary>
	private AudioSource AddAudio(AudioClip clip, bool loop = false, bool playAwake = false, float vol = 1f) {
		AudioSource newAudio = (AudioSource) gameObject.AddComponent("AudioSource");
		newAudio.clip = clip;
		newAudio.loop = loop;
		newAudio.playOnAwake = playAwake;
		newAudio.volume = vol;
		newAudio.priority = 200;
		return newAudio;

	}

    

    /// <summary>
    /// A head that is enabled with no parent is put straight onto the player's socket and its
    /// power-up is applied.
    /// </summary>
    void OnEnable()
    {

        if (transform.parent == null)
        {
            transform.parent = GameObject.Find("/Player/HeadSocket").transform;
            transform.localPosition = new Vector2(0, 0);
            gameObject.SendMessage("AddPowerUp");
        }
    }
	// Update is called once per frame
	void Update () {
        // Only a head that is worn reacts to the button, so a head lying on its mount ignores it.
        if (transform.parent && transform.parent.name == "HeadSocket" && Input.GetButtonDown("RemoveHead"))
        {
            headOffSource.Play();
            gameObject.SendMessage("RemovePowerUp");
            transform.parent = mount;
            
            transform.localScale = new Vector3(1, 1, 1);
            transform.localPosition = new Vector2(0, 0);
            Destroy(headName);
        }
    }

	void OnCollisionEnter2D(Collision2D collision)
	{
		//When it hits the player
        if (collision.gameObject.name == "Player")
        {
            // An empty socket is required, so a second head cannot stack on top of the first.
            if (collision.gameObject.transform.Find("HeadSocket").childCount == 0)
            {
                // The head is mirrored when the player faces right, so that it matches the
                // player's direction.
                if (collision.gameObject.GetComponent<PlayerController>().facingRight)
                {
                    Flip();
                }
                transform.parent = collision.gameObject.transform.Find("HeadSocket");
                transform.localPosition = new Vector2(0, 0);

                headName = (GameObject)Instantiate(headDisplayName, Vector3.zero, Quaternion.identity);

                // The label is parented to the camera at local (0, -7, 10), so it stays in the
                // same place on screen.
                headName.transform.parent = GameObject.Find("MainCamera").transform;
                headName.transform.localPosition = new Vector3(0, -7, 10);
                Destroy(headName, 2f);

                gameObject.SendMessage("AddPowerUp");
				headOnSource.Play();
            }
        }
        else if (collision.gameObject.CompareTag("Enemy") && transform.parent.name == "HeadSocket")
        {


            // Enemy contact is passed to the socket's parent, the player, only while the head is
            // worn.
            transform.parent.parent.SendMessage("HitSomething", collision.gameObject);

                
        }

	}

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("Enemy") && transform.parent.name == "HeadSocket")
        {
            transform.parent.parent.SendMessage("HitSomething", collider.gameObject);

        }

    }

    /// <summary>
    /// Mirrors the head by negating the x scale. Removal resets the scale to (1, 1, 1).
    /// </summary>
    void Flip()
    {
        Vector3 oldScale = transform.localScale;
        oldScale.x *= -1;
        transform.localScale = oldScale;
    
    }
}
