/*
 * Sets up one arithmetic level on the shared BrainGamesGameManager when StartWork is called. A
 * levels object built from levelNumberForInterPlaceholder supplies the level limits and the timer
 * step. A task creator built from that levels object supplies two operands, an operator code, the
 * result and three wrong answers. The manager then receives the question text, the correct answer
 * and four button labels. All state lives in the manager, and this component keeps none of its
 * own.
 */
using UnityEngine.UI;
using UnityEngine;

public class BrainGamesCalculationInterfacePlaceholder : MonoBehaviour
{
    public BrainGamesGameManager gameManager;

    public GameObject taskText;

    void Start()
    {
        gameManager.needStartLevel = false;
    }
    public void StartWork()
    {      
        BrainGamesCalculationLevels brainGamesCalculationLevels = new BrainGamesCalculationLevels(gameManager.levelNumberForInterPlaceholder);

        //params for each levels
        gameManager.numberOfCorrectAnswers = 1;
        //text of assignment on game-screen
        gameManager.txt_Assignment.GetComponentInChildren<Text>().text = gameManager.txtResourceForGame.Calculate_Assignment;
        //set response data type
        gameManager.currentResponseDataType = gameManager.responseDataType["integer type"];
        //Set total levels in current game
        gameManager.totalLevelsInSelectedGame = brainGamesCalculationLevels.totalLevelsInGame;
        //Set total stages in current game
        gameManager.totalStagesInSelectedGame = brainGamesCalculationLevels.totalStagesInGame;
        //Set step timer for time-bar
        gameManager.timeBar.GetComponent<BrainGamesTimeBar>().SetStep(brainGamesCalculationLevels.stepTimer);

        // In training the level counter stays where it is, so the shown "n/total" repeats the same
        // level.
        if (!gameManager.isTraining)
        {
            gameManager.currentLevelNumber++;
        }
        //Show current level number
        gameManager.txt_currenLevelNumberInGame.GetComponent<Text>().text = gameManager.currentLevelNumber.ToString() + "/" + gameManager.totalLevelsInSelectedGame.ToString();

        gameManager.currentOperator = "";


        BrainGamesCalculationTaskCreator taskCreator = new BrainGamesCalculationTaskCreator(brainGamesCalculationLevels);
        gameManager.currentOperator = gameManager.secondaryFunctions.TranslateOperatorCodeToOperatorString(taskCreator.currentOperatorCode);
        gameManager.screen_SimpleScreen.GetComponentInChildren<Text>().text = taskCreator.firstOperand.ToString() + " " + gameManager.currentOperator + " " +
            taskCreator.secondOperand.ToString() + " = ?";

        gameManager.correctAnswerForTask = taskCreator.correctResult;
        
        // The correct result goes first and the wrong answers follow. The array is then passed
        // through MixingIntArray, and the buttons are labelled from the returned order.
        gameManager.answers = new int[] { gameManager.correctAnswerForTask, taskCreator.incorrectAnswers[0], taskCreator.incorrectAnswers[1], taskCreator.incorrectAnswers[2] };
        gameManager.answers = gameManager.secondaryFunctions.MixingIntArray(gameManager.answers);
        gameManager.SetButtonsText(gameManager.answers[0].ToString(), gameManager.answers[1].ToString(), gameManager.answers[2].ToString(), gameManager.answers[3].ToString());
    }

    public void StopWork()
    {

    }
}
