/*
 * Builds a flashing-numbers task. The helper supplies totalNumbers values up to the level's
 * maxValueOperand, their sum is the correct result, and three wrong answers are drawn with the sum
 * plus 10 passed along.
 */
using UnityEngine;

public class BrainGamesFlashingNumbersTaskCreator
{
    private BrainGamesFlashingNumbersLevels currentFlashingNumbersLevel;
    private BrainGamesSecondaryFunctions secondaryFunctions;

    internal int[] operands;
    internal int correctResult;
    internal int[] incorrectAnswers;

    public BrainGamesFlashingNumbersTaskCreator(BrainGamesFlashingNumbersLevels currentFlashingNumbersLevelArgument)
    {
        this.currentFlashingNumbersLevel = currentFlashingNumbersLevelArgument;
        secondaryFunctions = new BrainGamesSecondaryFunctions();
        CreateTaskData();
    }

    private void CreateTaskData()
    {
        this.operands = new int[this.currentFlashingNumbersLevel.totalNumbers];

        // Asks the helper for totalNumbers values and replaces the array made just above.
        this.operands =
            secondaryFunctions.CreateRandomNumbers(this.currentFlashingNumbersLevel.totalNumbers, this.currentFlashingNumbersLevel.maxValueOperand, true);

        for (int i=0; i < this.operands.Length; i++)
        {
            // correctResult starts at its default 0 and CreateTaskData runs once from the
            // constructor, so the loop leaves the plain sum; for example, 3, 8 and 5 give 16.
            this.correctResult += this.operands[i];
        }

        // Wrong answers come after the sum is complete, with the sum plus 10 and the sum itself
        // passed to the helper.
        this.incorrectAnswers =
            secondaryFunctions.CreateRandomNumbersForWrongAnswer(3, this.correctResult + 10, this.correctResult);

    }
}
