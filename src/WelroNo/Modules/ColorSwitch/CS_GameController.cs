using System.Collections;
using UnityEngine;

namespace WelroNo.Modules.ColorSwitch
{
    /// <summary>
    /// The game controller of the split game, on the object tagged GameController. The active level
    /// is built from the section prefabs under obstacleBG, each section placed as it comes near the
    /// screen; Update scrolls them down past the balls and makes the balls jump on a tap; the
    /// GameOver and Finish messages end the level, save and show the end canvas.
    /// </summary>
    public class CS_GameController : MonoBehaviour
    {
        public static CS_GameController Instance;

        [Tooltip("How many sections have passed the balls in this run. Kept as the high score, and won as coins at the finish")]
        public float score;

        public CS_GameMode gameMode = CS_GameMode.SplitMode;

        [Tooltip("Play while obstacles are ahead, Playing once the last one has passed, Finished after the finish block")]
        public CS_GameState gameState = CS_GameState.Play;

        [Tooltip("The colors of the game. Blocks and balls hold an index into this list")]
        public Color[] colorList = { new Color(0.2f, 0.9f, 0.95f), new Color(0.96f, 0.87f, 0.05f), new Color(1f, 0f, 0.5f), new Color(0.55f, 0.07f, 1f) };

        [Tooltip("The parent of the sections and items. It scrolls down while the level runs")]
        public Transform obstacleBG;

        [Tooltip("The section prefabs. A level uses them in turn, starting at a different one each level")]
        public Transform[] sections;
        [Tooltip("The section with the finish block, placed after the last section")]
        public Transform finishSection;
        [Tooltip("The height of one section")]
        public float sectionHeight = 8f;
        [Tooltip("How far above obstacleBG the middle of the first section is")]
        public float firstSectionY = 8f;
        [Tooltip("Sections in level 1. Every 5 levels add one")]
        public int firstLevelSections = 2;
        [Tooltip("How far above the camera a section is placed. Keep it within the sections' CS_DestroyAfterDistance, or they are dropped before they come")]
        public float buildAhead = 12f;

        [Tooltip("How fast the sections move down in level 1")]
        public float scrollSpeed = 2f;
        [Tooltip("How much faster each level after the first is")]
        public float speedIncrease = 0.05f;

        [Tooltip("Shown when a ball dies")]
        public Transform gameOverCanvas;
        [Tooltip("Shown when the finish block is reached")]
        public Transform finishCanvas;

        internal int level;
        internal int sectionCount;
        internal int built;
        internal float speed;
        internal bool isOver;

        void Awake()
        {
            // The first instance is kept. Any later duplicate destroys its whole GameObject.
            if (Instance == null)
            {
                Instance = this;
            }
            else if (Instance != this)
            {
                Destroy(gameObject);
            }
        }

        void Start()
        {
            if (gameOverCanvas)
            {
                gameOverCanvas.gameObject.SetActive(false);
            }
            if (finishCanvas)
            {
                finishCanvas.gameObject.SetActive(false);
            }

            // The level picked in the level list; opened straight from a lesson (no level picked
            // yet), the first level not finished. It is saved, so the settlement shows it.
            level = CS_SaveLoad.GetActiveLevel();
            if (level <= 0)
            {
                level = CS_SaveLoad.GetCurrentLevel("Split") + 1;
            }
            level = Mathf.Clamp(level, 1, CS_SaveLoad.savedGame.splitLevels.Length);
            CS_SaveLoad.SaveActiveLevel(level);

            speed = scrollSpeed + speedIncrease * (level - 1);
            sectionCount = firstLevelSections + (level - 1) / 5;
            BuildAhead();

            // The character chosen in the shop is the look of both balls.
            Sprite characterSprite = CS_SaveLoad.GetCurrentCharSprite();
            if (characterSprite)
            {
                if (CS_PlayerController.Instance)
                {
                    CS_PlayerController.Instance.coloredObject.sprite = characterSprite;
                }
                if (CS_PlayerController2.Instance)
                {
                    CS_PlayerController2.Instance.coloredObject.sprite = characterSprite;
                }
            }
        }

        /// <summary>
        /// Stacks sectionCount sections up from firstSectionY, then the finish section one section
        /// higher, each placed once its place is within buildAhead above the camera. Level 1 starts
        /// with sections[0], level 2 with sections[1], and so on.
        /// </summary>
        void BuildAhead()
        {
            float top = (Camera.main ? Camera.main.transform.position.y : 0) + buildAhead;
            while (built <= sectionCount && obstacleBG.position.y + firstSectionY + built * sectionHeight <= top)
            {
                Transform prefab = built < sectionCount ? (sections.Length > 0 ? sections[(level - 1 + built) % sections.Length] : null) : finishSection;
                if (prefab)
                {
                    Transform section = Instantiate(prefab, obstacleBG);
                    section.localPosition = new Vector3(0, firstSectionY + built * sectionHeight, 0);
                }
                built++;
            }
        }

        void Update()
        {
            if (isOver || gameState == CS_GameState.Finished)
            {
                return;
            }

            // A click, tap or Space makes both balls jump apart.
            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space))
            {
                if (CS_PlayerController.Instance)
                {
                    CS_PlayerController.Instance.Jump();
                }
                if (gameMode == CS_GameMode.SplitMode && CS_PlayerController2.Instance)
                {
                    CS_PlayerController2.Instance.Jump();
                }
            }

            obstacleBG.position += Vector3.down * speed * Time.deltaTime;
            BuildAhead();

            if (CS_PlayerController.Instance)
            {
                // A section has passed once its top edge is below the ball.
                float firstTop = obstacleBG.position.y + firstSectionY + sectionHeight * 0.5f;
                float below = CS_PlayerController.Instance.transform.position.y - firstTop;
                int passed = below < 0 ? 0 : Mathf.Min(Mathf.FloorToInt(below / sectionHeight) + 1, sectionCount);
                score = passed;
                if (passed >= sectionCount && gameState == CS_GameState.Play)
                {
                    gameState = CS_GameState.Playing;
                }
            }
        }

        /// <summary>
        /// Sent by a ball when it dies. Only the first end of a level counts.
        /// </summary>
        void GameOver(float delay)
        {
            if (isOver)
            {
                return;
            }
            isOver = true;
            CS_SaveLoad.SaveIncrDieTimes();
            CS_SaveLoad.SaveGame();
            StartCoroutine(ShowCanvas(gameOverCanvas, delay));
        }

        /// <summary>
        /// Sent by the finish block. The level is marked done (its button shows the check), the next
        /// one becomes playable and active, so reloading the scene plays it, and the sections passed
        /// are added to the coins.
        /// </summary>
        void Finish(float delay)
        {
            if (isOver)
            {
                return;
            }
            isOver = true;
            CS_SaveLoad.UnlockLevel("Split", level);
            if (level > CS_SaveLoad.GetCurrentLevel("Split"))
            {
                CS_SaveLoad.SaveCurrentLevel("Split", level);
            }
            CS_SaveLoad.SaveActiveLevel(Mathf.Min(level + 1, CS_SaveLoad.savedGame.splitLevels.Length));
            CS_SaveLoad.savedGame.coins += Mathf.CeilToInt(score);
            CS_SaveLoad.SaveGame();
            StartCoroutine(ShowCanvas(finishCanvas, delay));
        }

        IEnumerator ShowCanvas(Transform canvas, float delay)
        {
            yield return new WaitForSeconds(delay);
            if (canvas)
            {
                canvas.gameObject.SetActive(true);
            }
        }
    }
}
