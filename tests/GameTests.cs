/*
 * Xunit tests that drive the two scenes through the stub engine. Each test loads a scene by build
 * index, runs frames by hand and calls the scripts' public methods. It then checks shown text,
 * panel states, saved PlayerPrefs and files under the data path. PlayerPrefs keep their values in
 * memory across tests, so a test sets the keys whose values it depends on.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Program;

public class GameTests
{
    /// <summary>
    /// Points the data path at a new temporary folder before any PlayerPrefs access, so the save
    /// file and gameData.txt live there rather than in the working directory.
    /// </summary>
    static GameTests()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        RegisterScenes();
    }

    /// <summary>
    /// The Frame after loading gives each new behaviour its first Update, which runs Start, before
    /// the test reads the clicker.
    /// </summary>
    static game Load(int scene)
    {
        SceneManager.LoadScene(scene);
        Frame();
        return Find<game>();
    }

    [Fact]
    public void ClickAddsBonusToScoreAndSavesIt()
    {
        PlayerPrefs.SetInt("score", 0);
        PlayerPrefs.SetInt("bonus", 2);
        game clicker = Load(1);
        clicker.OnClick();
        Frame();
        // With a bonus of 2 and a start score of 0, one click gives 0 + 2 = 2, shown with a
        // percent sign and stored under score.
        Assert.Equal("2%", clicker.scoreText.text);
        Assert.Equal(2, PlayerPrefs.GetInt("score"));
    }

    [Fact]
    public void PictureAndAchievementFollowScore()
    {
        // Each tuple is a start score, the expected sprite index and the expected achievement
        // index. A value of -1 means the start picture, which is not in sprites, or no achievement
        // text. For example, 2500 expects the second sprite and the second achievement.
        foreach ((int score, int picture, int achievement) in new[] { (99, -1, -1), (1500, 0, 1), (2500, 1, 1), (4000, 2, 1), (5000, 3, 2) })
        {
            PlayerPrefs.SetInt("score", score);
            game clicker = Load(1);
            Assert.Equal(picture, System.Array.IndexOf(clicker.sprites, clicker.image.sprite));
            Assert.Equal(achievement < 0 ? null : clicker.achievementTexts[achievement], clicker.achievementText.text);
        }
    }

    [Fact]
    public void ShopTogglesAndSellsBonusOnlyForEnoughScore()
    {
        PlayerPrefs.SetInt("score", 150);
        PlayerPrefs.SetInt("bonus", 1);
        game clicker = Load(1);
        clicker.ShopPanel_OpenHidePanel();
        Assert.True(clicker.ShopPanel.activeSelf);
        clicker.ShopPanel_OpenHidePanel();
        Assert.False(clicker.ShopPanel.activeSelf);
        // Cost 100 leaves 150 - 100 = 50; the next item costs 1000, more than 50, so only one
        // bonus is bought, and 1 + 1 = 2 makes the click 50 + 2 = 52.
        clicker.ShopButtonBonus(0);
        Assert.Equal(50, PlayerPrefs.GetInt("score"));
        clicker.ShopButtonBonus(1);
        clicker.OnClick();
        Assert.Equal("52%", clicker.scoreText.text);
        Assert.Equal(2, PlayerPrefs.GetInt("bonus"));
    }

    [Fact]
    public void ButtonsLoadScenesAndScoreIsShownAgain()
    {
        Load(0);
        Find<Sceneload>().SimpleLoading();
        Find<game>().OnClick();
        Find<Sceneload2>().SimpleLoading();
        Find<Sceneload>().SimpleLoading();
        Frame();
        Assert.Equal(PlayerPrefs.GetInt("score") + "%", Find<game>().scoreText.text);
        Find<ConfirmationPanel>().OnExitYes();
        Assert.NotNull(Find<Sceneload>());
    }

    [Fact]
    public void PanelPauseQuitExitAndEscapeLeaveTheGame()
    {
        Load(1);
        ConfirmationPanel panel = Find<ConfirmationPanel>();
        panel.ShowConfirmationPanel();
        Assert.True(panel.confirmationPanel.activeSelf);
        panel.HideConfirmationPanel();
        MonoBehaviour.SendToAll("OnApplicationPause", false);
        Assert.False(panel.confirmationPanel.activeSelf);
        MonoBehaviour.SendToAll("OnApplicationPause", true);
        Assert.True(panel.confirmationPanel.activeSelf);
        PlayerPrefs.SetInt("bonus", 3);
        panel.QuitGame();
        Assert.Contains("bonus=3", File.ReadAllLines(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")));
        // QuitGame set hasQuit, so it is reset before checking that escape in the menu and
        // ExitGame each set it again.
        Application.hasQuit = false;
        Load(0);
        Assert.False(Application.hasQuit);
        Input.heldKeys.Add("escape");
        Frame();
        Input.heldKeys.Clear();
        Assert.True(Application.hasQuit);
        Application.hasQuit = false;
        Find<ExitMenu>().ExitGame();
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void SliderSetsMusicVolumeAndBothScenesKeepIt()
    {
        PlayerPrefs.SetFloat("volume", 0.5f);
        Load(0);
        Find<Slider>().value = 0.3f;
        Frame();
        Assert.Equal(0.3f, Find<AudioSource>().volume);
        Load(1);
        Assert.Equal(0.3f, Find<AudioSource>().volume);
        Load(0);
        Assert.Equal(0.3f, Find<Slider>().value);
        Assert.Equal(0.3f, Find<AudioSource>().volume);
        // After the menu is loaded twice there is still one LoadVolume, as LoadScene removes the
        // objects of the scene it leaves.
        Assert.Single(Object.FindObjectsOfType<LoadVolume>());
    }

    [Fact]
    public void SavedCountsAreReadFromGameData()
    {
        string path = Path.Combine(Application.persistentDataPath, "gameData.txt");
        File.WriteAllText(path, "Click count: 7\nPurchases count: 2\n");
        Load(1);
        Assert.Equal((7, 2), (Find<LoadDataOnStart>().clickCount, Find<LoadDataOnStart>().purchasesCount));
        File.Delete(path);
        Load(1);
        Assert.Equal((0, 0), (Find<LoadDataOnStart>().clickCount, Find<LoadDataOnStart>().purchasesCount));
    }
}
