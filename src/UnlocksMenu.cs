/*
 * Runs the unlocks screen, where a row of heads scrolls sideways and heads not yet earned show a
 * mystery sprite with their description hidden. One head is earned per five of the best collected
 * items in the saved user data. Vertical input moves the selection through menuItems, wrapping at
 * both ends, and the selected item pulses in dark red. Horizontal input scrolls the heads only
 * while item 0 is selected, and Jump on item 1 fades back to the main menu.
 */
using UnityEngine;
using System.Collections;

public class UnlocksMenu : MonoBehaviour {

    public GameObject[] menuItems;
    public int menuItemIndex;
    public float currentButtonTime = 0;
    public GameObject fadeIn;
    public GameObject fadeOut;
    public GameObject HeadListParent;
    public GameObject[] headList;
    public int currentHeadItem;
    public Sprite mysteryHead;
    private float newPositionX;
    public GameObject rightArrow;

    public AudioClip selectPressClip;
    private AudioSource selectPressSource;

    private int numberOfEyeballs;

    private Vector3 goalScale;
    private float scaleRatio;

    private Color menuSelectedColour;
    private bool fadingout = false;

    // Use this for initialization
    void Start () {
        // Color of a selected menu item
        menuSelectedColour = new Color(0.522f, 0.145f, 0.145f);

        menuItemIndex = 0;
        currentButtonTime = 0;
        menuItems[menuItemIndex].renderer.material.color = menuSelectedColour;
        Time.timeScale = 1;

        Destroy(Instantiate(fadeIn), 0.5f);

        selectPressSource = AddAudio(selectPressClip, false, false, 1.0f);
        scaleRatio = 0.9f;
        Screen.showCursor = false;

        numberOfEyeballs = 0;

        UserData.Instance().LoadCurrentGameData();
        numberOfEyeballs = UserData.Instance().GetBestCollectedItems();

        // With 23 best collected items this gives 4, so heads 0 to 3 stay visible and the loop
        // below masks index 4 onward; if the count reaches headList.Length, nothing is masked.
        int totalheads = Mathf.FloorToInt(numberOfEyeballs / 5);
        
        for (int i = totalheads; i < headList.Length; i++)
        {
            headList[i].transform.FindChild("head").gameObject.GetComponent<SpriteRenderer>().sprite = mysteryHead;
            headList[i].transform.FindChild("description").gameObject.SetActive(false);
        }

        // Replaces any inspector value with the scene object found by name, so a "HeadList" object
        // must exist in the scene.
        HeadListParent = GameObject.Find("HeadList");
        currentHeadItem = 0;
        // newPositionX is the target x that Update eases the list toward; each scroll step moves
        // it by 17.5 units.
        newPositionX = HeadListParent.transform.position.x;

        // Item 0 starts hidden because the list starts on the first head; SetArrowsActive keeps it
        // hidden whenever currentHeadItem is 0.
        menuItems[menuItemIndex].SetActive(false);
    }
    /// <summary>
    /// Called only while item 0 is selected, so the second check toggles item 0; the right arrow
    /// disappears on the last head, index 9.
    /// </summary>
    void SetArrowsActive()
    {
        if (currentHeadItem > 8)
        {
            rightArrow.SetActive(false);
        }
        else
        {
            rightArrow.SetActive(true);
        }
        if (currentHeadItem < 1)
        {
            menuItems[menuItemIndex].SetActive(false);
        }
        else
        {
            menuItems[menuItemIndex].SetActive(true);
        }
    }
    // Update is called once per frame
    void Update () {

        // Raising 0.9 to a sine gives a pulse between 0.9 and about 1.11; real time is used, so
        // the pulse runs even if the time scale is zero.
        float scale = Mathf.Pow(scaleRatio, Mathf.Sin(Time.realtimeSinceStartup * 5.0f));
        for (int i = 0; i < 3; ++i)
        {
            goalScale[i] = scale;
        }
        menuItems[menuItemIndex].transform.localScale = goalScale;

        if (menuItemIndex == 0)
        {
            rightArrow.transform.localScale = goalScale;
            rightArrow.renderer.material.color = menuSelectedColour;
        }
        else {
            rightArrow.renderer.material.color = Color.white;
        }

        if (Input.GetAxis ("Vertical") > 0.5f && currentButtonTime > 0.3f) {
            menuItems[menuItemIndex].renderer.material.color = Color.white;
            menuItems[menuItemIndex].transform.localScale = new Vector3(1, 1, 1);
            menuItemIndex--;

            // Moving up from the first item wraps to the last one; with two items, index 0 becomes
            // 1.
            if(menuItemIndex < 0) { menuItemIndex += menuItems.Length; }

            menuItems[menuItemIndex].renderer.material.color = menuSelectedColour;
            currentButtonTime = 0f;
        }

        if (Input.GetAxis ("Vertical") < -0.5f && currentButtonTime > 0.3f) {
            menuItems[menuItemIndex].renderer.materials[0].color = Color.white;
            menuItems[menuItemIndex].transform.localScale = new Vector3(1, 1, 1);
            menuItemIndex++;
            // Moving down past the last item wraps to index 0 through the modulo.
            menuItemIndex = menuItemIndex % menuItems.Length;
            menuItems[menuItemIndex].renderer.materials[0].color = menuSelectedColour;
            currentButtonTime = 0f;
        }

        // Scrolling is limited to heads 0 through 9; moving left shifts the list right by one head
        // width.
        if (Input.GetAxis("Horizontal") < -0.5f && currentButtonTime > 0.3f && menuItemIndex == 0 && currentHeadItem > 0)
        {
            newPositionX += 17.5f;

            currentHeadItem--;
            SetArrowsActive();

            currentButtonTime = 0;
        }

        if (Input.GetAxis("Horizontal") > 0.5f && currentButtonTime > 0.3f && menuItemIndex == 0 && currentHeadItem < 9)
        {
            newPositionX -= 17.5f;

            currentHeadItem++;
            SetArrowsActive();

            currentButtonTime = 0;
        }

        // Each frame covers a fraction of the remaining distance (deltaTime times six), so the
        // list eases into place instead of jumping.
        HeadListParent.transform.position = Vector3.Lerp(HeadListParent.transform.position, new Vector3(newPositionX, HeadListParent.transform.position.y, HeadListParent.transform.position.z), Time.deltaTime * 6);

        // Selects the mark menu item
        if(Input.GetButtonDown("Jump") && !fadingout) {
            switch(menuItemIndex) {
                // Jump does nothing on item 0, which is used only for scrolling the heads.
                case 0: 
                    break;
                case 1:
                    // Go back and fade out
                    selectPressSource.Play();
                    StartCoroutine("FadeOut");
                    break;
                default: break;
            }
        }
        // The timer keeps growing while idle, so the first input after a pause acts at once.
        currentButtonTime += Time.deltaTime;
    }

    IEnumerator FadeOut()
    {
        // Blocks further Jump presses from starting a second fade.
        fadingout = true;
        Instantiate(fadeOut);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("MainMenu");
    }

    private AudioSource AddAudio(AudioClip clip, bool loop = false, bool playAwake = false, float vol = 1f)
    {
        // Each call adds another AudioSource to this object.
        AudioSource newAudio = (AudioSource)gameObject.AddComponent("AudioSource");
        newAudio.clip = clip;
        newAudio.loop = loop;
        newAudio.playOnAwake = playAwake;
        newAudio.volume = vol;
        return newAudio;
    }
}
