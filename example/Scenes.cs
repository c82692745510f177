// The scenes the scripts load by name, built the way Unity's scene files would hold them: the
// objects each script looks up, with blank placeholder art and sounds.
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void Register()
    {
        // Maps scene names to builder functions. "AQ" is the only splash scene that also creates a
        // SteamManager. RegisterLevels adds Level00 to Level09.
        Engine.RegisterLevel("AQ", () => { Make("SteamManager").AddComponent<SteamManager>(); Splash<AQScreen>("AQScreen"); });
        Engine.RegisterLevel("Thanks", () => Splash<ThanksScreen>("ThanksScreen"));
        Engine.RegisterLevel("controls", () => Splash<ControlsScene>("ControlsScene"));
        Engine.RegisterLevel("Intro", () => Splash<IntroductionScene>("IntroductionScene"));
        Engine.RegisterLevel("Outro", () => Splash<OutroScene>("OutroScene"));
        Engine.RegisterLevel("End", () => Splash<EndScene>("EndScene"));
        Engine.RegisterLevel("MainMenu", MainMenuScene);
        Engine.RegisterLevel("DifficultySelect", DifficultyScene);
        Engine.RegisterLevel("Unlocks", UnlocksScene);
        Engine.RegisterLevel("Options", OptionsScene);
        RegisterLevels();
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        // The parent is set before localPosition, so x and y are relative to the parent.
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    // An object showing a blank placeholder sprite of its own name.
    static GameObject Art(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject go = Make(name, parent, x, y);
        // The sprite takes the object's name, which lets Show output name each placeholder.
        go.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
        return go;
    }

    static AudioClip Clip(string name, float length = 1f) { return new AudioClip(name, length); }

    // Fades: black to clear in, clear to black out.
    static GameObject Fade(bool fadeIn)
    {
        GameObject go = Make(fadeIn ? "FadeIn" : "FadeOut");
        // Both fades last half a second, which matches the 0.5-second waits and destroys in the
        // splash screens.
        FadeTransition fade = go.AddComponent<FadeTransition>();
        fade.startColour = fadeIn ? Color.black : Color.clear;
        fade.endColour = fadeIn ? Color.clear : Color.black;
        fade.duration = 0.5f;
        // Returned as a prefab, so each user instantiates its own copy.
        return Engine.Prefab(go);
    }

    static void Splash<T>(string name) where T : MonoBehaviour, new()
    {
        T screen = Art(name).AddComponent<T>();
        // The fields are looked up by name through reflection. T must have public fields named
        // exactly "FadeIn" and "FadeOut", as AQScreen and ControlsScene do.
        typeof(T).GetField("FadeIn").SetValue(screen, Fade(true));
        typeof(T).GetField("FadeOut").SetValue(screen, Fade(false));
    }

    static GameObject MusicPrefab(AudioClip clip)
    {
        GameObject go = Make("MusicObject");
        // The "Music" tag and DontDestroyOnSceneLoad let one looping music object outlive scene
        // loads.
        go.tag = "Music";
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.loop = true;
        go.AddComponent<MusicObject>();
        go.AddComponent<DontDestroyOnSceneLoad>();
        return Engine.Prefab(go);
    }

    static GameObject[] Items(GameObject parent, params string[] names)
    {
        // Stacks items 2 units apart downward, at y 0, -2, -4 and so on, in the given order.
        return names.Select((n, i) => Art(n, parent, 0, -2 * i)).ToArray();
    }

    static void MainMenuScene()
    {
        GameObject go = Make("MainMenu");
        MainMenu menu = go.AddComponent<MainMenu>();
        // Four items, in order: Story, Unlocks, Options, Quit.
        menu.menuItems = Items(go, "Story", "Unlocks", "Options", "Quit");
        menu.fadeIn = Fade(true);
        menu.fadeOut = Fade(false);
        // The music prefab is built without a clip. menuSoundtrack is assigned separately.
        menu.musicObject = MusicPrefab(null);
        menu.menuSoundtrack = Clip("POL-menu-long", 120);
        menu.selectPressClip = Clip("select-press");
    }

    static void DifficultyScene()
    {
        GameObject go = Make("MenuSystem");
        MenuSystem menu = go.AddComponent<MenuSystem>();
        // The action names double as the item names, so MenuAction[i] and menuItems[i] always
        // match.
        menu.MenuAction = new[] { "Hardcore", "Hard", "Normal", "Easy" };
        menu.menuItems = Items(go, menu.MenuAction);
        menu.fadeIn = Fade(true);
        menu.fadeOut = Fade(false);
        menu.selectPressClip = Clip("select-press");
    }

    static void UnlocksScene()
    {
        GameObject go = Make("UnlocksMenu");
        UnlocksMenu menu = go.AddComponent<UnlocksMenu>();
        menu.menuItems = new[] { Art("LeftArrow", go, -8, 0), Art("Back", go, 0, -7) };
        menu.rightArrow = Art("RightArrow", go, 8, 0);
        GameObject list = Make("HeadList");
        list.AddComponent<HeadList>();
        // Ten head pages, 17.5 units apart: Head1 at x 0 and Head10 at x 157.5. Each page has
        // sprite "head-i" and a description 4 units below it.
        menu.headList = Enumerable.Range(1, 10).Select(i =>
        {
            GameObject head = Make("Head" + i, list, 17.5f * (i - 1), 0);
            Art("head", head).GetComponent<SpriteRenderer>().sprite = new Sprite("head-" + i);
            Make("description", head, 0, -4).AddComponent<Text>().text = "head " + i + " unlocked";
            return head;
        }).ToArray();
        menu.mysteryHead = new Sprite("mystery-head");
        menu.fadeIn = Fade(true);
        menu.fadeOut = Fade(false);
        menu.selectPressClip = Clip("select-press");
    }

    static Slider VolumeSlider(string name, GameObject parent, float y)
    {
        GameObject go = Make(name, parent, 0, y);
        Slider slider = go.AddComponent<Slider>();
        // A "number" text sits 6 units to the right of each slider.
        Make("number", go, 6, 0).AddComponent<Text>();
        return slider;
    }

    static void OptionsScene()
    {
        GameObject go = Make("OptionsMenu");
        OptionsMenu menu = go.AddComponent<OptionsMenu>();
        menu.fadeIn = Fade(true);
        menu.fadeOut = Fade(false);
        menu.musicVolSlider = VolumeSlider("MusicVolume", go, 2);
        menu.sfxVolSlider = VolumeSlider("SfxVolume", go, 0);
        // The slider value is ignored; the menu's setters are called on each change.
        menu.musicVolSlider.onValueChanged.AddListener(v => menu.SetMusicVolume());
        menu.sfxVolSlider.onValueChanged.AddListener(v => menu.SetSfxVolume());
        Make("Back", go, 0, -3).AddComponent<Button>().onClick.AddListener(menu.BackToMainMenu);
        // The EventSystem starts with the music slider selected.
        Make("EventSystem").AddComponent<EventSystem>().firstSelectedGameObject = menu.musicVolSlider.gameObject;
    }
}
