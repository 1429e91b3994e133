/*
 * Runs a clicker: each OnClick adds bonus to score, and shop purchases trade score for a larger
 * bonus. Awake loads score and bonus from PlayerPrefs, and each click or purchase writes them
 * back. Update redraws the score every frame, moves the sprite through score thresholds and shows
 * achievement text.
 */
using UnityEngine;
using UnityEngine.UI;

public class game : MonoBehaviour
{
    public Text scoreText;
    int score = 0;
    int imageIndex = 0; // Початковий індекс картинки
    int bonus = 1;
    public Image image;
    public Sprite[] sprites;

    /// <summary>
    /// Thresholds ascend, and sprites[i] is shown once score reaches imageChanges[i], so sprites
    /// needs at least four entries.
    /// </summary>
    private int[] imageChanges = { 1500, 2500, 4000, 5000 };

    [Header("Магазин")]
    public int[] shopCosts;
    public int[] shopBonuses;

    public GameObject ShopPanel;

    [Header("Досягнення")]
    public Text achievementText;
    public int[] achievementValues;
    public string[] achievementTexts;

    void Start()
    {
    }

    void Awake()
    {
        score = PlayerPrefs.GetInt("score", 0);
        bonus = PlayerPrefs.GetInt("bonus", 1);
    }

    void Update()
    {
        scoreText.text = score + "%";

        // Перевіряємо бали та змінюємо картинку, якщо досягли необхідного порогу
        for (int i = imageIndex; i < imageChanges.Length; i++)
        {
            // The loop resumes at the last reached stage and stops at the first unreached
            // threshold; for example, score 2600 sets sprites[1] and stops at 4000.
            if (score < imageChanges[i])
            {
                break; // Якщо не перейшли на наступний етап, виходимо
            }

            image.sprite = sprites[i];
            imageIndex = i; // Оновлюємо індекс картинки
        }

        // Встановлюємо текст досягнення відповідно до досягнутих досягнень
        for (int i = 0; i < achievementValues.Length; i++)
        {
            // Every matching entry overwrites the text, so the last reached entry in array order
            // wins.
            if (score >= achievementValues[i])
            {
                achievementText.text = achievementTexts[i];
            }
            
        }
    }

    void OnApplicationQuit()
    {
    }

    public void ShopPanel_OpenHidePanel()
    {
        ShopPanel.SetActive(!ShopPanel.activeSelf);

    }

    public void ShopButtonBonus(int index)
    {
       
        // shopCosts and shopBonuses are read in parallel by the button's index.
        if (score >= shopCosts[index])
        {
            bonus += shopBonuses[index];
            score = score - shopCosts[index];

            PlayerPrefs.SetInt("score", score);
            PlayerPrefs.SetInt("bonus", bonus);
            PlayerPrefs.Save();
        }
        else
        {
            Debug.Log("Недостатньо коштів!");
        }
    }

    public void OnClick()
    {
        score += bonus;
        scoreText.text = score + "%";
        PlayerPrefs.SetInt("score", score);
        PlayerPrefs.Save();

    }
}
