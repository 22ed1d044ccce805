/*
 * Schedules the arena's random events. After a random break, GenerateRandomEvent picks one enabled
 * event name, runs the method of that name through Invoke and schedules Stop after a random
 * duration. Stop undoes every event type, not just the one that ran, then schedules the next
 * GenerateRandomEvent. The two form a loop that ends once the game manager reports gameEnded.
 * Events act through the public flags IsBouncy and CanTeleport, which the push walls read, and
 * show a label in randomEventText.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using SuperiorTrialPlayerMenuSettings = SuperiorTrialPlayer.MenuSettings;

public class SuperiorTrialPlayerRandomEvents : MonoBehaviour, SuperiorTrialPlayerIStartable {

    /// <summary>
    /// RandomExplosions overwrites this with the event duration. RandomExplosionsForTutorial uses
    /// whatever value it holds at the time.
    /// </summary>
    [SerializeField]
    float bombsCount = 3f;

    /// <summary>
    /// Corners of the rectangle in which SpawnWalls places walls.
    /// </summary>
    [SerializeField]
    Vector2 minPoint;

    [SerializeField]
    Vector2 maxPoint;

    /// <summary>
    /// Warnings land uniformly in [-X, X] by [-Y, Y] around the world origin.
    /// </summary>
    [SerializeField]
    float maxRandomExplosionX = 10.5f;

    [SerializeField]
    float maxRandomExplosionY = 5.5f;

    [SerializeField]
    int randomEventCount;

    /// <summary>
    /// Integer Random.Range excludes the maximum, so 3 and 6 give 3, 4 or 5 walls.
    /// </summary>
    [SerializeField]
    int maxRandomWallsCount = 6;

    [SerializeField]
    int minRandomWallsCount = 3;

    /// <summary>
    /// Each wall's z rotation in degrees is drawn between this and the maximum.
    /// </summary>
    [SerializeField]
    float minRandomWallsRotation = 20f;

    [SerializeField]
    float maxRandomWallsRotation = 160f;

    [SerializeField]
    GameObject wallPrefab;

    [SerializeField]
    GameObject explosionPrefab;

    [SerializeField]
    GameObject preExplosionPrefab;

    [SerializeField]
    float minEventDuration;

    [SerializeField]
    float maxEventDuration;

    [SerializeField]
    float minBreakDuration;

    [SerializeField]
    float maxBreakDuration;
    
    /// <summary>
    /// Each entry must equal a method name on this class, because GenerateRandomEvent runs it
    /// through Invoke by string.
    /// </summary>
    [HideInInspector]
    List<string> RandomEventsNames;

    [HideInInspector]
    public bool IsBouncy = false;

    [HideInInspector]
    public bool CanTeleport = false;

    Text randomEventText;

    SuperiorTrialPlayerGameManager gameManager;

    GameObject borders;
    GameObject postTeleport;

    /// <summary>
    /// Duration of the current event. RandomExplosions reads it to size its bomb schedule.
    /// </summary>
    [HideInInspector]
    float randomEventTimer;

    public void StartGame ()
    {
        RandomEventsNames = new List<string>();
        gameManager = FindObjectOfType<SuperiorTrialPlayerGameManager>();
        randomEventText = GameObject.Find("RandomEventText").GetComponent<Text>();
        // GameObject.Find returns only active objects, so BorderWalls and PostTeleportWalls must
        // be active here. Their stored references are what lets TeleportWalls switch them off and
        // back on later.
        borders = GameObject.Find("BorderWalls");
        float waitTill = Random.Range(minBreakDuration, maxBreakDuration);
        CheckRandomEventStatus();
        Invoke("GenerateRandomEvent", waitTill);
        postTeleport = GameObject.Find("PostTeleportWalls");
    }

    public void CheckRandomEventStatus ()
    {
        if (SuperiorTrialPlayerMenuSettings.instance.noWalls == true)
        {
            RandomEventsNames.Add("TeleportWalls");
        }
        if(SuperiorTrialPlayerMenuSettings.instance.randomWalls == true)
        {
            RandomEventsNames.Add("SpawnWalls");
        }
        if(SuperiorTrialPlayerMenuSettings.instance.bouncyBullets == true)
        {
            RandomEventsNames.Add("BouncyBullets");
        }
        if(SuperiorTrialPlayerMenuSettings.instance.randomExplosions == true)
        {
            RandomEventsNames.Add("RandomExplosions");
        }
        if(SuperiorTrialPlayerMenuSettings.instance.volcano == true)
        {
            RandomEventsNames.Add("Volcano");
        }
    }

    /// <summary>
    /// Every teardown runs whatever event was active, so each Destroy method must do nothing
    /// harmful when its event never started.
    /// </summary>
    public void Stop()
    {
        DestroySpawnedWalls();
        DestroyBouncyBullets();
        DestroyTeleportWalls();
        DestroyRandomExplosions();
        DestroyVolcano();

        float waitTill = Random.Range(minBreakDuration, maxBreakDuration);
        Invoke("GenerateRandomEvent", waitTill);
    }

    /// <summary>
    /// Also cancels the pending GenerateRandomEvent and Stop calls, which breaks the event loop.
    /// </summary>
    public void StopEventsForTutorial()
    {
        DestroySpawnedWalls();
        DestroyBouncyBullets();
        DestroyTeleportWalls();
        DestroyRandomExplosions();
        DestroyVolcano();
        CancelInvoke("GenerateRandomEvent");
        CancelInvoke("Stop");
    }

    void GenerateRandomEvent()
    {
        // Returning without scheduling Stop ends the loop for good.
        if (gameManager != null && gameManager.gameEnded == true)
        {
            return;
        }
        randomEventTimer = Random.Range(minEventDuration, maxEventDuration);
        if(RandomEventsNames.Count != 0)
        {
            int eventIndex = Random.Range(0, RandomEventsNames.Count);
            // With no enabled events, Stop is still scheduled, so the loop keeps ticking through
            // empty periods.
            Invoke(RandomEventsNames[eventIndex], 0f);
        }
        Invoke("Stop", randomEventTimer);
    }

    // 随机爆炸---------------------------------------------------------------------------------------------------------------
    public void RandomExplosions()
    {
        randomEventText.text = "随机爆炸!";
        bombsCount = randomEventTimer;
        // Three warnings are scheduled every 2 s while i < duration − 2. With a duration of 7.3, i
        // takes the values 0, 2 and 4, giving 9 bombs.
        for(int i = 0;i < bombsCount-2f; i += 2)
        {
            Invoke("SpawnPreExplosion", i);
            Invoke("SpawnPreExplosion", i);
            Invoke("SpawnPreExplosion", i);
        }
    }

    public void RandomExplosionsForTutorial()
    {
        // With bombsCount at its default of 3, i < 5 gives i = 0, 2 and 4, which is 9 bombs.
        for (int i = 0; i < bombsCount * 2 - 1f; i += 2)
        {
            Invoke("SpawnPreExplosion", i);
            Invoke("SpawnPreExplosion", i);
            Invoke("SpawnPreExplosion", i);
        }
    }

    public void SpawnPreExplosion()
    {
        float randomX = Random.Range(-maxRandomExplosionX, maxRandomExplosionX);
        float randomY = Random.Range(-maxRandomExplosionY, maxRandomExplosionY);

        Instantiate(preExplosionPrefab, new Vector2(randomX, randomY), Quaternion.identity);

        // The explosion appears 1 s after its warning, at the same point.
        StartCoroutine(SpawnExp(1f, explosionPrefab, new Vector2(randomX, randomY)));
    }

    IEnumerator SpawnExp(float delay, GameObject explToSpawn, Vector3 spawnLocation)
    {
        yield return new WaitForSeconds(delay);
        Instantiate(explToSpawn, spawnLocation, Quaternion.identity);
    }

    public void DestroyRandomExplosions()
    {
        randomEventText.text = "";
        // Only pending spawns are cancelled. SpawnExp coroutines already running still produce
        // their explosion.
        CancelInvoke("SpawnPreExplosion");
    }
    //---------------------------------------------------------------------------------------

    // 随机墙壁------------------------------------------------------------------------------
    public void SpawnWalls()
    {
        // The label is set before the game-ended check, so it shows even when no walls spawn.
        randomEventText.text = "随机墙壁!";
        if (gameManager != null && gameManager.gameEnded == true)
        {
            return;
        }
        int randomWallsCount = Random.Range(minRandomWallsCount, maxRandomWallsCount);
        for(int i = 0;i < randomWallsCount;++i)
        {
            Vector2 randomLocation = new Vector2(Random.Range(minPoint.x, maxPoint.x), Random.Range(minPoint.y, maxPoint.y));
            Quaternion randomRotation = Quaternion.Euler(0, 0, Random.Range(minRandomWallsRotation, maxRandomWallsRotation));

            Instantiate(wallPrefab, randomLocation, randomRotation);
        }
    }

    public void DestroySpawnedWalls()
    {
        randomEventText.text = "";
        // Walls are removed by tag, so wallPrefab must carry the SpawnedWalls tag to be cleared.
        GameObject[] spawnedWalls = GameObject.FindGameObjectsWithTag("SpawnedWalls");
        foreach (GameObject wall in spawnedWalls)
        {
            Destroy(wall.gameObject);
        }
    }
    //----------------------------------------------------------------------------------------------

    // 弹性子弹-------------------------------------------------------------------------------
    public void BouncyBullets()
    {
        randomEventText.text = "弹性子弹!";
        if (gameManager != null && gameManager.gameEnded == true)
        {
            return;
        }
        IsBouncy = true;
    }

    public void DestroyBouncyBullets()
    {
        IsBouncy = false;
        randomEventText.text = "";
    }
    //----------------------------------------------------------------------------------
    // 无限地图------------------------------------------------------------------------
    public void TeleportWalls()
    {
        randomEventText.text = "没有墙壁!";
        if (gameManager != null && gameManager.gameEnded == true)
        {
            return;
        }
        // While CanTeleport is true, the push walls stop pushing.
        CanTeleport = true;
        borders.SetActive(false);
        postTeleport.SetActive(false);
    }

    public void DestroyTeleportWalls()
    {
        CanTeleport = false;
        randomEventText.text = "";
        borders.SetActive(true);
        postTeleport.SetActive(true);
    }
    //-------------------------------------------------------------
    // 火山爆发----------------------------------------------------
    public void Volcano()
    {
        randomEventText.text = "火山喷发!";
        if (gameManager != null && gameManager.gameEnded == true)
        {
            return;
        }
        // The Volcano object is looked up on every call, so it must be active when the event
        // starts and when DestroyVolcano runs.
        GameObject.Find("Volcano").GetComponent<SuperiorTrialPlayerVolcano>().StartVolcanoing();
    }
    public void DestroyVolcano()
    {
        GameObject.Find("Volcano").GetComponent<SuperiorTrialPlayerVolcano>().StopVolcanoing();
        randomEventText.text = "";
    }

    void Update ()
    {
	
	}
}
