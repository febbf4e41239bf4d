using UnityEngine;

/// <summary>
/// Holds each level's zombie counts and spawns its waves. "Levels" is one-based, so a level's
/// counts sit at index Levels - 1. One wave is the level's Idle, Loiter and Patrol zombies, and
/// WaveInLevel waves make the level.
/// </summary>
public class LevelProgression : MonoBehaviour {

    public int[] Idle_count;
    public int[] Loiter_count;
    public int[] Patrol_count;

    public GameObject IdleZombie;
    public GameObject LoiterZombie;
    public GameObject PatrolZombie;

    public int WaveInLevel;
    public int totalEnemies;
    public int TotalKillCountForLevel
    {
        get { return totalEnemies * WaveInLevel; }
    }

	// Use this for initialization
	void Start ()
    {
        // The menu's copy only lends its tables to LevelManager, and a first run has no level yet.
        if (PlayerPrefs.GetInt("Levels") > 0)
        {
            totalEnemies = Idle_count[PlayerPrefs.GetInt("Levels") - 1] + Loiter_count[PlayerPrefs.GetInt("Levels") - 1] + Patrol_count[PlayerPrefs.GetInt("Levels") - 1];
            // GameUI's hint shows the zombies of one wave times three.
            PlayerPrefs.SetInt("Zombie", totalEnemies);
        }
    }
    /// <summary>
    /// Sets the level up again from "Levels" and spawns its first wave.
    /// </summary>
    public void OnReplay()
    {
        Start();
        LevelDesigning();
    }
    /// <summary>
    /// Spawns one wave of the current level.
    /// </summary>
    public void LevelDesigning()
    {
        int level = PlayerPrefs.GetInt("Levels") - 1;
        for (int i = 0; i < Idle_count[level]; i++) { Instantiate(IdleZombie); }
        for (int i = 0; i < Loiter_count[level]; i++) { Instantiate(LoiterZombie); }
        for (int i = 0; i < Patrol_count[level]; i++) { Instantiate(PatrolZombie); }
    }
}
