using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SuperiorTrialPlayer;
using IStartable = SuperiorTrialPlayerIStartable;
using Player = SuperiorTrialPlayerPlayer;

namespace SuperiorTrialPlayer
{
    /// <summary>
    /// Conveyor carousel: convCharacterID indexes the display objects, characterID the character
    /// data, and the two wrap on their own counts.
    /// </summary>
    public class SelectCharacter : MonoBehaviour, IStartable
    {
        [Header("Characters")]
        [HideInInspector]
        public int convCharacterID = 0;
        [HideInInspector]
        public int charactersCount = 0;
        [HideInInspector]
        public int characterID = 0;
        [HideInInspector]
        public  int prevID;
        [SerializeField]
        private GameObject DemoCharacter;
        [SerializeField]
        private GameObject[] Characters;
        [SerializeField]
        private TransitionPoints characterTransitionPoints;

        [Header("Conveyor")]
        [SerializeField]
        private TransitionPoints conveyorTransitionPoints;
        private RectTransform conveyorBelt;

        [Header("UI")]
        [SerializeField]
        private GameObject[] Names;
        [SerializeField]
        private GameObject changeButtons;
        private CharacterSelectStats characterSelectStats;

        private float characterChangeSpeed = 10f;
        private string direction = "";

        [System.Serializable]
        private struct TransitionPoints
        {
            public Transform left;
            public Transform middle;
            public Transform right;
        }

        public void StartGame()
        {
            changeButtons.SetActive(false);
            charactersCount = MenuSettings.instance.scriptableCharacters.Length; // Number of player prefabs
            for (int i = 0; i < Characters.Length; i++)
            {
                // Every display object starts off screen on the right, so the intro moves in from
                // there.
                Characters[i].transform.position = characterTransitionPoints.right.position; // Set character at right position
            }

            conveyorBelt = GameObject.Find("ConveyorBelt").GetComponent<RectTransform>(); // Find the belt in scene and its rect transform component
            characterSelectStats = GameObject.Find("StatsWindow").GetComponent<CharacterSelectStats>(); // Find the CS stats window

            // The loop fires at about 1.15, 1.35, 1.55, 1.75, 1.95 and 2.15 seconds; float steps
            // make the last one unreliable, so the intro lands after five or six steps.
            for (var i = 1.15f; i < 2.2f; i+=0.2f)
            {
                Invoke("ChangeCharacterRight", i); // Move the character and conveyor belt into transition points one by one with an interval with each other
            }

            // The buttons stay hidden until the intro calls are done, so input cannot race them.
            Invoke("ActivateChangeButtons", 2.15f);
        }

        void Update()
        {
            // Execute only if there is an input for direction
            if (direction == "left")
            {
                // This runs each frame, never resetting direction, so the lerps keep easing after
                // the move ends.
                MoveConveyor(Characters.Length - 1, convCharacterID + 1, 0, characterTransitionPoints.left.position);
            }

            if (direction == "right")
            {
                MoveConveyor(0, convCharacterID - 1, Characters.Length - 1, characterTransitionPoints.right.position);
            }
        }

        // This basically moves the whole belt or the character ImageGFX
        // Params extremeCondition = at left, 0 for right: Do not set the character at 0 if it is the end of the belt, set at the end ( ConveyorBelt.length - 1 )
        // Params previousCharacterID - used to move on the left or right
        // Params oppositeCharacterID - used on the opposite side of the last character on the belt
        // Params targetPosition - either left or right transition point
        private void MoveConveyor(int extremeCondition, int previousCharacterID, int oppositeCharacterID, Vector3 targetPosition) 
        {
            // Lerp with a fixed factor per frame eases out and never quite reaches middle.
            Characters[convCharacterID].transform.position = Vector3.Lerp(Characters[convCharacterID].transform.position, characterTransitionPoints.middle.position, characterChangeSpeed * Time.deltaTime); // Move current to the middle, basically characters are moving since only two have coordinates updated
            conveyorBelt.anchoredPosition = Vector2.Lerp(conveyorBelt.anchoredPosition, conveyorTransitionPoints.middle.position, characterChangeSpeed * Time.deltaTime); // Predictive tween, that leads the conveyor towards the middle transition point

            // If index is lower/higher than the extme position - do nothing, or move the character into its transition point
            if (convCharacterID != extremeCondition)
            {
                // At the wrap edge, convCharacterID ± 1 would fall outside the array, so the
                // opposite end index is moved.
                Characters[previousCharacterID].transform.position = Vector3.Lerp(Characters[previousCharacterID].transform.position, targetPosition, characterChangeSpeed * Time.deltaTime);
            }
            // if it is at the end, move to targeted position
            else
            {
                Characters[oppositeCharacterID].transform.position = Vector3.Lerp(Characters[oppositeCharacterID].transform.position, targetPosition, characterChangeSpeed * Time.deltaTime);
            }
        }

        public void ChangeCharacterRight()
        {
            prevID = characterID;
            convCharacterID++; // Characters Array index ++ - characters between the start and the last one (characters.Length - 1) do not make problems - the exist, however only when we need to operate on extreme characters we need to make something with those conditions
            characterID++; // Indexes for the enum

            // Wraps at Characters.Length, but characterID wraps at charactersCount; the two counts
            // can differ.
            if (convCharacterID == Characters.Length) convCharacterID = 0; // Reset number if it is at the new right end
            if (characterID == charactersCount) characterID = 0; // Reset enum index

            direction = "right";

            // The new character is snapped to the left point first, so Update slides it from there
            // to the middle.
            Characters[convCharacterID].transform.position = characterTransitionPoints.left.position; // Set the next character into the left transition point
            conveyorBelt.anchoredPosition = conveyorTransitionPoints.left.position; // Set the conveyor belt into the left transition point

            UpdateUI();
        }

        public void ChangeCharacterLeft()
        {
            prevID = characterID;
            convCharacterID--; // Characters Array index -- - characters between the start and the last one (characters.Length - 1) do not make problems - the exist, however only when we need to operate on extreme characters we need to make something with those conditions
            characterID--; // Indexes for the enum

            if (convCharacterID < 0) convCharacterID = Characters.Length - 1; // Reset number if it is at the new left end
            if (characterID < 0) characterID = charactersCount - 1; // Reset enum index

            direction = "left";

            Characters[convCharacterID].transform.position = characterTransitionPoints.right.position; // Set the next character into the right transition point
            conveyorBelt.anchoredPosition = conveyorTransitionPoints.right.position; // Set the conveyor belt into the right transition point

            UpdateUI();
        }

        // Updates all widgets and character animators etc. on index change
        private void UpdateUI()
        {
            Characters[convCharacterID].GetComponent<Player>().SetNewCharacter(characterID);
            // Show comes before hide; when prevID equals characterID the name is left hidden.
            Names[characterID].SetActive(true);
            Names[prevID].SetActive(false);
            DemoCharacter.GetComponent<Player>().SetNewCharacter(characterID);
            // Stats are read using characterID, the data index, not the display index.
            characterSelectStats.ChangeTexts(characterID);
        }

        public void SelectCharacterButton()
        {
            // Saved as characterID, the data index, not the display index.
            PlayerPrefs.SetInt("CharacterIndex", characterID);
        }

        void ActivateChangeButtons()
        {
            changeButtons.SetActive(true);
        }
    }
}
