using UnityEngine;

public class LoadDataOnStart : MonoBehaviour
{
    public int clickCount; // Number of clicks on the second scene
    public int purchasesCount; // Number of purchases made

    void Start()
    {
        // Check if there is already saved data
        string filePath = Application.persistentDataPath + "/gameData.txt";
        if (System.IO.File.Exists(filePath))
        {
            string[] lines = System.IO.File.ReadAllText(filePath).Split('\n');

            // Extract and apply the loaded data
            foreach (string line in lines)
            {
                // Labels are matched by substring, so the saved wording must match exactly.
                if (line.Contains("Click count"))
                {
                    // Takes the text after the first colon; a missing colon or non-numeric value
                    // throws.
                    clickCount = int.Parse(line.Split(':')[1]);
                }
                else if (line.Contains("Purchases count"))
                {
                    purchasesCount = int.Parse(line.Split(':')[1]);
                }
            }
        }
    }
}
