using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class FindHoleGameMenus : MonoBehaviour
{
    public GameObject LevelCompletedDialog, PauseButton, PauseMenu, timer;
    AudioSource buttonClickSound;
    public GameObject MainMenu, LevelSelectMenu;
    public GameObject GameOverMenu;
    public GameObject ExplosionParticle; // explosion particle reference
    public AudioSource ballSplatSound;

    //adding prefab levels
    public List<GameObject> LevelPrefab;
    //static variable - does not disapear, unlike normal variables
    public static int level = 0;

    //play musics
    public AudioSource audioSource;
    public void Button_MusicOnClick()
    {
        string audioPath = ResourceConst.StreamingAssetsPath.BACKGROUNDMUSIC
             + GameConst.GameConfigDate.GetBackgroundMusicDicRandName();
        StartCoroutine(StreamingAssets_Tool.LoadAudioClip(audioPath, audioSource));
    }
    void Start()
    {
        // A high cap lets the frame rate follow the device instead of the platform default.
        Application.targetFrameRate = 300;

        // These sounds are looked up by name, so objects with exactly these names must be active
        // in every scene that uses this menu.
        ballSplatSound = GameObject.Find("ballSplatSound").GetComponent<AudioSource>();
        buttonClickSound = GameObject.Find("buttonClickSound").GetComponent<AudioSource>();
        // add prefab level to scene if it's an appropriate scene
        if (SceneManager.GetActiveScene().name.Equals("FindHoleGame"))
        {
            // Level prefabs are only spawned in the game scene. level must be below
            // LevelPrefab.Count.
            GameObject levelInstance = Instantiate(LevelPrefab[level]);
            levelInstance.transform.position = new Vector3(0, -1.5f, 0);

            // add the reference the the explosion object of the ball
            levelInstance.transform.Find("Ball").GetComponent<SpriteRenderer>().sortingOrder = 1;
            ExplosionParticle = levelInstance.transform.Find("Ball/Explosion").gameObject;
        }
        Button_MusicOnClick();
    }

    // show main menu
    public void ShowMainMenu()
    {
        buttonClickSound.Play();

        MainMenu.SetActive(true);
        LevelSelectMenu.SetActive(false);
    }

    // show level select menu when play button is clicked
    public void ShowLevelSelectMenu()
    {
        buttonClickSound.Play();

        MainMenu.SetActive(false);
        LevelSelectMenu.SetActive(true);
    }

    public void LoadLevel()
    {
        // The timer is reset before each load because its value carries over between scenes.
        FindHoleVars.levelTimer = 16;
        buttonClickSound.Play();
        // The clicked button's name must be the level number, such as "3", which becomes index 2.
        level = int.Parse(EventSystem.current.currentSelectedGameObject.name) - 1;
        SceneManager.LoadSceneAsync("FindHoleGame");

    }

    public void NextLevel()
    {
        level++;
        // After the last prefab the player is sent back to the menu instead of loading a level
        // that does not exist.
        if (level >= LevelPrefab.Count)
        {
            SceneManager.LoadSceneAsync("FindHoleMenu");
        }
        else
        {
            FindHoleVars.levelTimer = 16;
            buttonClickSound.Play();
            SceneManager.LoadSceneAsync("FindHoleGame");
        }

    }
    public void ExitToMainMenu()
    {
        buttonClickSound.Play();
        // Restores time in case the game was paused; otherwise the next scene would start frozen.
        Time.timeScale = 1;
        SceneManager.LoadSceneAsync("FindHoleMenu");
    }


    // when level completed show level completed dialog after 1 sec delay
    public void LevelCompleted()
    {
        // Invoke runs on scaled time, so the delay stalls while timeScale is 0.
        Invoke("ShowLevelCompleteDialog", 1);
    }

    // exact delay depends on the end animation of the level so that it's still visible to the player
    private void ShowLevelCompleteDialog()
    {
        LevelCompletedDialog.SetActive(true);
        timer.SetActive(false);
        // make the pause button disapear
        PauseButton.SetActive(false);

        GameObject.Find("levelCompleteSound").GetComponent<AudioSource>().Play();
        // stop rotating the level
        GameObject.Find("Level").GetComponent<FindHoleLevelRotate>().enabled = false;

        // Shadows the static field with the 1-based level number used in the preference keys.
        int level = FindHoleGameMenus.level + 1;//current level
                                    // set unlockLevel and levelNStars
        if (PlayerPrefs.GetInt("levelUnlock", 0) < level)
        {
            PlayerPrefs.SetInt("levelUnlock", level + 1);
        }

        // Stars come from the seconds left on levelTimer. A score of 1 or 2 is only written if it
        // raises the stored rating; 9 seconds or more always writes 3. Example: 6 seconds left
        // gives 2 stars unless 3 were already stored.
        if (FindHoleVars.levelTimer >= 2 && PlayerPrefs.GetInt("level" + level.ToString() + "Stars") == 0)
        {
            PlayerPrefs.SetInt("level" + level.ToString() + "Stars", 1);
        }

        if (FindHoleVars.levelTimer >= 5 && PlayerPrefs.GetInt("level" + level.ToString() + "Stars") < 2)
        {
            PlayerPrefs.SetInt("level" + level.ToString() + "Stars", 2);
        }

        if (FindHoleVars.levelTimer >= 9)
        {
            PlayerPrefs.SetInt("level" + level.ToString() + "Stars", 3);
        }
        if (PlayerPrefs.GetInt("levelUnlock") <= level)
        {
            PlayerPrefs.SetInt("levelUnlock", level + 1);
        }
    }

    public void GameOver()
    {
        ballSplatSound.Play();
        // Detaching the particle first keeps it alive when the ball is destroyed below.
        ExplosionParticle.transform.parent = null; // detach the particle object from the ball
        ExplosionParticle.SetActive(true);
        // stop rotating the level
        GameObject.Find("Level").GetComponent<FindHoleLevelRotate>().enabled = false;
        // make the pause button disapear
        timer.SetActive(false);
        PauseButton.SetActive(false);
        // destroy the ball
        Destroy(GameObject.Find("Ball"));

        // wait a bit of a time for the player to appreciate the dying animation
        Invoke("ShowGameOverMenu", 1);
    }

    public void ShowGameOverMenu()
    {
        GameOverMenu.SetActive(true);
    }

    public void ShowPauseMenu()
    {
        GameObject.Find("pauseSound").GetComponent<AudioSource>().Play();
        PauseMenu.SetActive(true);
        PauseButton.SetActive(false);

        Time.timeScale = 0; // freaze time in the game
    }
    public void HidePauseMenu()
    {
        buttonClickSound.Play();
        PauseMenu.SetActive(false);
        PauseButton.SetActive(true);

        Time.timeScale = 1;
    }

    public void Reply()
    {
        FindHoleVars.levelTimer = 16;
        buttonClickSound.Play();
        Time.timeScale = 1;
        // timeScale is reset because this can be reached from the paused menu.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
