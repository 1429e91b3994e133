// The game's start, doing the Unity player's part: it builds the two scenes and turns typed commands into clicks, keys and frames.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// The array position is the build index given to LoadScene: 0 builds the menu and 1 the
    /// clicker scene, so this must run before the first LoadScene.
    /// </summary>
    public static void RegisterScenes()
    {
        SceneManager.sceneBuilders = new System.Action[] { Menu, Clicker };
    }

    static void Music()
    {
        GameObject music = new GameObject("Music");
        music.AddComponent<AudioSource>();
        // The anonymous object's property names must match fields of VolumeValue, since
        // AddComponent copies each into the same-named field before Awake; the tags "Slider" and
        // "Music" match the arguments given to new GameObject here and in Menu.
        music.AddComponent<VolumeValue>(new { saveVolumeKey = "volume", sliderTag = "Slider", audioTag = "Music" });
    }

    static void Menu()
    {
        // Created before the components that name the "Slider" tag, so it is already in the scene
        // when their Awake runs.
        new GameObject("Slider").AddComponent<Slider>();
        Music();
        new GameObject().AddComponent<LoadVolume>(new { savedVolumeKey = "volume", sliderTag = "Slider", audioTag = "Music" });
        GameObject buttons = new GameObject();
        buttons.AddComponent<Sceneload>();
        buttons.AddComponent<ExitMenu>();
        buttons.AddComponent<ExitButton>();
    }

    static void Clicker()
    {
        Music();
        GameObject shopPanel = new GameObject();
        // Both panels start hidden, and Show reports their activeSelf as shop= and confirm=.
        shopPanel.SetActive(false);
        GameObject confirmationPanel = new GameObject();
        confirmationPanel.SetActive(false);
        GameObject canvas = new GameObject();
        canvas.AddComponent<game>(new
        {
            scoreText = new GameObject().AddComponent<Text>(),
            image = new GameObject().AddComponent<Image>(new { sprite = new Sprite { name = "start" } }),
            sprites = new[] { new Sprite { name = "1500" }, new Sprite { name = "2500" }, new Sprite { name = "4000" }, new Sprite { name = "5000" } },
            shopCosts = new[] { 100, 1000 },
            shopBonuses = new[] { 1, 10 },
            ShopPanel = shopPanel,
            achievementText = new GameObject().AddComponent<Text>(),
            achievementValues = new[] { 100, 1500, 5000 },
            achievementTexts = new[] { "Перша сотня!", "Майстер кліків", "Легенда" }
        });
        canvas.AddComponent<Sceneload2>();
        canvas.AddComponent<ConfirmationPanel>(new { confirmationPanel });
        canvas.AddComponent<KeyExitGame>(new { confirmationPanel });
        canvas.AddComponent<ExitButton>();
        canvas.AddComponent<LoadDataOnStart>();
    }

    public static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    public static void Frame()
    {
        MonoBehaviour.SendToAll("Update");
        MonoBehaviour.SendToAll("LateUpdate");
    }

    public static void Main()
    {
        RegisterScenes();
        SceneManager.LoadScene(0);
        // The first pass uses an empty line, which matches no command, so it only runs a frame,
        // firing Start, and prints the state; the loop ends at end of input or once
        // Application.Quit has set hasQuit.
        for (string line = ""; line != null && !Application.hasQuit; line = System.Console.ReadLine())
        {
            Command(line.Split(' '));
            Frame();
            System.Console.WriteLine(Show());
        }
    }

    static void Command(string[] words)
    {
        game clicker = Find<game>();
        ConfirmationPanel panel = Find<ConfirmationPanel>();
        // An unknown first word yields a null action, which is skipped; buy and volume read a
        // second word and throw if it is missing or not a number, while click defaults to 1, e.g.
        // "click 3" calls OnClick three times.
        System.Action action = words[0] switch
        {
            "play" => () => Find<Sceneload>()?.SimpleLoading(),
            "back" => () => Find<Sceneload2>()?.SimpleLoading(),
            "exit" => () =>
            {
                // Only the scene in use has one of these: the menu holds ExitMenu, and the clicker
                // scene holds the confirmation panel.
                Find<ExitMenu>()?.ExitGame();
                panel?.ShowConfirmationPanel();
            },
            "yes" => () => panel?.OnExitYes(),
            "no" => () => panel?.HideConfirmationPanel(),
            "quit" => () => panel?.QuitGame(),
            "click" => () =>
            {
                for (int i = words.Length > 1 ? int.Parse(words[1]) : 1; i > 0 && clicker != null; i--)
                {
                    clicker.OnClick();
                }
            },
            "shop" => () => clicker?.ShopPanel_OpenHidePanel(),
            "buy" => () => clicker?.ShopButtonBonus(int.Parse(words[1])),
            "volume" => () => Find<Slider>()?.value = float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture),
            "esc" => () => Input.heldKeys.Add("escape"),
            "pause" => () => MonoBehaviour.SendToAll("OnApplicationPause", true),
            _ => null
        };
        action?.Invoke();
    }

    /// <summary>
    /// In the menu the clicker lookups give null, which interpolates as empty, so the line reads
    /// like "menu score= picture= ...".
    /// </summary>
    static string Show()
    {
        game clicker = Find<game>();
        LoadDataOnStart data = Find<LoadDataOnStart>();
        return $"{(clicker != null ? "clicker" : "menu")} score={clicker?.scoreText.text} picture={clicker?.image.sprite.name}"
            + $" achievement={clicker?.achievementText.text} shop={clicker?.ShopPanel.activeSelf} confirm={Find<ConfirmationPanel>()?.confirmationPanel.activeSelf}"
            + $" slider={Find<Slider>()?.value} music={Find<AudioSource>()?.volume} clicks={data?.clickCount} purchases={data?.purchasesCount}";
    }
}
