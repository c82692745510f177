using UnityEngine;
using System.Collections;

public class MusicObject : MonoBehaviour {

	private AudioSource audioSrc;

	// Use this for initialization
	void Start () {
		audioSrc = GetComponent<AudioSource>();
		if( audioSrc )
			audioSrc.volume = UserData.Instance().musicVolume;
	}
	
	/// <summary>
	/// Needs the AudioSource cached in Start, so call it only after Start has run on an object that
	/// has one.
	/// </summary>
	public void UpdateVolume()
	{
		audioSrc.volume = UserData.Instance().musicVolume;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
using UnityEngine;
using System.Collections;

public class AQScreen : MonoBehaviour {

	public GameObject FadeIn;
	public GameObject FadeOut;
	
	private bool fadingout = false;
	
	// Use this for initialization
	void Start () {
		GameObject tempObj = (GameObject) Instantiate(FadeIn);
		Destroy(tempObj, 0.5f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( ! fadingout )
		{
			if( Input.anyKey )
			{
				CancelInvoke();
				StartCoroutine("StartFadeOut");
			}
			
			// After 8 seconds the screen advances on its own.
			if( Time.timeSinceLevelLoad > 8.0f )
				StartCoroutine("StartFadeOut");
		}
	}
	
	System.Collections.IEnumerator StartFadeOut()
	{
		// The flag stops Update from starting a new fade each frame. It is set before the first
		// yield, so it takes effect in the same frame StartCoroutine is called.
		fadingout = true;
		Instantiate(FadeOut);
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("Thanks");
	}
}
using UnityEngine;
using System.Collections;

public class AudioManager : MonoBehaviour
{

}
using UnityEngine;
using System.Collections;

public class BiterHead : MonoBehaviour {

	public DistanceJoint2D joint;


	// Use this for initialization
	void Start () {
		// Each head stays active only once the best collected count reaches its threshold: 5 Butt,
		// 10 Fast, 15 Float, 20 Bucket, 30 Biter, 35 Eyes.
		if( UserData.Instance().GetBestCollectedItems() < 30 )
		{
			gameObject.SetActive(false);
		}
	}
	
	void AddPowerUp()
	{

	}
	
	void RemovePowerUp()
	{

	}
	
	void FixedUpdate()
	{
		
		// Heads act only when mounted two levels below an object named exactly "Player".
		if( transform.parent.parent.name == "Player" )
		{
			if( transform.parent.parent.GetComponent<PlayerController>().wallSlide )
			{				
				// Gravity and vertical speed are zeroed only while falling during a wall slide, so
				// the player clings. Rising keeps its momentum.
				if( transform.parent.parent.GetComponent<Rigidbody2D>().velocity.y < 0 )
				{
					transform.parent.parent.GetComponent<Rigidbody2D>().gravityScale = 0;
					transform.parent.parent.GetComponent<Rigidbody2D>().velocity = new Vector2(transform.parent.parent.GetComponent<Rigidbody2D>().velocity.x, 0) ;
				}
			}
			else
			{
				// Outside a wall slide, gravity is reset to 1 every physics step. Any other
				// gravity scale set on the player, such as FloatHead's 0.65, is overwritten while
				// this head is active.
				transform.parent.parent.GetComponent<Rigidbody2D>().gravityScale = 1;
			}
		}
	}
}
using UnityEngine;
using System.Collections;

public class BucketHead : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if( UserData.Instance().GetBestCollectedItems() < 20 )
		{
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void AddPowerUp()
	{

	}
	
	void RemovePowerUp()
	{

	}

	void OnTriggerEnter2D( Collider2D collider )
	{

		// Both trigger and collision callbacks grant a hit point, so enemies with either collider
		// type count, once per contact.
		if( collider.gameObject.CompareTag("Enemy") || collider.gameObject.layer == 10 )
		{
			if( transform.parent.parent.name == "Player" )
			{
				// SendMessage requires a receiver by default and logs an error if no component on
				// the player handles it.
				transform.parent.parent.gameObject.SendMessage("AddHitPoint");
			}
		}
	}
	
	void OnCollisionEnter2D( Collision2D collision )
	{
		if( collision.gameObject.CompareTag("Enemy") || collision.gameObject.layer == 10 )
		{
			if( transform.parent.parent.name == "Player" )
			{
				transform.parent.parent.gameObject.SendMessage("AddHitPoint");
			}
		}
	}
}
using UnityEngine;
using System.Collections;

public class ButtHead : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if( UserData.Instance().GetBestCollectedItems() < 5 )
		{
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void AddPowerUp()
	{
		if( transform.parent.parent.name == "Player" )
		{
			transform.parent.parent.gameObject.SendMessage("IncreaseMaxHitPoints");
			transform.parent.parent.gameObject.SendMessage("AddHitPoint");
		}
	}
	
	void RemovePowerUp()
	{
		if( transform.parent.parent.name == "Player" )
		{
			transform.parent.parent.gameObject.SendMessage("RemoveHitPoint");
		}
	}
}
using UnityEngine;
using System.Collections;

public class CameraController : MonoBehaviour {

	public Transform playerPosition;
	
	public Vector2 verticalLimit = new Vector2( 3, 185 );
	public Vector2 horizontalLimit = new Vector2( -9, 9 );
	public float orthoSize = 9;
	
	public Vector3 cameraLocalScale;
	
	public Vector2 newVerticalLimit;
	public Vector2 newHorizontalLimit;

	// Use this for initialization
	void Start () {
		camera.orthographicSize = orthoSize;
		cameraLocalScale = new Vector3(1,1,1);
		newVerticalLimit = verticalLimit;
		newHorizontalLimit = horizontalLimit;
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		if( playerPosition )
		{
			// This lerp runs in FixedUpdate, where deltaTime is the fixed step. At a 0.02 s step
			// it closes 7 × 0.02 = 14% of the gap each step.
			transform.position = Vector3.Lerp( transform.position, playerPosition.position, Time.deltaTime * 7);
			// The clamp runs after the lerp, so the camera never leaves the limits even while
			// catching up. Z is forced to -10 to keep the camera in front of the scene.
			transform.position = new Vector3( Mathf.Clamp( transform.position.x, horizontalLimit[0], horizontalLimit[1] ), Mathf.Clamp( transform.position.y, verticalLimit[0], verticalLimit[1]), -10 );
		}
		
		
		camera.orthographicSize = Mathf.Lerp( camera.orthographicSize, orthoSize, Time.deltaTime * 5 );
		
		transform.localScale = Vector3.Lerp(transform.localScale, cameraLocalScale, Time.deltaTime * 5 );
		
		// The clamp limits ease toward the new values instead of jumping, so a power-up that
		// narrows them slides the camera into range. At 0.02 s it closes 10% of the gap per step.
		verticalLimit = Vector2.Lerp( verticalLimit, newVerticalLimit, Time.deltaTime * 5 );
		horizontalLimit = Vector2.Lerp( horizontalLimit, newHorizontalLimit, Time.deltaTime * 5 );
	}
}
using UnityEngine;
using System.Collections;

public class CloudMovement : MonoBehaviour {

	private Vector2 myPosition;
	public float speed = -0.2f;
	
	// Use this for initialization
	void Start () {
		myPosition = transform.position;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		myPosition = transform.position;
		
		// Clouds wrap between x = -35 and 35 before moving. Z is forced to 0.
		if( myPosition.x < -35 ) myPosition.x = 35;
		if( myPosition.x > 35 ) myPosition.x = -35; 
		
		transform.position = new Vector3( myPosition.x + speed * Time.deltaTime, myPosition.y, 0 );
	}
}
using UnityEngine;
using System.Collections;

public class CollectibleItemPickup : MonoBehaviour {

	private Vector3 goalScale;
	private float scaleRatio;
	private float originalY;
	
	public GameObject pop;

	// Use this for initialization
	void Start () {
		scaleRatio = 0.8f;
		originalY = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Mathf.Pow(0.8, sin) runs from 0.8 (sin = 1) to 1.25 (sin = -1), so the item bobs between
		// originalY + 0.8 and originalY + 1.25 and never rests at originalY. Real time keeps it
		// bobbing even when timeScale is 0.
		float tempTime = Mathf.Pow( scaleRatio, Mathf.Sin( Time.realtimeSinceStartup * 5) );
		
		goalScale = new Vector3( transform.position.x, originalY + tempTime,  transform.position.z );
		transform.position = goalScale;
	}
	
	void OnTriggerEnter2D( Collider2D collision )
	{
		if( collision.gameObject.CompareTag("Player") )
		{
			UserData.Instance().ItemCollected();
			Instantiate( pop, transform.position, Quaternion.identity );
			Destroy( gameObject );
		}
	}
}
using UnityEngine;
using System.Collections;

public class ControlsScene : MonoBehaviour {

	
	public GameObject FadeIn;
	public GameObject FadeOut;
	
	private bool fadingout = false;
	
	// Use this for initialization
	void Start () {
		GameObject tempObj = (GameObject) Instantiate(FadeIn);
		Destroy(tempObj, 0.5f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( ! fadingout )
		{
			if( Input.anyKey )
			{
				CancelInvoke();
				StartCoroutine("StartFadeOut");
			}
			
			if( Time.timeSinceLevelLoad > 5.0f )
				StartCoroutine("StartFadeOut");
		}
	}
	
	System.Collections.IEnumerator StartFadeOut()
	{
		fadingout = true;
		Instantiate(FadeOut);
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("MainMenu");
	}
}
using UnityEngine;
using System.Collections;

public class DontDestroyOnSceneLoad : MonoBehaviour {

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad( gameObject );
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
using UnityEngine;
using System.Collections;

public class Door : MonoBehaviour {

	public string nextLevel;
	public GameObject advance;
	public GameObject fadeOut;
	
	private GameObject exitSign;

	public GameObject gameController;
	
	private bool canAdvanceToNextLevel;
	
	// Use this for initialization
	void Start () {
		canAdvanceToNextLevel = false;
		gameController = GameObject.Find( "MainCamera" );
	}
	
	// Update is called once per frame
	void Update () {
		// A vertical axis above 0.9 means holding up, not a light tap.
		if( canAdvanceToNextLevel && Input.GetAxis("Vertical") > 0.9f ) 
		{
			gameController.SendMessage( "LevelCompleted", nextLevel);
			exitSign.SetActive(false);
			canAdvanceToNextLevel = false;
		}
	}
	
	void OnTriggerEnter2D( Collider2D collider )
	{
		// Any collider entering arms the door, but only the object named "Player" disarms it on
		// exit.
		canAdvanceToNextLevel = true;
		
		if( ! exitSign )
		{
			// The sign is created at the first entry only, parented 2 units above the door, and
			// just reactivated afterwards.
			exitSign = (GameObject) Instantiate( advance );
			exitSign.transform.parent = gameObject.transform;
			exitSign.transform.localPosition = (Vector2)(new Vector2( 0, 2 ));
		}
		else
		{
			if( ! exitSign.activeSelf )
			{
				exitSign.SetActive(true);
			}
		}
	}
	
	void OnTriggerExit2D( Collider2D collider )
	{
		if( collider.gameObject.name == "Player" )
		{
			canAdvanceToNextLevel = false;
		}
		exitSign.SetActive(false);
	}
}
using UnityEngine;
using System.Collections;

public class EndGameJumpSpace : MonoBehaviour {

	public GameObject fadeOut;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnCollisionEnter2D( Collision2D col )
	{
		StartCoroutine("FadeOut");
	}

	void OnTriggerEnter2D( Collider2D col )
	{
		StartCoroutine("FadeOut");
	}

	System.Collections.IEnumerator FadeOut()
	{
		Instantiate( fadeOut );
		Time.timeScale = 0.999f;
		yield return new WaitForSeconds(0.5f);
		Time.timeScale = 1.0f;
		Application.LoadLevel("Outro");
	}
}
using UnityEngine;
using System.Collections;

public class EndScene : MonoBehaviour {

	public GameObject FadeIn;
	public GameObject FadeOut;
	public float sceneLength = 5.0f;
	
	private bool fadingout = false;
	
	// Use this for initialization
	void Start () {
		GameObject tempObj = (GameObject) Instantiate(FadeIn);
		Destroy(tempObj, 0.5f);
		
		// The music object survives scene loads, and an instantiated copy is named with "(Clone)",
		// so both names are tried before destroying it.
		GameObject musicObject = GameObject.Find("MusicObject");
		if( musicObject == null )
			musicObject = GameObject.Find("MusicObject(Clone)");
		Destroy( musicObject );
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( ! fadingout )
		{
			if( Input.anyKey )
				StartCoroutine("StartFadeOut");
			
			if( Time.timeSinceLevelLoad > sceneLength )
				StartCoroutine("StartFadeOut");
		}
	}
	
	System.Collections.IEnumerator StartFadeOut()
	{
		fadingout = true;
		Instantiate(FadeOut);
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("MainMenu");
	}
}
using UnityEngine;
using System.Collections;

public class EnemyFlyer : MonoBehaviour {

	private Vector2 goalPosition;
	public Vector2 speed;
	
	public Transform wallCheckTop;
	public Transform wallCheckBottom;
	private bool hitWall;
	public LayerMask whatIsWall;

	private float originalScale;
	private Vector3 originalPosition;
	
	private float sineWaveTime;

	private int direction = 1;

	void Awake()
	{
		originalPosition = transform.position;
		sineWaveTime = 0f;
	}

	// Use this for initialization
	void Start () {
		direction = 1;
		originalScale = transform.localScale.x;
		// This is a global physics setting, so objects on layer 10 pass through each other in
		// every scene from now on. BucketHead also treats layer 10 as enemies.
		Physics2D.IgnoreLayerCollision(10,10);
	}

	void OnApplicationPause()
	{
		transform.position = originalPosition;
		sineWaveTime = 0f;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		
		// The sine value is added to the current position every physics step instead of setting an
		// absolute offset, so each step moves at most 1/7 ≈ 0.14 units and the bob is built up
		// step by step.
		float tempTime = Mathf.Sin(sineWaveTime * 7) / 7;
		
		goalPosition = new Vector2( transform.position.x, transform.position.y + tempTime );
		transform.position = goalPosition;
		
		sineWaveTime += Time.deltaTime;
		
		hitWall = Physics2D.OverlapArea(wallCheckTop.position, wallCheckBottom.position, whatIsWall);
		if( hitWall )
		{
			Flip();
		}
		// Both axes of speed are multiplied by direction, so a wall flip reverses vertical drift
		// as well as horizontal.
		transform.position = new Vector3( transform.position.x + Time.deltaTime * speed.x * direction, transform.position.y + Time.deltaTime * speed.y * direction,  transform.position.z );
	}

	void Flip()
	{
		direction = -direction;
		
		// Y and Z are always rewritten to originalScale (taken from the X scale in Start), so only
		// a uniform starting scale keeps its shape after a flip.
		if( transform.localScale.x > 0 ) transform.localScale = new Vector3( -originalScale, originalScale,  originalScale );
		else transform.localScale = new Vector3( originalScale, originalScale, originalScale );
	}
}
using UnityEngine;
using System.Collections;

public class EyesHead : MonoBehaviour {

	Camera mainCamera;
	
	// Use this for initialization
	void Start () {
		if( UserData.Instance().GetBestCollectedItems() < 35 )
		{
			gameObject.SetActive(false);
		}
		
		mainCamera = GameObject.Find("MainCamera").camera;
	}
	
	// Update is called once per frame
	void Update () {
	 	
	}
	
	void AddPowerUp()
	{
		if( transform.parent.parent.name == "Player" )
		{
			// View size 12 against the default 9 is a 1.33 ratio, which matches cameraLocalScale
			// below. The wider view goes with tighter horizontal limits (±4) and a higher minimum
			// Y (6) so the larger view stays inside the same area.
			mainCamera.GetComponent<CameraController>().orthoSize = 12f;
			mainCamera.GetComponent<CameraController>().newHorizontalLimit = new Vector2( -4f, 4f );
			mainCamera.GetComponent<CameraController>().newVerticalLimit = new Vector2( 6, 185);
			mainCamera.GetComponent<CameraController>().cameraLocalScale = new Vector3(1.33f,1.33f,1.33f);
			
		}
	}
	
	void RemovePowerUp()
	{
		if( transform.parent.parent.name == "Player" )
		{
			// These values must match the CameraController defaults (size 9, x ±9, y 3 to 185), or
			// removing the head leaves a different view than the start.
			mainCamera.GetComponent<CameraController>().orthoSize = 9f;
			mainCamera.GetComponent<CameraController>().newHorizontalLimit = new Vector2( -9, 9 );
			mainCamera.GetComponent<CameraController>().newVerticalLimit = new Vector2( 3, 185);
			mainCamera.GetComponent<CameraController>().cameraLocalScale = new Vector3(1,1,1);
		}
	}
}
using UnityEngine;
using System.Collections;

public class FadeInAlphaObject : MonoBehaviour {
	
	public float duration;
	private float currentAlpha;
	private float delta;
	private SpriteRenderer spriteRend;
	private float lastFrameTime;
	private float pauseStartTime;
	
	// Use this for initialization
	void Start () {
		
		Destroy( this.gameObject, 20.0f );
		
		spriteRend = this.gameObject.GetComponent<SpriteRenderer>();
		currentAlpha = 0;
		
		// With alpha starting at 0, delta is 1/duration. For duration 0.5, delta is 2/s, so alpha
		// hits its 0.5 cap in 0.25 s and scale grows from 0.1 to 1 in 0.45 s.
		delta = (1 - currentAlpha) / duration;
		
		transform.localScale = new Vector3( 0.1f, 0.1f, 0.1f );
		
		pauseStartTime = Time.realtimeSinceStartup;
		lastFrameTime = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
		if( transform.localScale.x < 1f )
			transform.localScale = new Vector3( transform.localScale.x + delta * lastFrameTime, transform.localScale.y + delta * lastFrameTime,  transform.localScale.z + delta * lastFrameTime );
		
		if( currentAlpha < 0.5f )
		{
			currentAlpha = currentAlpha + delta * lastFrameTime;
			spriteRend.color = new Color( 1,1,1, currentAlpha );
		}
		else
		{
			spriteRend.color = new Color( 1,1,1, 0.5f );
		}
		
		// Frame time is measured in real time so the fade still runs while timeScale is 0. It is 0
		// on the first Update, so that frame changes nothing.
		lastFrameTime = Time.realtimeSinceStartup - pauseStartTime;
		pauseStartTime = Time.realtimeSinceStartup;
	}
}
using UnityEngine;
using System.Collections;

public class FadeOutAlphaObject : MonoBehaviour {
	
	public float duration;
	private float currentAlpha;
	private float delta;
	private SpriteRenderer spriteRend;
	private float lastFrameTime;
	private float pauseStartTime;
	
	// Use this for initialization
	void Start () {

		Destroy( this.gameObject, duration );

		spriteRend = this.gameObject.GetComponent<SpriteRenderer>();
		currentAlpha = spriteRend.color.a;
		
		// Delta is negative, so subtracting it in Update grows the scale. With alpha 1 and
		// duration 0.5, delta is -2/s and the scale grows by 1 while the alpha falls to 0, when
		// the object is destroyed.
		delta = (0 - currentAlpha) / duration;
		
		pauseStartTime = Time.realtimeSinceStartup;
		lastFrameTime = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.localScale = new Vector3( transform.localScale.x - delta * lastFrameTime, transform.localScale.y - delta * lastFrameTime,  transform.localScale.z - delta * lastFrameTime );
		
		if( currentAlpha > 0f )
		{
			currentAlpha = currentAlpha + delta * lastFrameTime;
			spriteRend.color = new Color( 1f, 1f, 1f, currentAlpha );
		}
		else
		{
			spriteRend.color = new Color( 1f, 1f, 1f, 0f );
		}
		
		lastFrameTime = Time.realtimeSinceStartup - pauseStartTime;
		pauseStartTime = Time.realtimeSinceStartup;
	}
}
using UnityEngine;
using System.Collections;

public class FadeTransition : MonoBehaviour {
    private Texture2D m_FadeTexture;
    private GUIStyle m_BackgroundStyle = new GUIStyle(); //Style for background
    private Color m_CurrentScreenOverlayColor = new Color(0, 0, 0, 0); //default starting color
    private Color m_TargetScreenOverlayColor = new Color(0, 0, 0, 0); //default target color
    private Color m_DeltaColor = new Color(0, 0, 0, 0); //the delta-color is basically the "speed / second" at which the current color should change
    private int m_FadeGUIDepth = -1000; //make sure this texture is drawn on top of everything

    public Color startColour;
    public Color endColour;

	public float duration;

    void Awake()
    {
        m_FadeTexture = new Texture2D(1, 1);
        m_BackgroundStyle.normal.background = m_FadeTexture;
        SetScreenOverlayColor(m_CurrentScreenOverlayColor);

		// The overlay starts at startColour and fades to endColour over duration. A duration of 0
		// or less applies endColour instantly.
		SetScreenOverlayColor(startColour);
		StartFade( endColour, duration );
    }

    void OnGUI()
    {
        //It is only necessary to Repaint or Update the fade-screen if a fading process is active 
        if (m_CurrentScreenOverlayColor != m_TargetScreenOverlayColor)
        {
            // When the remaining alpha gap is smaller than one step, it snaps to the target to
            // avoid overshooting and stops changing.
            if (Mathf.Abs(m_CurrentScreenOverlayColor.a - m_TargetScreenOverlayColor.a) < Mathf.Abs(m_DeltaColor.a) * Time.deltaTime)
            {
                //If the reminder of the fading process is smaller than what would be changed in the next update, thenjust set it to its target value
                m_CurrentScreenOverlayColor = m_TargetScreenOverlayColor;
                SetScreenOverlayColor(m_CurrentScreenOverlayColor);
                m_DeltaColor = new Color(0, 0, 0, 0);
            }
            else
            	//If there's a significant difference between current and target color, then just increment the current value with the delta-color * delta-time (adjusted speed)
            	SetScreenOverlayColor(m_CurrentScreenOverlayColor + m_DeltaColor * Time.deltaTime);
        }

        //If the texture's alpha value is greater than 0, then it is in some way visible...and thus has to be drawn!
        if (m_CurrentScreenOverlayColor.a > 0)
        {
            GUI.depth = m_FadeGUIDepth;
            // The one-pixel texture is stretched over the screen, starting 10 pixels off the
            // top-left so no edge shows.
            GUI.Label(new Rect(-10, -10, Screen.width + 10, Screen.height + 10), m_FadeTexture, m_BackgroundStyle);
        }
    }

    //Method to set the CurrentScreenOverlayColor and apply it to the Pixel that the fade-overlay texture is made of
    public void SetScreenOverlayColor(Color newScreenOverlayColor)
    {
        m_CurrentScreenOverlayColor = newScreenOverlayColor;
        m_FadeTexture.SetPixel(0, 0, m_CurrentScreenOverlayColor);
        m_FadeTexture.Apply();
    }

    public void StartFade(Color newScreenOverlayColor, float fadeDuration)
    {
        if (fadeDuration <= 0)
        {
            //If the given fade-duration is smaller or equal to 0 (==instant), then set the current color to it
            SetScreenOverlayColor(newScreenOverlayColor);
        }
        else
        {
            //otherwise, calculate delta per second for our fading overlay-color
            m_TargetScreenOverlayColor = newScreenOverlayColor;
            // The per-second change is fixed here, so a fade takes fadeDuration whatever the gap
            // is. For black from clear over 0.5 s, alpha changes by 2 per second.
            m_DeltaColor = (m_TargetScreenOverlayColor - m_CurrentScreenOverlayColor) / fadeDuration;
        }
    }
}
using UnityEngine;
using System.Collections;

public class FastHead : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if( UserData.Instance().GetBestCollectedItems() < 10 )
		{
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void AddPowerUp()
	{
		if( transform.parent.parent.name == "Player" )
		{
			transform.parent.parent.gameObject.GetComponent<PlayerController>().originalMaxSpeed = 15f;
		}
	}
	
	void RemovePowerUp()
	{
		if( transform.parent.parent.name == "Player" )
		{
			transform.parent.parent.gameObject.GetComponent<PlayerController>().originalMaxSpeed = 12f;
		}
	}
}
using UnityEngine;
using System.Collections;

public class FinalAchievements : MonoBehaviour {
	
	int numberOfLivesLeft;
	int difficultyLevel;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
using UnityEngine;
using System.Collections;

public class FloatHead : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if( UserData.Instance().GetBestCollectedItems() < 15 )
		{
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void AddPowerUp()
	{
		if( transform.parent.parent.name == "Player" )
		{
			transform.parent.parent.transform.GetComponent<Rigidbody2D>().gravityScale = 0.65f;
		}
	}
	
	void RemovePowerUp()
	{
		if( transform.parent.parent.name == "Player" )
		{
			transform.parent.parent.transform.GetComponent<Rigidbody2D>().gravityScale = 1.0f;
		}
	}
}
using UnityEngine;
using System.Collections;

public class FollowingEyeball : MonoBehaviour {

	Transform playerTransform;
	Vector2 playerDirection;
	GameObject eyeballPupil;

	float factor = 0.2f;
	
	// Use this for initialization
	void Start () {
		playerTransform = GameObject.Find( "Player" ).transform;
		eyeballPupil = transform.Find("eyeball-pupil").gameObject;
		
		if( this.gameObject.name == "medEye" ) factor = 0.14f;
		else if( this.gameObject.name == "smallEye" ) factor = 0.09f;
	}
	
	// Update is called once per frame
	void Update () {
		
		if( playerTransform )
		{
			playerDirection = playerTransform.position - transform.position;
			// The pupil offset length is the size factor: 0.2 by default, 0.14 for "medEye", 0.09
			// for "smallEye".
			playerDirection = playerDirection.normalized * factor;

			// A flipped eye or parent mirrors local X, so the offset is mirrored back to keep the
			// pupil facing the player in world space. Only the direct parent is checked.
			if( transform.localScale.x < 0 || transform.parent.localScale.x < 0 )
				playerDirection = new Vector2(playerDirection.x * -1, playerDirection.y );


			eyeballPupil.transform.localPosition = (Vector3)( playerDirection );
		}
		else
		{
			// Once the player is destroyed the reference compares as null and the pupil recentres.
			eyeballPupil.transform.localPosition = new Vector3( 0, 0, 0 );
		}
	}
}
