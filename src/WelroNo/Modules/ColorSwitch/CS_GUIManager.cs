/*
 * Drives menu and game-screen buttons. Each load method records the unscaled time, starts a
 * coroutine by name, spawns the transition effect and plays the load sound. The coroutine then
 * waits until loadDelay unscaled seconds have passed, sets timeScale to 1 and opens a scene or
 * URL. Start looks up a sound source by tag if none is assigned, then starts background music on
 * this object's AudioSource. Some actions also write to CS_SaveLoad, such as the last scene, the
 * game mode or a rating flag.
 */
using System.Collections;
using static ResourceConst;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace WelroNo.Modules.ColorSwitch
{
    public class CS_GUIManager : MonoBehaviour
    {
        [Tooltip("How many seconds to wait before loading a level or URL")]
        public float loadDelay = 1f;
        [Tooltip("The name of the URL to be loaded")]
        public string urlMoreGames = "";
        [Tooltip("The name of the level to be loaded")]
        public string levelName = "CS_Game";
        [Tooltip("The tag of the sound source")]
        public string soundSourceTag = "GameController";

        [Tooltip("The object that appears between scenes")]
        public Transform transitionEffect;
        [Tooltip("The sound that plays when loading a level")]
        public AudioClip soundLoad;
        [Tooltip("The object that plays the sound")]
        public GameObject soundSource;

        public string gameModeName = "CS_SelectGameMode";
        public string gameLevelScene = "CS_SelectGameLevel";
        public string noAdsId = "CS_NoAds";
        public string shopSceneName = "CS_SelectCharacter";
        public string homeSceneName = "CS_StartMenu";
        public GameObject noAdsGO;

        public GameObject circlePanel;

        /// <summary>
        /// Unscaled time of the latest load request; every Execute coroutine reads it on each pass,
        /// so a later request also pushes back any wait already running.
        /// </summary>
        internal float delayTime;

        public UGUI_Settlement Settlement;

        public AudioSource audioSource;

        private void Start()
        {
            // Searches only when no source was assigned in the inspector; the tag lookup runs once
            // to test and again to store.
            if (!soundSource && GameObject.FindGameObjectWithTag(soundSourceTag))
            {
                soundSource = GameObject.FindGameObjectWithTag(soundSourceTag);
            }

            // Must be set before the music call below, which loads its clip into this AudioSource.
            audioSource = GetComponent<AudioSource>();
            Button_MusicOnClick();
        }

        public void Button_MusicOnClick()
        {
            // Joins the streaming-assets music path with a file name taken from the game config.
            string filePath = StreamingAssetsPath.BACKGROUNDMUSIC + GameConst.GameConfigDate.GetBackgroundMusicDicRandName();
            
            StartCoroutine(StreamingAssets_Tool.LoadAudioClip(filePath, audioSource));
        }

        public void Button_Settlement()
        {
            Settlement.gameObject.SetActive(true);
            // The panel is activated before its data is set; it gets the active level from
            // CS_SaveLoad, a fixed label, the Persevering type and -1.
            Settlement.SetEndDate(CS_SaveLoad.GetActiveLevel(), "彩虹双子球", true, UGUI_Settlement.GameType.Persevering, -1);
        }

        public void LoadURLMoreGames()
        {
            // Unscaled time keeps the delay running even when timeScale is 0.
            delayTime = Time.unscaledTime;
            // The string must match the coroutine's method name exactly, or no load happens.
            StartCoroutine("ExecuteLoadURL");
            if (transitionEffect)
            {
                Instantiate(transitionEffect);
            }
            if (soundSource && soundLoad)
            {
                soundSource.GetComponent<AudioSource>().PlayOneShot(soundLoad);
            }
        }

        public void LoadLevel()
        {
            delayTime = Time.unscaledTime;
            StartCoroutine("ExecuteLoadLevel");
            if (transitionEffect)
            {
                Instantiate(transitionEffect);
            }
            if (soundSource && soundLoad)
            {
                soundSource.GetComponent<AudioSource>().PlayOneShot(soundLoad);
            }
        }

        public void LoadSplitModeScene()
        {
            delayTime = Time.unscaledTime;
            StartCoroutine("ExecuteLoadSplit");
            if (transitionEffect)
            {
                Instantiate(transitionEffect);
            }
            if (soundSource && soundLoad)
            {
                soundSource.GetComponent<AudioSource>().PlayOneShot(soundLoad);
            }
        }

        public void LoadGameLevelScene()
        {
            delayTime = Time.unscaledTime;
            StartCoroutine("ExecuteLoadGameLevel");

            if (transitionEffect)
            {
                Instantiate(transitionEffect);
            }

            if (soundSource && soundLoad)
            {
                soundSource.GetComponent<AudioSource>().PlayOneShot(soundLoad);
            }
        }

        /// <summary>
        /// Plays the load sound and stores 1 as the rate flag, with no delay or scene change.
        /// </summary>
        public void RateToUnlock()
        {
            if (soundSource && soundLoad)
            {
                soundSource.GetComponent<AudioSource>().PlayOneShot(soundLoad);
            }
            CS_SaveLoad.SaveIsRate(1);
        }

        public void GoToShopScene()
        {
            // Loads the shop at once, with no delay, effect or sound, and records CS_StartMenu as
            // the last scene.
            SceneManager.LoadScene(shopSceneName);
            CS_SaveLoad.SaveLastScene("CS_StartMenu");
        }

        IEnumerator ExecuteLoadURL()
        {
            // Polls each frame until loadDelay seconds have passed since delayTime: with loadDelay
            // 1 and a request at 10.0, the loop ends at the first frame end at or after 11.0.
            while (delayTime + loadDelay > Time.unscaledTime)
            {
                yield return new WaitForEndOfFrame();
            }

            Time.timeScale = 1f;

            Application.OpenURL(urlMoreGames);
        }

        IEnumerator ExecuteLoadLevel()
        {
            while (delayTime + loadDelay > Time.unscaledTime)
            {
                yield return new WaitForEndOfFrame();
            }

            // Resets timeScale so a value of 0 does not carry into the newly loaded scene.
            Time.timeScale = 1f;

            SceneManager.LoadScene(levelName);
        }

        IEnumerator ExecuteLoadGameMode()
        {
            while (delayTime + loadDelay > Time.unscaledTime)
            {
                yield return new WaitForEndOfFrame();
            }

            Time.timeScale = 1f;

            SceneManager.LoadScene(gameModeName);
        }

        IEnumerator ExecuteLoadSplit()
        {
            while (delayTime + loadDelay > Time.unscaledTime)
            {
                yield return new WaitForEndOfFrame();
            }
            Time.timeScale = 1f;

            // The mode is set on the saved data before the game scene loads; LoadScene switches
            // scenes at the end of the frame, so the save call after it still runs.
            CS_SaveLoad.savedGame.lastGameMode = CS_GameMode.SplitMode;
            SceneManager.LoadScene(levelName);

            CS_SaveLoad.SaveLastScene(gameModeName);
        }

        IEnumerator ExecuteLoadGameLevel()
        {
            while (delayTime + loadDelay > Time.unscaledTime)
            {
                yield return new WaitForEndOfFrame();
            }

            Time.timeScale = 1f;
            SceneManager.LoadScene(gameLevelScene);
        }

        public void RestartLevel()
        {
            delayTime = Time.unscaledTime;
            StartCoroutine("ExecuteRestartLevel");
            if (transitionEffect)
            {
                Instantiate(transitionEffect);
            }
            if (soundSource && soundLoad)
            {
                soundSource.GetComponent<AudioSource>().PlayOneShot(soundLoad);
            }
        }

        IEnumerator ExecuteRestartLevel()
        {
            while (delayTime + loadDelay > Time.unscaledTime)
            {
                yield return new WaitForEndOfFrame();
            }

            Time.timeScale = 1f;

            // Reloads whichever scene is active by its name, so restarting works in any scene this
            // manager sits in.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
