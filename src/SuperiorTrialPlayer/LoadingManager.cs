using UnityEngine;
using UnityEngine.SceneManagement;
using SuperiorTrialPlayer;

namespace SuperiorTrialPlayer
{
    /// <summary>
    /// Swaps scene prefabs under a loading animation; scenes are prefabs instantiated at the root,
    /// not Unity scenes.
    /// </summary>
    public class LoadingManager : MonoBehaviour
    {
        /// <summary>
        /// Static, so SpawnScene reads the latest request even when Load is called again before the
        /// delay runs out.
        /// </summary>
        private static string levelName;

        // Menu
        [Header("Main Menu")]
        [SerializeField]
        private GameObject menuPrefab;
        private GameObject menuScene;

        // Character Select
        [Header("Character Select")]
        [SerializeField]
        private GameObject characterSelectPrefab;
        private GameObject characterSelectScene;

        // Tutorial
        [Header("Tutorial")]
        [SerializeField]
        private GameObject tutorialPrefab;
        private GameObject tutorialScene;

        // Gameplay
        [Header("Gameplay")]
        [SerializeField]
        private GameObject gameplayScenePrefab;
        [HideInInspector]
        public GameObject gameplayScene;

		// NewScene
		[Header("NewScene")]
		[SerializeField]
		private GameObject newSceneScenePrefab;
		[HideInInspector]
		public GameObject newSceneScene;

		// Other stuff
		[Header("Other Systems")]
        [SerializeField]
        private Animator anim;

        private void Button_MusicOnClick()
        {
            // The random music name is added to the StreamingAssets path and loaded by coroutine
            // into audioSource.
            var abName1 = ResourceConst.StreamingAssetsPath.BACKGROUNDMUSIC + GameConst.GameConfigDate.GetBackgroundMusicDicRandName();
            StartCoroutine(StreamingAssets_Tool.LoadAudioClip(abName1,audioSource));
        }
        
        private void Awake()
        {
        }
        private void Start()
        {
            Load("Menu");
        }
        public AudioSource audioSource;
        public void Load(string sceneName)
        {
            if (sceneName == "Menu")
            {
                Button_MusicOnClick();
            }
            
            // Play load animation
            anim.SetBool("Loading", true);
            // Get input into levelName
            levelName = sceneName;
            // MenuSettings.instance must already exist, so MenuSettings.Awake has to run before
            // this Start.
            MenuSettings.instance.levelName = levelName;

            // Destroy the current scenes, then spawn the new one unless a spawn is already pending
            // When a spawn is already pending, no second destroy or spawn is queued: the pending
            // destroy clears the scenes before it, and the static levelName makes the last request win.
            if (!IsInvoking("SpawnScene"))
            {
                // Destruction at 0.2 seconds comes before spawning at 0.4, so the new root is not
                // caught by the name-based destroy.
                Invoke("DestroyAllScenes", .2f);
                Invoke("SpawnScene", 0.4f); // Load Scene after delay - (Which works because of animation - Black image appears, which is created by animation). We can not set delay, or will have to use animation event
            }
        }

        // Spawn Method - Loads the prefab by level name
        void SpawnScene()
        {
            // An unknown name spawns nothing, but the loading animation still ends.
            if (levelName == "Menu")
            {
                menuScene = Instantiate(menuPrefab, Vector3.zero, Quaternion.identity); // Instantiate scenePrefab.name(Menu)
                // The root name must match a name in DestroyAllScenes, or the next load leaves it
                // standing.
                menuScene.name = "Menu";
                menuScene.GetComponent<ScriptStart>().StartGame();
            }
            else if (levelName == "Tutorial")
            {
                tutorialScene = Instantiate(tutorialPrefab, Vector3.zero, Quaternion.identity); // Instantiate scenePrefab.name(Tutorial)
                tutorialScene.name = "Tutorial";
                tutorialScene.GetComponent<ScriptStart>().StartGame();
            }
            else if (levelName == "CharacterSelect")
            {
                characterSelectScene = Instantiate(characterSelectPrefab, Vector3.zero, Quaternion.identity); // Instantiate scenePrefab.name(CharacterSelect)
                characterSelectScene.name = "CharacterSelect";
                characterSelectScene.GetComponent<ScriptStart>().StartGame();
            }
            else if (levelName == "Gameplay")
            {
                gameplayScene = Instantiate(gameplayScenePrefab, Vector3.zero, Quaternion.identity); // Instantiate scenePrefab.name(Gameplay)
                gameplayScene.name = "Gameplay";
                gameplayScene.GetComponent<ScriptStart>().StartGame();
            }
		else if (levelName == "NewScene")
            {
                // NewScene is stored in gameplayScene, so a reference to it and to Gameplay share
                // one field.
                gameplayScene = Instantiate(newSceneScenePrefab, Vector3.zero, Quaternion.identity); // Instantiate scenePrefab.name(NewScene)
                gameplayScene.name = "NewScene";
                gameplayScene.GetComponent<ScriptStart>().StartGame();
            }

            ActivateScene();
        }

        // Destroy all init scenes
        void DestroyAllScenes() 
        {
            // Only the listed root names are destroyed, so children go with their root and this
            // manager survives.
            GameObject[] allObjects = FindObjectsOfType<GameObject>(); // Get all game objects from scene

            foreach (var o in allObjects) // we do not want to destroy myself
            {
                if (o.name == "Menu" || 
                    o.name == "Gameplay" ||
                    o.name == "NewScene" ||
                    o.name == "CharacterSelect" ||
                    o.name == "Tutorial" || 
                    o.name == "Init") Destroy(o); // Destroy prefabs with said reference name
            }
        }

        // If we need to wait till everything is Ok - set parameters for animation to start ., also some scripts waits for IStartable interface to be called from us
        void ActivateScene()
        {
            anim.SetBool("Loading", false);
            anim.SetTrigger("LoadEnded");
        }
    }
}
