using UnityEngine;

public class TimerGUI : MonoBehaviour {
    private int minutes;
    private int seconds;
    /// <summary>
    /// Holds hundredths of a second, from 0 to 99, taken from the fractional part of the time.
    /// </summary>
    private int milliseconds;

    // An array of the numbers to make up the time display
    public Sprite[] numbers;
    /// <summary>
    /// numbers must hold ten sprites indexed by digit 0 to 9; each field shows its units here and
    /// its tens on the Tens child.
    /// </summary>
    private SpriteRenderer minutesSprite;
    private SpriteRenderer minutesTensRenderer;
    private SpriteRenderer secondsSprite;
    private SpriteRenderer secondsTensRenderer;
    private SpriteRenderer millisecondsSprite;
    private SpriteRenderer millisecondsTensRenderer;
    
    // Use this for initialization
    void Start () {
        // Resets the values
        minutes = 0;
        seconds = 0;
        milliseconds = 0;

        // Grabs the spriterenderer components of each clock
        minutesSprite = transform.FindChild("Minutes").GetComponent<SpriteRenderer>();
        // Each path must exist under this object, or FindChild returns null and GetComponent
        // throws.
        minutesTensRenderer = transform.FindChild("Minutes/Tens").GetComponent<SpriteRenderer>();
        secondsSprite = transform.FindChild("Seconds").GetComponent<SpriteRenderer>();
        secondsTensRenderer = transform.FindChild("Seconds/Tens").GetComponent<SpriteRenderer>();
        millisecondsSprite = transform.FindChild("Milliseconds").GetComponent<SpriteRenderer>();
        millisecondsTensRenderer = transform.FindChild("Milliseconds/Tens").GetComponent<SpriteRenderer>();
    }


    /// <summary>
    /// Worked example: 75.37 seconds shows 01:15:37. Minutes above 99 would index past the ten
    /// digit sprites.
    /// </summary>
    private void UpdateNumbers(float timeInSeconds) {
        // Turns the provided time in seconds into what to display on on the clock

        // Converts the provided float to a timestamp
        // Sets the number of minutes
        minutes = Mathf.FloorToInt(timeInSeconds / 60f);

        // Separates minutes in the tens column
        var minsTens = Mathf.FloorToInt(minutes / 10);

        // Sets the unit of the number of minutes
        minutesSprite.sprite = numbers[minutes % 10];
        
        // Sets the tens of the number of minutes
        minutesTensRenderer.sprite = numbers[minsTens];

        // Sets the number of seconds
        seconds = Mathf.FloorToInt(timeInSeconds % 60f);

        // Separates seconds in the tens column
        int secsTens = Mathf.FloorToInt(seconds / 10);

        // Sets the unit of the number of seconds
        secondsSprite.sprite = numbers[seconds % 10];

        // Sets the tens of the number of seconds
        secondsTensRenderer.sprite = numbers[secsTens];

        // Sets the number of milliseconds
        milliseconds = Mathf.FloorToInt((timeInSeconds % 1) * 100);

        // Separates the milliseconds in the tens column
        int milliTens = Mathf.FloorToInt(milliseconds / 10);

        // Sets the unit of the number of milliseconds
        millisecondsSprite.sprite = numbers[milliseconds % 10];

        // Sets the tens of the number of milliseconds
        millisecondsTensRenderer.sprite = numbers[milliTens];
    }

    // Update is called once per frame
    void Update () {
    }
}
