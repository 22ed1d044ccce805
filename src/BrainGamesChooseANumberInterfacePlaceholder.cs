/*
 * Prepares a level in which one operand of a solved equation is hidden and the player picks it
 * from four numbers. A levels object from levelNumberForInterPlaceholder sets the level count, the
 * stage count and the timer step. A task creator supplies the operands, the operator code, the
 * result, the index of the hidden operand and three wrong numbers. Everything is written into the
 * shared game manager.
 */
using UnityEngine.UI;
using UnityEngine;

public class BrainGamesChooseANumberInterfacePlaceholder : MonoBehaviour
{
    public BrainGamesGameManager gameManager;

    void Start()
    {
        gameManager.needStartLevel = false;
    }
    public void StartWork()
    {
        BrainGamesChooseANumberLevels brainGamesChooseANumberLevels = new BrainGamesChooseANumberLevels(gameManager.levelNumberForInterPlaceholder);

        //params for each levels
        gameManager.numberOfCorrectAnswers = 1;
        //text of assignment on game-screen
        gameManager.txt_Assignment.GetComponentInChildren<Text>().text = gameManager.txtResourceForGame.ChooseANumber_Assignment;
        //set response data type
        gameManager.currentResponseDataType = gameManager.responseDataType["integer type"];
        //Set total levels in current game
        gameManager.totalLevelsInSelectedGame = brainGamesChooseANumberLevels.totalLevelsInGame;
        //Set total stages in current game
        gameManager.totalStagesInSelectedGame = brainGamesChooseANumberLevels.totalStagesInGame;
        //Set step timer for time-bar
        gameManager.timeBar.GetComponent<BrainGamesTimeBar>().SetStep(brainGamesChooseANumberLevels.stepTimer);

        // In training mode the level counter is not advanced.
        if(!gameManager.isTraining)
        {
            gameManager.currentLevelNumber++;
        }
        //Show current level number
        gameManager.txt_currenLevelNumberInGame.GetComponent<Text>().text = gameManager.currentLevelNumber.ToString() + "/" + 
            brainGamesChooseANumberLevels.totalLevelsInGame.ToString();

        // currentOperator is cleared before the task is made and then replaced by the string for
        // the new operator code.
        gameManager.currentOperator = "";
       
        
        BrainGamesChooseANumberTaskCreator taskCreator = new BrainGamesChooseANumberTaskCreator(brainGamesChooseANumberLevels);
        gameManager.currentOperator = gameManager.secondaryFunctions.TranslateOperatorCodeToOperatorString(taskCreator.currentOperatorCode);
        // Index 1 hides the first operand and any other value hides the second. For example,
        // operands 3 and 4 with + and result 7 give "?+4=7" with answer 3, or "3+?=7" with answer
        // 4.
        if (taskCreator.operandIndexForHide == 1)
        {
            gameManager.screen_SimpleScreen.GetComponentInChildren<Text>().text = "?" + gameManager.currentOperator +
            taskCreator.secondOperand.ToString() + "=" + taskCreator.correctResult.ToString();
            gameManager.correctAnswerForTask = taskCreator.firstOperand;
        }
        else 
        {
            gameManager.screen_SimpleScreen.GetComponentInChildren<Text>().text = taskCreator.firstOperand.ToString() +
            gameManager.currentOperator + "?=" + taskCreator.correctResult.ToString();
            gameManager.correctAnswerForTask = taskCreator.secondOperand;
        }

        int firstWrongNumber = taskCreator.incorrectAnswers[0];
        int secondWrongNumber = taskCreator.incorrectAnswers[1];
        int thirdWrongNumber = taskCreator.incorrectAnswers[2];
        // The hidden operand, not the result, is the correct answer here. It is put first, and the
        // array then goes through MixingIntArray before the buttons are labelled.
        gameManager.answers = new int[] { gameManager.correctAnswerForTask, firstWrongNumber, secondWrongNumber, thirdWrongNumber };
        gameManager.answers = gameManager.secondaryFunctions.MixingIntArray(gameManager.answers);
        gameManager.SetButtonsText(gameManager.answers[0].ToString(), gameManager.answers[1].ToString(), 
            gameManager.answers[2].ToString(), gameManager.answers[3].ToString());
    }

    public void StopWork()
    {
   
    }
}
