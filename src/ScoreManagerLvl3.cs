/*
 * Shows the controller's counter and its own lives in two labels. When a lost life leaves exactly
 * zero, it ends the game through the controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManagerLvl3 : MonoBehaviour
{
    public static ScoreManagerLvl3 sm;
    public Text scoreText;
    public Text lifeText;
    public int lives = 3;

    void Awake()
    {
        sm = this;
    }

    public void UpdateScore()
    {
        scoreText.text = ControllerScriptLvl3.cs.counter.ToString();
    }

    public void ReduceLife()
    {
        lives--;
        lifeText.text = lives.ToString();
        // Only the step to zero calls GameOver; further losses go negative.
        if (lives == 0)
        {
            ControllerScriptLvl3.cs.GameOver();
        }
    }
}
