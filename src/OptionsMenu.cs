/*
 * Options screen that fades in, shows the saved music and effect volumes on 0 to 10 sliders,
 * writes slider changes back to UserData, and on leaving saves the data and returns to MainMenu
 * after a half-second fade.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class OptionsMenu : MonoBehaviour {

		public GameObject fadeIn;
		public GameObject fadeOut;
		public Slider musicVolSlider;
		public Slider sfxVolSlider;
		private bool fadingout = false;

		void Start () {
				Destroy(Instantiate(fadeIn), 0.5f);
			
				// Stored volumes are fractions, so a saved 0.7 shows as 7.
				musicVolSlider.value = UserData.Instance().musicVolume * 10;
				sfxVolSlider.value = UserData.Instance().sfxVolume * 10;
		}
	
		void Update () {
	
		}

		IEnumerator FadeOut () {
				fadingout = true;
				Instantiate(fadeOut);
				UserData.Instance().SaveCurrentGameData();
				yield return new WaitForSeconds(0.5f);
				Application.LoadLevel("MainMenu");
		}

		/// <summary>
		/// Stores the slider value over 10, updates the child label named number, and has the
		/// Music-tagged object reapply its volume.
		/// </summary>
		public void SetMusicVolume () {
				UserData.Instance().musicVolume = musicVolSlider.value / 10f;
				musicVolSlider.transform.FindChild("number").GetComponent<Text>().text = 
						musicVolSlider.value.ToString();
						GameObject.FindGameObjectWithTag("Music").GetComponent<MusicObject>().UpdateVolume();
		}

		public void SetSfxVolume () {
				UserData.Instance().sfxVolume = sfxVolSlider.value / 10f;
				sfxVolSlider.transform.FindChild("number").GetComponent<Text>().text = 
						sfxVolSlider.value.ToString();
		}

		public void BackToMainMenu () {
				// fadingout keeps repeated clicks from starting a second fade and load.
				if( ! fadingout )
						StartCoroutine("FadeOut");
		}

}
