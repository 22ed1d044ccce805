/*
 * Builds the button grid for either the character select screen or the split-mode level select
 * screen, depending on levelType and the saved game mode. Both screens read their data from
 * CS_SaveLoad.savedGame, create one button per saved entry as a child of this object, and store
 * the entry in the button's CS_LevelButton. Character buttons buy a locked character or pick an
 * unlocked one and return to the game scene. Level buttons save the chosen level and load the game
 * scene. Other scripts reach the single live manager through Instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WelroNo.Modules;
using WelroNo.Modules.ColorSwitch;


namespace WelroNo.Modules.ColorSwitch
{
    public class CS_LevelManager : MonoBehaviour
    {

        /// <summary>
        /// Set in Awake to the first manager that wakes; any later manager object destroys itself
        /// so Instance stays unique.
        /// </summary>
        public static CS_LevelManager Instance;

        [Tooltip("Button Container for player")]
        public GameObject uiButton;

        [Tooltip("Type for level generation. Default is character")]
        public CS_LevelType levelType;

        [Tooltip("Game mode. You can extend")]
        public CS_GameMode gameMode=CS_GameMode.SplitMode;

        public GameObject unlockPanel;
        public GameObject uiLevelButton;
        public Sprite activeSprite;
        public Sprite unlockSprite;
        public Sprite lockSprite;
        public Text levelText;
        public Text titleText;
        /// <summary>
        /// Highest reached split level read from the save in Start; ToogleShowInLevel compares each
        /// button's level number against it.
        /// </summary>
        private int currentLevel;

        void Awake()
        {

            if (Instance == null)
            {
                Instance = this;
            }
            else
                if (Instance != this)
                {
                    Destroy(gameObject);
                }
        }

        // Use this for initialization
        void Start()
        {
            // The saved mode replaces the inspector value, so the branch below and GotoLevelScene
            // follow the mode last played.
            gameMode = CS_SaveLoad.savedGame.lastGameMode;
            if (levelType == CS_LevelType.Character)
            {
                UpdateScoreText();
                GeneratePlayButtons();
            }
            else if (levelType == CS_LevelType.GamePlay && gameMode == CS_GameMode.SplitMode)
            {
                currentLevel = CS_SaveLoad.GetCurrentLevel("Split");
                Debug.Log("当前："+ currentLevel + "  一共：" + CS_SaveLoad.savedGame.splitLevels.Length);
                if (titleText)
                {
                    titleText.text = "难度关卡";
                }
                if (levelText != null)
                {
                    // Shows progress as reached level over total, for example "3/20" when
                    // currentLevel is 3 and 20 split levels are saved.
                    levelText.text = currentLevel + "/" + CS_SaveLoad.savedGame.splitLevels.Length;
                }
                GenerateSplitLevelUI();
            }
        }

        /// <summary>
        /// Shows the character portrait for unlocked buttons and the lock overlay for locked ones;
        /// either child may be absent and is then skipped.
        /// </summary>
        void ToogleShowInButton(GameObject buttonObject,bool isLocked)
        {
            Transform playerImage = buttonObject.transform.Find("PlayerImage");
            if (playerImage != null)
            {
                playerImage.gameObject.SetActive(!isLocked);
            }

            Transform lockPanel = buttonObject.transform.Find("LockPanel");
            if (lockPanel != null)
            {
                lockPanel.gameObject.SetActive(isLocked);
            }
        }

        /// <summary>
        /// Creates one button per saved character, in the same order as charInfos, so index i also
        /// selects the matching sprite in CS_CharacterManager.characterSprites.
        /// </summary>
        void GeneratePlayButtons()
        {
            if (uiButton != null)
            {
                if (CS_SaveLoad.savedGame.charInfos.Length > 0)
                {
                    for (int i = 0; i < CS_SaveLoad.savedGame.charInfos.Length; i++)
                    {
                        GameObject newButton = Instantiate(uiButton);
                        CS_LevelButton levelButton = newButton.GetComponent<CS_LevelButton>();
                        if (levelButton != null)
                        {
                            // The stored value is twice the character's price, the same amount
                            // UnlockCharacter charges; a price of 50 shows and costs 100 coins.
                            levelButton.LevelItem = new CS_LevelItem(CS_SaveLoad.savedGame.charInfos[i].id, CS_SaveLoad.savedGame.charInfos[i].price * 2, !CS_SaveLoad.savedGame.charInfos[i].isUnlocked);
                            Button button = newButton.GetComponent<Button>();
                            if (button != null)
                            {
                                // A copy of i is captured because the for loop shares one i across
                                // iterations, so every listener would otherwise see the final
                                // value.
                                int charIndex = i;
                                button.onClick.AddListener(delegate { UnlockCharacter(charIndex); });
                            }
                            if (levelButton.LevelItem.IsLocked)
                            {
                                Transform lockPanel = newButton.transform.Find("LockPanel/Text");
                                if (lockPanel != null)
                                {
                                    lockPanel.GetComponent<Text>().text = (levelButton.LevelItem.Value.ToString());
                                }
                            }
                            ToogleShowInButton(newButton, levelButton.LevelItem.IsLocked);

                            if (CS_SaveLoad.savedGame.charInfos.Length > 0)
                            {
                                Transform playerImage = newButton.transform.Find("PlayerImage");
                                if (playerImage != null)
                                {
                                    playerImage.GetComponent<Image>().sprite = CS_CharacterManager.Instance.characterSprites[i];
                                }
                            }
                        }
                        // SetParent keeps the world transform by default, which can leave the
                        // button scaled under a scaled canvas, so local scale is reset to 1 right
                        // after.
                        newButton.transform.SetParent(this.transform);
                        newButton.transform.localScale = new Vector3(1, 1, 1);

                    }
                }
            }
        }
    
        /// <summary>
        /// Creates one button per saved split level, each holding its saved level entry and sending
        /// its index to GotoLevelScene when clicked.
        /// </summary>
        void GenerateSplitLevelUI()
        {
            if (uiLevelButton != null)
            {
                if (CS_SaveLoad.savedGame.splitLevels.Length > 0)
                {
                    for (int i = 0; i < CS_SaveLoad.savedGame.splitLevels.Length; i++)
                    {
                        GameObject newButton = Instantiate(uiLevelButton);
                        CS_LevelButton levelButton = newButton.GetComponent<CS_LevelButton>();
                        if (levelButton != null)
                        {
                            levelButton.LevelItem = CS_SaveLoad.savedGame.splitLevels[i];
                            Button button = newButton.GetComponent<Button>();
                            if (button != null)
                            {
                                int charIndex = i;
                                // Clears listeners added at runtime before adding the one for this
                                // index, so a click triggers only one scene load.
                                button.onClick.RemoveAllListeners();
                                button.onClick.AddListener(delegate { GotoLevelScene(charIndex); });
                            }
                            ToogleShowInLevel(newButton, button, levelButton.LevelItem.IsLocked, levelButton.LevelItem.Value);
                        }
                        newButton.transform.SetParent(this.transform);
                        newButton.transform.localScale = new Vector3(1, 1, 1);

                    }
                }
            }
        }

        /// <summary>
        /// With enough coins, a locked character is bought: coins are deducted and saved, the
        /// character is unlocked and chosen, and the clicked button and coin text are refreshed.
        /// With too few coins nothing happens. An already unlocked character is chosen and the game
        /// scene loads.
        /// </summary>
        public void UnlockCharacter(int charIndex)
        {
            // The clicked button is taken from the event system's current selection, which is the
            // object whose lock panel is later hidden.
            GameObject buttonObject = EventSystem.current.currentSelectedGameObject;
            CS_CharacterInfo characterInfo = CS_SaveLoad.savedGame.charInfos[charIndex];

            if (characterInfo != null)
            {
                if (!characterInfo.isUnlocked)
                {
                    if (CS_SaveLoad.savedGame.coins >= (characterInfo.price * 2))
                    {
                        CS_SaveLoad.savedGame.coins -= (characterInfo.price * 2);
                        CS_SaveLoad.SaveCoin();
                        CS_SaveLoad.UnlockCharacter(characterInfo.id);
                        CS_SaveLoad.SaveCurrentCharId(characterInfo.id);
                        ToogleShowInButton(buttonObject, false);
                        UpdateScoreText();
                    }
                }
                else
                {
                    CS_SaveLoad.SaveCurrentCharId(characterInfo.id);
                    BackToPreviousScene();
                }
            }
        }

        void UpdateScoreText()
        {
            // Looks the label up by name at each call, so it does nothing in scenes without an
            // object called CoinText.
            GameObject coinText = GameObject.Find("CoinText");

            if (coinText != null)
            {
                coinText.GetComponent<Text>().text = (CS_SaveLoad.savedGame.coins.ToString());
            }
        }

        public void BackToPreviousScene()
        {
            SceneManager.LoadScene("CS_GameSplit");
        }

        /// <summary>
        /// Saves the clicked level's Value as the active level, then loads the split game scene
        /// only when the mode is SplitMode.
        /// </summary>
        public void GotoLevelScene(int charIndex)
        {
            GameObject buttonObject = EventSystem.current.currentSelectedGameObject;
            var levelInfo = CS_SaveLoad.savedGame.splitLevels[charIndex];

                CS_SaveLoad.SaveActiveLevel(levelInfo.Value);
                if (gameMode == CS_GameMode.SplitMode)
                {
                    SceneManager.LoadScene("CS_GameSplit");
                }
        }




        /// <summary>
        /// Locked levels are split in two: the one directly after currentLevel gets the active
        /// sprite and its number and stays clickable, while the rest get the lock sprite and a
        /// disabled button. Unlocked levels show their number and the Checked mark. With
        /// currentLevel 3, locked level 4 is playable and locked level 5 is disabled.
        /// </summary>
        void ToogleShowInLevel(GameObject levelObject, Button button,bool isLocked,int level)
        {
            if (isLocked)
            {
                if (currentLevel == level-1)
                {
                    levelObject.GetComponent<Image>().sprite = activeSprite;
                    Transform text = levelObject.transform.Find("Text");
                    text.gameObject.SetActive(isLocked);
                    text.GetComponent<Text>().text = level.ToString();
                }
                else
                {
                    button.enabled = false;
                    levelObject.GetComponent<Image>().sprite = lockSprite;
                }
            }
            else
            {
                levelObject.GetComponent<Image>().sprite = unlockSprite;
                Transform text = levelObject.transform.Find("Text");
                text.gameObject.SetActive(true);
                text.GetComponent<Text>().text = level.ToString();
                levelObject.transform.Find("Checked").gameObject.SetActive(true);
            }
        }
    }
}
