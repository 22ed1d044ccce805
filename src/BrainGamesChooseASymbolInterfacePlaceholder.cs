/*
 * Builds a level where two operands and a result are shown with the operator missing, and the
 * player picks the operator. Values flow as operator codes: the task creator's code is the correct
 * answer, and it is shuffled as an integer together with three wrong codes. Only the button labels
 * are converted to operator strings through TranslateOperatorCodeToOperatorString. The response
 * type is "string type", and the level limits and timer step come from the levels object.
 */
using UnityEngine.UI;
using UnityEngine;

public class BrainGamesChooseASymbolInterfacePlaceholder : MonoBehaviour
{
    public BrainGamesGameManager gameManager;

    void Start()
    {
        gameManager.needStartLevel = false;
    }
    public void StartWork()
    {
        BrainGamesChooseASymbolLevels brainGamesChooseASymbolLevels = new BrainGamesChooseASymbolLevels(gameManager.levelNumberForInterPlaceholder);

        //params for each levels
        gameManager.numberOfCorrectAnswers = 1;
        //text of assignment on game-screen
        gameManager.txt_Assignment.GetComponentInChildren<Text>().text = gameManager.txtResourceForGame.ChooseASymbol_Assignment;
        //set response data type
        gameManager.currentResponseDataType = gameManager.responseDataType["string type"];
        //Set total levels in current game
        gameManager.totalLevelsInSelectedGame = brainGamesChooseASymbolLevels.totalLevelsInGame;
        //Set total stages in current game
        gameManager.totalStagesInSelectedGame = brainGamesChooseASymbolLevels.totalStagesInGame;
        //Set step timer for time-bar
        gameManager.timeBar.GetComponent<BrainGamesTimeBar>().SetStep(brainGamesChooseASymbolLevels.stepTimer);

        // No advance of currentLevelNumber in training.
        if (!gameManager.isTraining)
        {
            gameManager.currentLevelNumber++;
        }
        //Show current level number
        gameManager.txt_currenLevelNumberInGame.GetComponent<Text>().text = gameManager.currentLevelNumber.ToString() + "/" + gameManager.totalLevelsInSelectedGame.ToString();

        gameManager.currentOperator = "";


        BrainGamesChooseASymbolTaskCreator taskCreator = new BrainGamesChooseASymbolTaskCreator(brainGamesChooseASymbolLevels);
        gameManager.currentOperator = gameManager.secondaryFunctions.TranslateOperatorCodeToOperatorString(taskCreator.currentOperatorCode);
        // Example: operands 6 and 3 with result 2 display "6 ? 3=2".
        gameManager.screen_SimpleScreen.GetComponentInChildren<Text>().text = taskCreator.firstOperand.ToString() + " ? " +
            taskCreator.secondOperand.ToString() + "=" + taskCreator.correctResult.ToString();
        // correctAnswerForTask holds the code rather than its string, so it lines up with the
        // integer entries of answers while the buttons show the translated symbols.
        gameManager.correctAnswerForTask = taskCreator.currentOperatorCode;
        gameManager.answers = new int[] { gameManager.correctAnswerForTask, taskCreator.incorrectAnswers[0], taskCreator.incorrectAnswers[1], taskCreator.incorrectAnswers[2] };
        gameManager.answers = gameManager.secondaryFunctions.MixingIntArray(gameManager.answers);
        gameManager.SetButtonsText(gameManager.secondaryFunctions.TranslateOperatorCodeToOperatorString(gameManager.answers[0]),
            gameManager.secondaryFunctions.TranslateOperatorCodeToOperatorString(gameManager.answers[1]), 
            gameManager.secondaryFunctions.TranslateOperatorCodeToOperatorString(gameManager.answers[2]),
            gameManager.secondaryFunctions.TranslateOperatorCodeToOperatorString(gameManager.answers[3]));
    }

    public void StopWork()
    {

    }

}
