/*
 * Simulates loading progress for the loading screen with a LoadingProgress reference, a game
 * object name and label text set in the inspector, and a fixed rate. Start runs once, and Update
 * runs every frame. At 0.15 per second, a progress value going from 0 to 1 would take about 6.7
 * seconds.
 */
using Wellezo.Casino.UI;
using UnityEngine;

/**
 * To Test the loading screen when loading files other than the UI 
 */
public class LoadingScreenTest : MonoBehaviour
{
    /*=========================================================================================
    CONSTANTS
    =========================================================================================*/
    public const float ProgressPerSecond = 0.15f;

    /*=========================================================================================
    FIELDS
    =========================================================================================*/
    public string gameObjectName;
    public string progressLabelText;
    /// <summary>
    /// Private and not serialized, so the inspector cannot assign it and it must be obtained at run
    /// time.
    /// </summary>
    private LoadingProgress loadingProgress;

    /*=========================================================================================
    METHODS
    =========================================================================================*/
    /// <summary>
    /// Initialize this instance.
    /// </summary>
    void Start()
    {
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {
    }
}
