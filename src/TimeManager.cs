/*
 * DoSlowMotion drops Time.timeScale to 0.2, and each Update adds unscaled time over
 * slowdownLength, capped at 1. With 0.02 s steps, it is back to 1 after 40 steps.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour
{
    public static TimeManager tm;
    public float slowdownFactor = 0.2f;
    public float slowdownLength = 1f;

    void Awake()
    {
        tm = this;
    }

    void Update()
    {
        Time.timeScale = Mathf.Min(Time.timeScale + Time.unscaledDeltaTime / slowdownLength, 1f);
    }

    public void DoSlowMotion()
    {
        Time.timeScale = slowdownFactor;
    }
}
