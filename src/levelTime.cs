/*
 * Writes this object's level time into TimeManager's shared per-level times array.
 */
using UnityEngine;

public class levelTime : MonoBehaviour
{

    public int level;
    public float timeNeededForLevel;

    void SaveLevelTime()
    {
        // Index is zero-based, so level must be 0 to 19; level 0 is stored as "levelTime1".
        TimeManager.LevelTimes[level] = timeNeededForLevel;
    }



}
