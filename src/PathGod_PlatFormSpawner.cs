/*
 * Builds a zigzag path of pooled platforms upward: Start picks a sprite theme, lays five steps and
 * places the character, and each later Show_PathGod_DecidePath event lays one more step.
 * DecidePath keeps a run going while spawnPlatformCount is above zero and flips direction when it
 * reaches zero. The last step of a run becomes a common, themed or spike platform, and a spike
 * switches the next four calls to AfterSpawnSpike, which grows two diverging branches.
 * platformSpawnPosition is the cursor that every spawn method reads and that SpawnPlatform or
 * AfterSpawnSpike advances.
 */
using UnityEngine;

public class PathGod_PlatFormSpawner : MonoBehaviour
{
    public Vector3 startSpawnPos;
    
    private int spawnPlatformCount;
    private PathGod_ManagerVars vars;
    private Vector3 platformSpawnPosition;
    private Vector3 spikeDirSpawnPosition;
    
    private bool isLeftSpawn;
    private bool spikeSpawnLeft;
    private bool isSpawnSbike;
    private int afterSpawnSpikeSpawnCount;
    
    private Sprite selectPlatformSprite;
    private PathGod_PaltformGroup groupType;
    
    void Awake()
    {
        // Paired with the removal in OnDestroy so the event never calls into a destroyed spawner.
        EventCenter.AddListener(EventDefine.Show_PathGod_DecidePath, DecidePath);
    }

    void OnDestroy()
    {
        EventCenter.RemoveListener(EventDefine.Show_PathGod_DecidePath, DecidePath);
    }

    void Start()
    {
        vars = MonoSingleton<PathGod_ManagerVars>.Instance;
        RandomPlatformTheme();
        platformSpawnPosition = startSpawnPos;
        // Five steps give the initial path; the character is then placed at (0, -2.5) under the
        // spawner's parent.
        for (int i = 0; i < 5; i++)
        {
            DecidePath();
        }

        GameObject characterObj = Instantiate(vars.charactersPre, this.transform.parent);
        characterObj.SetActive(true);
        characterObj.transform.position = new Vector3(0, -2.5f, 0);
    }

    private void RandomPlatformTheme()
    {
        int Rand = UnityEngine.Random.Range(0, vars.platformThemeSpriteList.Count);
        selectPlatformSprite = vars.platformThemeSpriteList[Rand];
        // Only list index 2 selects the Winter group; every other index uses Grass for the themed
        // special platform.
        if (Rand == 2)
        {
            groupType = PathGod_PaltformGroup.Winter;
        }
        else
        {
            groupType = PathGod_PaltformGroup.Grass;
        }
    }

    void DecidePath()
    {
        if (isSpawnSbike)
        {
            AfterSpawnSpike();
        }
        else
        {
            if (spawnPlatformCount > 0)
            {
                spawnPlatformCount--;
                SpawnPlatform();
            }
            else
            {
                // Random.Range(1, 4) gives 1 to 3. With 2: this call spawns a normal step, the
                // next lowers the count to 1 (normal), the next to 0 (special), and the following
                // call flips again, so a run has 2 to 4 steps.
                isLeftSpawn = !isLeftSpawn;
                spawnPlatformCount = UnityEngine.Random.Range(1, 4);
                SpawnPlatform();
            }
        }
    }

    void SpawnPlatform()
    {
        int randObstacleDir = UnityEngine.Random.Range(0, 2);
        
        // The count was already lowered in DecidePath, so zero marks the last step of the current
        // run.
        if (spawnPlatformCount >= 1)
        {
            /**
            * 生成普通的平台
            */
            SpawnNormalPlatform(randObstacleDir);
        }
        else if (spawnPlatformCount == 0)
        {
            /**
            * 生成 普通的\ 草 冰 Spik
            */
            int rand = UnityEngine.Random.Range(0, 3);
            if (rand == 0)
            {
                /**
                * 生成普通的平台
                */
                SpawnCommonPlatform(randObstacleDir);
            }
            else if (rand == 1)
            {
                /**
                * 生成场景平台
                */
                switch (groupType)
                {
                    case PathGod_PaltformGroup.Grass:
                        SpawnGrassPlatform(randObstacleDir);
                        break;
                    case PathGod_PaltformGroup.Winter:
                        SpawnWinterPlatform(randObstacleDir);
                        break;
                }
            }
            else
            {
                /**
                 * 生成尖刺平台
                 */
                int spikeDirection = -1;
                // The spike faces away from the current direction: going left gives direction 0,
                // which picks the right-hand spike platform and clears spikeSpawnLeft.
                if (isLeftSpawn)
                {
                    spikeDirection = 0;//右边生成
                }
                else
                {
                    spikeDirection = 1;//左边生成
                }

                SpawnSpikePlatform(spikeDirection);
                
                isSpawnSbike = true;
                // The next four DecidePath calls go to AfterSpawnSpike instead of normal runs.
                afterSpawnSpikeSpawnCount = 4;
                // The side branch starts 1.65 units toward the spike side and one row up, for
                // example spike at (2, 5) with spikeSpawnLeft false gives (3.65, 5 + nextYPos).
                if (spikeSpawnLeft)
                {
                    spikeDirSpawnPosition = new Vector3(platformSpawnPosition.x - 1.65f, platformSpawnPosition.y + vars.nextYPos, 0);
                }
                else
                {
                    spikeDirSpawnPosition = new Vector3(platformSpawnPosition.x + 1.65f, platformSpawnPosition.y + vars.nextYPos, 0);
                }
            }
        }
        
        
        // Range(0, 8) yields 0 to 7, so values 6 and 7 give a 2 in 8 chance of a diamond, and only
        // while the player is moving.
        if (UnityEngine.Random.Range(0,8)>=6 && MonoSingleton<PathGod_GameManager>.Instance.IsPlayMove)
        {
            GameObject diamonObj = MonoSingleton<PathGod_ObjectPool>.Instance.GetDiamondPre();
            diamonObj.transform.position = new Vector3(platformSpawnPosition.x, platformSpawnPosition.y + 0.5f, 0f);
            diamonObj.SetActive(true);
        }

        // After placing, the cursor steps one column toward the run's side and one row up.
        platformSpawnPosition = isLeftSpawn
            ? new Vector3(platformSpawnPosition.x - vars.nextXPos, platformSpawnPosition.y + vars.nextYPos, 0)
            : new Vector3(platformSpawnPosition.x + vars.nextXPos, platformSpawnPosition.y + vars.nextYPos, 0); 
    }

