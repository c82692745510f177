/*
 * Draws a count from 0 to 99 as two digit sprites, the ones on this object and the tens on its
 * first child. The numbers array must hold the sprites for 0 through 9. For example, 47 shows
 * sprite 4 over sprite 7.
 */
using UnityEngine;

public class ItemCountGUI : MonoBehaviour {

	private int collectedItems;
	public Sprite[] numbers;
	private SpriteRenderer numberSprite;
	private SpriteRenderer tensRenderer;

	void Awake()
	{
		numberSprite = GetComponent<SpriteRenderer>();
		tensRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
	}
	void Start () {
		UpdateSprites();
	}

    /// <summary>
    /// Shows two digits. Counts above 99 are shown as 99. Negative counts are shown as 0.
    /// </summary>
    private void UpdateSprites()
    {
		if (collectedItems < 0) collectedItems = 0;
		if (collectedItems > 99) collectedItems = 99;
        numberSprite.sprite = numbers[collectedItems%10];
		int tens = Mathf.FloorToInt(collectedItems/10);
		tensRenderer.sprite = numbers[tens];

    }
	
	public void SetNumberOfItems(int items)
	{
		collectedItems = items;
		UpdateSprites();
	}


}
