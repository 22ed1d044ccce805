/*
 * Builds a picture-counting task from two object counts, one for the left side and one for the
 * right. The helper chooses an operator up to the level's maxOperatorCode, and the counts are
 * combined into the correct result. Subtraction and division put the larger count on the left so
 * the result is never negative. Three wrong answers follow the correct one.
 */
using UnityEngine;

public class BrainGamesCountingPicturesTaskCreator
{
    private BrainGamesCountingPicturesLevels currentCountingPicturesLevel;
    private BrainGamesSecondaryFunctions secondaryFunctions;

    /// <summary>
    /// Object counts per side, drawn with maxValueObjOnSide as the helper's upper argument. The
    /// left count may be swapped with the right before the result is worked out.
    /// </summary>
    internal int numberOfObjectsOnRight;
    internal int numberOfObjectsOnLeft;
    internal int currentOperatorCode;
    internal int correctResult;
    internal int[] incorrectAnswers;

    public BrainGamesCountingPicturesTaskCreator(BrainGamesCountingPicturesLevels currentCountingPicturesLevelArgument)
    {
        this.currentCountingPicturesLevel = currentCountingPicturesLevelArgument;
        secondaryFunctions = new BrainGamesSecondaryFunctions();
        CreateTaskData();
    }

    private void CreateTaskData()
    {
        int maxValueObjOnSide = this.currentCountingPicturesLevel.maxValueObjOnSide;

        string randomOperator = secondaryFunctions.CreateRandomOperator(1,this.currentCountingPicturesLevel.maxOperatorCode + 1);

        numberOfObjectsOnRight = secondaryFunctions.CreateRandomNumbers(1, maxValueObjOnSide, true)[0];
        numberOfObjectsOnLeft = secondaryFunctions.CreateRandomNumbers(1, maxValueObjOnSide, true)[0];
        
        // The code is taken from the operator string before the switch, so it holds whatever the
        // helper maps even when the switch falls back to addition.
        currentOperatorCode = secondaryFunctions.TranslateOperatorStringToOperatorCode(randomOperator);

        switch (randomOperator)
        {
            case "+":
                {
                    correctResult = numberOfObjectsOnRight + numberOfObjectsOnLeft;
                }
                break;

            case "-":
                {
                    // The left count must be the larger: 3 left and 8 right swap to give 8 - 3 =
                    // 5.
                    if (numberOfObjectsOnLeft < numberOfObjectsOnRight)
                    {
                        int temp = numberOfObjectsOnLeft;
                        numberOfObjectsOnLeft = numberOfObjectsOnRight;
                        numberOfObjectsOnRight = temp;
                    }
                    correctResult = numberOfObjectsOnLeft - numberOfObjectsOnRight;
                }
                break;

            case "x":
                {
                    correctResult = numberOfObjectsOnRight * numberOfObjectsOnLeft;
                }
                break;

            case "/":
                {
                    if (numberOfObjectsOnLeft < numberOfObjectsOnRight)
                    {
                        int temp = numberOfObjectsOnLeft;
                        numberOfObjectsOnLeft = numberOfObjectsOnRight;
                        numberOfObjectsOnRight = temp;
                    }
                    // Integer division drops the remainder, so 7 and 3 give 2.
                    correctResult = numberOfObjectsOnLeft / numberOfObjectsOnRight;
                }
                break;

            default:
                {
                    correctResult = numberOfObjectsOnRight + numberOfObjectsOnLeft;
                }
                break;
        }

        // Twice the side maximum is passed along with the correct result.
        incorrectAnswers = secondaryFunctions.CreateRandomNumbersForWrongAnswer(3, maxValueObjOnSide * 2, correctResult);
    }
}
