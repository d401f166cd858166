/*
 * Holds level-wide state reached through the static cs field, which Awake sets. That state covers
 * the button flags, the score counter, the game-over flag, the comet labels and the prefabs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ControllerScriptLvl3 : MonoBehaviour
{
    public static ControllerScriptLvl3 cs;
    public bool isLeft;
    public bool isRight;
    public bool isGameOver;
    public List<Text> allTexts = new();
    public GameObject Spaceshooter;
    public GameObject hitPrefab;
    public GameObject wronghitPrefab;
    public GameObject EnemyCometPrefab;
    public int counter;

    void Awake()
    {
        cs = this;
    }

    public void GameOver()
    {
        isGameOver = true;
    }

    public void LeftButton(bool pressed)
    {
        isLeft = pressed;
    }

    public void RightButton(bool pressed)
    {
        isRight = pressed;
    }
}
