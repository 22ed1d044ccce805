/*
 * Sets up a level where two grids of fruit pictures are shown with an operator, and the player
 * picks the result from four numbers. The task creator gives the number of pictures on each side,
 * the operator code, the result and three wrong answers. Random cell numbers are drawn for each
 * side, every cell is cleared, and the chosen cells get a sprite from a small random set of fruit
 * types. The manager receives the operator text, the correct answer and the shuffled button
 * labels.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

public class BrainGamesCountingPicturesInterfacePlaceholder : MonoBehaviour
{
    public BrainGamesGameManager gameManager;

    public Sprite[] fruitsSprites;

    void Start()
    {
        gameManager.needStartLevel = false;
    }
    public void StartWork()
    {
        BrainGamesCountingPicturesLevels brainGamesCountingPicturesLevels = new BrainGamesCountingPicturesLevels(gameManager.levelNumberForInterPlaceholder);

        //params for each levels
        gameManager.numberOfCorrectAnswers = 1;
        //text of assignment on game-screen
        gameManager.txt_Assignment.GetComponentInChildren<Text>().text = gameManager.txtResourceForGame.CountingPictures_Assignment;
        //set response data type
        gameManager.currentResponseDataType = gameManager.responseDataType["integer type"];

        BrainGamesCountingPicturesTaskCreator brainGamesCountingPicturesTaskCreator = new BrainGamesCountingPicturesTaskCreator(brainGamesCountingPicturesLevels);
        //Set total levels in current game
        gameManager.totalLevelsInSelectedGame = brainGamesCountingPicturesLevels.totalLevelsInGame;
        //Set total stages in current game
        gameManager.totalStagesInSelectedGame = brainGamesCountingPicturesLevels.totalStagesInGame;
        //Set step timer for time-bar
        gameManager.timeBar.GetComponent<BrainGamesTimeBar>().SetStep(brainGamesCountingPicturesLevels.stepTimer);

        // Training leaves the level counter as it is.
        if (!gameManager.isTraining)
        {
            gameManager.currentLevelNumber++;
        }
        //Show current level number
        gameManager.txt_currenLevelNumberInGame.GetComponent<Text>().text = gameManager.currentLevelNumber.ToString() + "/" + gameManager.totalLevelsInSelectedGame.ToString();

        gameManager.currentOperator = "";
        gameManager.currentOperator = gameManager.secondaryFunctions.TranslateOperatorCodeToOperatorString(brainGamesCountingPicturesTaskCreator.currentOperatorCode);

        int[] rightObjectsPositions;
        int[] leftObjectsPositions;
        List<int> rightObjectsPositionsList = new List<int>();
        List<int> leftObjectsPositionsList = new List<int>();

        int leftNumber = brainGamesCountingPicturesTaskCreator.numberOfObjectsOnLeft;
        int rightNumber = brainGamesCountingPicturesTaskCreator.numberOfObjectsOnRight;

        // Cell numbers for each side are drawn separately with 12 as the upper argument, so the
        // left and right sides may use the same cell numbers.
        int[] randomNumbers = gameManager.secondaryFunctions.CreateRandomNumbers(leftNumber, 12, true);
        for (int i = 0; i < leftNumber; i++)
        {
            leftObjectsPositionsList.Add(randomNumbers[i]);
        }

        randomNumbers = new int[] {};
        randomNumbers = gameManager.secondaryFunctions.CreateRandomNumbers(rightNumber, 12, true);
        for (int i = 0; i < rightNumber; i++)
        {
            rightObjectsPositionsList.Add(randomNumbers[i]);
        }


        List<Transform> leftPositions = new List<Transform>();
        List<Transform> rightPositions = new List<Transform>();
        
        // The grids are found by the child names LeftGroup and RightGroup. Their children are
        // collected in hierarchy order, which is the order the cell numbers refer to.
        Transform firstMatrix = gameManager.screen_TwoMatrix3x4AndTextSymbolScreen.transform.Find("LeftGroup").transform;
        Transform secondMatrix = gameManager.screen_TwoMatrix3x4AndTextSymbolScreen.transform.Find("RightGroup").transform;

        foreach (Transform child in firstMatrix)
        {
            leftPositions.Add(child);
        }

        foreach (Transform child in secondMatrix)
        {
            rightPositions.Add(child);
        }


        Transform[] leftGroupTransform = leftPositions.ToArray();//Available positions for buttons on left group of game-screen
        Transform[] rightGroupTransform = rightPositions.ToArray();//Available positions for buttons on right group of game-screen

        // Every cell is emptied and made fully transparent first, so pictures from the previous
        // level vanish and unused cells show nothing.
        foreach (Transform child in firstMatrix)
        {
            child.GetComponent<Image>().sprite = null;
            child.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
        }
        foreach (Transform child in secondMatrix)
        {
            child.GetComponent<Image>().sprite = null;
            child.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
        }

        rightObjectsPositions = rightObjectsPositionsList.ToArray();
        leftObjectsPositions = leftObjectsPositionsList.ToArray();

        // Picks maxDifferentTypesOnScreen sprite indices with fruitsSprites.Length - 1 as the
        // upper argument. This caps how many fruit kinds can appear in one level.
        int[] uniqIntsAll = gameManager.secondaryFunctions.CreateRandomNumbers(brainGamesCountingPicturesLevels.maxDifferentTypesOnScreen, 
            (fruitsSprites.Length - 1), true);
        int[] uniqIntsLeft = new int[leftObjectsPositions.Length];
        int[] uniqIntsRight = new int[rightObjectsPositions.Length];

        for (int i = 0; i < uniqIntsLeft.Length; i++)
        {
            // Each picture takes a random entry of uniqIntsAll. The drawn number is reduced by 1
            // to index it; with three types, a draw of 3 picks uniqIntsAll[2].
            uniqIntsLeft[i] = uniqIntsAll[gameManager.secondaryFunctions.CreateRandomNumbers(1, uniqIntsAll.Length, true)[0]-1];
        }
        for (int i = 0; i < uniqIntsRight.Length; i++)
        {
            uniqIntsRight[i] = uniqIntsAll[gameManager.secondaryFunctions.CreateRandomNumbers(1, uniqIntsAll.Length, true)[0]-1];
        }

        // The cell at index i is filled when some drawn cell number equals i + 1, so a draw of 5
        // fills index 4. The first match sets its sprite and an opaque colour, and then the inner
        // loop stops.
        for (int i = 0; i < leftGroupTransform.Length; i++)
        {
            for(int j = 0; j < leftObjectsPositions.Length; j++)
            {
                if((i + 1) == leftObjectsPositions[j])
                {
                    leftGroupTransform[i].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    leftGroupTransform[i].GetComponent<Image>().sprite = fruitsSprites[uniqIntsLeft[j]];
                    break;
                }
            }          
        }

        for (int i = 0; i < rightGroupTransform.Length; i++)
        {
            for (int j = 0; j < rightObjectsPositions.Length; j++)
            {
                if ((i + 1) == rightObjectsPositions[j])
                {
                    rightGroupTransform[i].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    rightGroupTransform[i].GetComponent<Image>().sprite = fruitsSprites[uniqIntsRight[j]];
                    break;
                }
            }
        }
      
        // The operator string is written to the child named Operator.
        gameManager.screen_TwoMatrix3x4AndTextSymbolScreen.transform.Find("Operator").GetComponent<Text>().text = gameManager.currentOperator;
        gameManager.correctAnswerForTask = brainGamesCountingPicturesTaskCreator.correctResult;
        // The correct result leads the array before MixingIntArray, and the buttons are labelled
        // from the returned order.
        gameManager.answers = new int[] { brainGamesCountingPicturesTaskCreator.correctResult, brainGamesCountingPicturesTaskCreator.incorrectAnswers[0],
            brainGamesCountingPicturesTaskCreator.incorrectAnswers[1], brainGamesCountingPicturesTaskCreator.incorrectAnswers[2] };
        gameManager.answers = gameManager.secondaryFunctions.MixingIntArray(gameManager.answers);
        gameManager.SetButtonsText(gameManager.answers[0].ToString(), gameManager.answers[1].ToString(), gameManager.answers[2].ToString(), gameManager.answers[3].ToString());
    }

    public void StopWork()
    {

    }
}
