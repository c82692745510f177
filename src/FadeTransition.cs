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
