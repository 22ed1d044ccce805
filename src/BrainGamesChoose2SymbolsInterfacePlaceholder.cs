/*
 * Builds a level where the player fills two operator gaps in an equation with three operands and a
 * shown result. The levels object gives the level limits, the timer step and the fixed two-part
 * labels for four buttons. The task creator gives the operands, the result and an operator-code
 * value that becomes the manager's correct answer. The response type is set to "double operator
 * type".
 */
using UnityEngine.UI;
using UnityEngine;

public class BrainGamesChoose2SymbolsInterfacePlaceholder : MonoBehaviour
{
    public BrainGamesGameManager gameManager;

    public GameObject taskText;

    void Start()
    {
        gameManager.needStartLevel = false;
    }
    public void StartWork()
    {      
        BrainGamesChoose2SymbolsLevels brainGamesChoose2SymbolsLevels = new BrainGamesChoose2SymbolsLevels(gameManager.levelNumberForInterPlaceholder);

        //params for each levels
        gameManager.numberOfCorrectAnswers = 1;
        //text of assignment on game-screen
        gameManager.txt_Assignment.GetComponentInChildren<Text>().text = gameManager.txtResourceForGame.Choose2Symbols_Assignment;
        //set response data type
        gameManager.currentResponseDataType = gameManager.responseDataType["double operator type"];
        //Set total levels in current game
        gameManager.totalLevelsInSelectedGame = brainGamesChoose2SymbolsLevels.totalLevelsInGame;
        //Set total stages in current game
        gameManager.totalStagesInSelectedGame = brainGamesChoose2SymbolsLevels.totalStagesInGame;
        //Set step timer for time-bar
        gameManager.timeBar.GetComponent<BrainGamesTimeBar>().SetStep(brainGamesChoose2SymbolsLevels.stepTimer);

        if (!gameManager.isTraining)
        {
            gameManager.currentLevelNumber++;
        }
        //Show current level number
        gameManager.txt_currenLevelNumberInGame.GetComponent<Text>().text = gameManager.currentLevelNumber.ToString() + "/" + gameManager.totalLevelsInSelectedGame.ToString();

        BrainGamesChoose2SymbolsTaskCreator taskCreator = new BrainGamesChoose2SymbolsTaskCreator(brainGamesChoose2SymbolsLevels);
        // Example of the shown text: operands 2, 3 and 4 with result 10 give "2 [ ] 3 [ ] 4 = 10".
        taskText.GetComponent<Text>().text = taskCreator.firstOperand.ToString() + " [ ] " + 
            taskCreator.secondOperand.ToString() + " [ ] " + taskCreator.thirdOperand.ToString() + " = " + taskCreator.correctResult.ToString();

        // Each button label joins the two stored entries for that direction. The labels come from
        // the levels object rather than the task creator, so they do not depend on the generated
        // task.
        string firstOperatorString = brainGamesChoose2SymbolsLevels.leftBtValue[0] + brainGamesChoose2SymbolsLevels.leftBtValue[1];
        string secondOperatorString = brainGamesChoose2SymbolsLevels.topBtValue[0] + brainGamesChoose2SymbolsLevels.topBtValue[1];
        string thirdOperatorString = brainGamesChoose2SymbolsLevels.rightBtValue[0] + brainGamesChoose2SymbolsLevels.rightBtValue[1];
        string forthOperatorString = brainGamesChoose2SymbolsLevels.downBtValue[0] + brainGamesChoose2SymbolsLevels.downBtValue[1];
       
        gameManager.correctAnswerForTask = taskCreator.operatorsCodes;

        // Labels are passed in left, right, top, down order, not the order they were built in, so
        // this argument order has to match how SetButtonsText places them.
        gameManager.SetButtonsText(firstOperatorString, thirdOperatorString, 
            secondOperatorString, forthOperatorString);
    }

    public void StopWork()
    {

    }
}