    void SpawnNormalPlatform(int randObstacleDir)
    {
        GameObject platform = MonoSingleton<PathGod_ObjectPool>.Instance.GetNormalPlatform();
        platform.transform.position = platformSpawnPosition;
        platform.GetComponent<PathGod_PlatFormScript>().Init(selectPlatformSprite, randObstacleDir, MonoSingleton<PathGod_GameManager>.Instance.FallTime);
        platform.SetActive(true);
    }

    void SpawnCommonPlatform(int randObstacleDir)
    {
        GameObject platform = MonoSingleton<PathGod_ObjectPool>.Instance.GetCommonPlatform();
        platform.transform.position = platformSpawnPosition;
        platform.GetComponent<PathGod_PlatFormScript>().Init(selectPlatformSprite, randObstacleDir, MonoSingleton<PathGod_GameManager>.Instance.FallTime);
        platform.SetActive(true);
    }

    void SpawnGrassPlatform(int randObstacleDir)
    {
        GameObject platform = MonoSingleton<PathGod_ObjectPool>.Instance.GetGrassPlatform();
        platform.transform.position = platformSpawnPosition;
        platform.GetComponent<PathGod_PlatFormScript>().Init(selectPlatformSprite, randObstacleDir, MonoSingleton<PathGod_GameManager>.Instance.FallTime);
        platform.SetActive(true);
    }

    void SpawnWinterPlatform(int randObstacleDir)
    {
        GameObject platform = MonoSingleton<PathGod_ObjectPool>.Instance.GetWinterPlatform();
        platform.transform.position = platformSpawnPosition;
        platform.GetComponent<PathGod_PlatFormScript>().Init(selectPlatformSprite, randObstacleDir, MonoSingleton<PathGod_GameManager>.Instance.FallTime);
        platform.SetActive(true);
    }

    /// <summary>
    /// Value 0 spawns the right spike platform, any other value the left one; spikeSpawnLeft
    /// records the side and later steers both branches in AfterSpawnSpike.
    /// </summary>
    void SpawnSpikePlatform(int value)
    {
        GameObject platform = null;
        if (value == 0)
        {
            //右边生成
            spikeSpawnLeft = false;
            platform = MonoSingleton<PathGod_ObjectPool>.Instance.GetRightSpikePlatform();
        }
        else
        {
            //左边生成
            spikeSpawnLeft = true;
            platform = MonoSingleton<PathGod_ObjectPool>.Instance.GetLeftSpikePlatform();
        }
        platform.transform.position = platformSpawnPosition;
        // The direction value is also passed as the obstacle direction, so 0 mirrors the obstacle.
        platform.GetComponent<PathGod_PlatFormScript>().Init(selectPlatformSprite, value, MonoSingleton<PathGod_GameManager>.Instance.FallTime);
        platform.SetActive(true);
    }

    void AfterSpawnSpike()
    {
        // Each of the four calls lays one normal platform on each branch; these carry no diamonds
        // and use obstacle direction 1, so the obstacle is never mirrored.
        if (afterSpawnSpikeSpawnCount > 0)
        {
            afterSpawnSpikeSpawnCount--;
            for (int i = 0; i < 2; i++)
            {
                GameObject platform = MonoSingleton<PathGod_ObjectPool>.Instance.GetNormalPlatform();

                if (i==0)
                {
                    platform.transform.position = platformSpawnPosition;
                    // The main branch moves away from the spike side: with spikeSpawnLeft false it
                    // steps left by nextXPos.
                    platformSpawnPosition = spikeSpawnLeft
                    ? new Vector3(platformSpawnPosition.x + vars.nextXPos, platformSpawnPosition.y + vars.nextYPos, 0)
                    : new Vector3(platformSpawnPosition.x - vars.nextXPos, platformSpawnPosition.y + vars.nextYPos, 0); 
                }
                else
                {
                    platform.transform.position = spikeDirSpawnPosition;
                    // The side branch moves toward the spike side, so the two branches spread
                    // apart row by row.
                    spikeDirSpawnPosition = spikeSpawnLeft
                        ? new Vector3(spikeDirSpawnPosition.x - vars.nextXPos, spikeDirSpawnPosition.y + vars.nextYPos, 0)
                        : new Vector3(spikeDirSpawnPosition.x + vars.nextXPos, spikeDirSpawnPosition.y + vars.nextYPos, 0); 
                }
                
                
                platform.GetComponent<PathGod_PlatFormScript>().Init(selectPlatformSprite, 1, MonoSingleton<PathGod_GameManager>.Instance.FallTime);
                platform.SetActive(true);
            }
        }
        else
        {
            // The fifth call clears the spike mode and immediately lays a normal step;
            // spawnPlatformCount is still zero, so that step flips direction and starts a new run.
            isSpawnSbike = false;
            DecidePath();
        }
    }
    
}
