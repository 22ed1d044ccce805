/*
 * Prepares a level that shows an equation with both operands blank and only the operator and
 * result visible, so the player must find two numbers. The levels object sets the limits and the
 * timer step. The task creator provides the operator code, the result and a ready answer array.
 * numberOfCorrectAnswers is set to 2 to match the two blanks.
 */
using UnityEngine.UI;
using UnityEngine;

public class BrainGamesEquationInterfacePlaceholder : MonoBehaviour
{
    public BrainGamesGameManager gameManager;

    void Start()
    {
        gameManager.needStartLevel = false;
    }
    public void StartWork()
    {
        BrainGamesEquationLevels brainGamesEquationLevels = new BrainGamesEquationLevels(gameManager.levelNumberForInterPlaceholder);
        
        //params for each levels
        gameManager.numberOfCorrectAnswers = 2;
        //text of assignment on game-screen
        gameManager.txt_Assignment.GetComponentInChildren<Text>().text = gameManager.txtResourceForGame.Equation_Assignment;
        //set response data type
        gameManager.currentResponseDataType = gameManager.responseDataType["integer type"];
        //Set total levels in current game
        gameManager.totalLevelsInSelectedGame = brainGamesEquationLevels.totalLevelsInGame;
        //Set total stages in current game
        gameManager.totalStagesInSelectedGame = brainGamesEquationLevels.totalStagesInGame;
        //Set step timer for time-bar
        gameManager.timeBar.GetComponent<BrainGamesTimeBar>().SetStep(brainGamesEquationLevels.stepTimer);

        // Training leaves currentLevelNumber unchanged.
        if (!gameManager.isTraining)
        {
            gameManager.currentLevelNumber ++;
        }
        //Show current level number
        gameManager.txt_currenLevelNumberInGame.GetComponent<Text>().text = gameManager.currentLevelNumber.ToString() + "/" + 
            gameManager.totalLevelsInSelectedGame.ToString();

        gameManager.currentOperator = "";
        
       
        BrainGamesEquationTaskCreator brainGamesEquationTaskCreator = new BrainGamesEquationTaskCreator(brainGamesEquationLevels);
        gameManager.currentOperator = gameManager.secondaryFunctions.TranslateOperatorCodeToOperatorString(brainGamesEquationTaskCreator.currentOperatorCode);
        // Example: operator + with result 9 displays "[ ] + [ ] = 9".
        gameManager.screen_SimpleScreen.GetComponentInChildren<Text>().text = "[ ] " + gameManager.currentOperator +
            " [ ] = " + brainGamesEquationTaskCreator.correctResult.ToString();

        // The stored correct answer is the equation's result, the number that the two picked
        // values have to produce with the operator.
        gameManager.correctAnswerForTask = brainGamesEquationTaskCreator.correctResult;

        // Unlike the other levels, the whole answer array comes from the task creator, so it must
        // hold at least four values for the labels below.
        gameManager.answers = brainGamesEquationTaskCreator.Answers;
        gameManager.answers = gameManager.secondaryFunctions.MixingIntArray(gameManager.answers);
        gameManager.SetButtonsText(gameManager.answers[0].ToString(), gameManager.answers[1].ToString(), gameManager.answers[2].ToString(), gameManager.answers[3].ToString());
    }

    public void StopWork()
    {

    }
}
