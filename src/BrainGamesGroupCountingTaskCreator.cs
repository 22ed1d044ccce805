/*
 * Builds a group-counting task from one primary value shown several times plus a few different
 * secondary values, whose total is the correct result. For example, primary 4 shown 3 times with
 * secondaries 7 and 2 gives 4 x 3 + 9 = 21. Three wrong answers are drawn with the total plus 10.
 */
using UnityEngine;

public class BrainGamesGroupCountingTaskCreator
{
    private BrainGamesGroupCountingLevels currentGroupCountingLevel;
    private BrainGamesSecondaryFunctions secondaryFunctions;

    internal int primaryOperand;
    internal int numberOfPrimaryOperands;
    internal int correctResult;
    internal int[] secondaryOperands;
    internal int sumSecondaryOperands;
    internal int[] incorrectAnswers;

    public BrainGamesGroupCountingTaskCreator(BrainGamesGroupCountingLevels currentGroupCountingLevelArgument)
    {
        this.currentGroupCountingLevel = currentGroupCountingLevelArgument;
        secondaryFunctions = new BrainGamesSecondaryFunctions();
        CreateTaskData();
    }

    private void CreateTaskData()
    {
        this.primaryOperand =
            secondaryFunctions.CreateRandomNumbers(1, this.currentGroupCountingLevel.maxValueOperand, true)[0];

        // The upper argument is maxOperandsOnScreen reduced by numberDifferentOperandsOnScreen,
        // and the lower one is minOperandsOnScreen.
        this.numberOfPrimaryOperands =
            secondaryFunctions.CreateRandomNumbersRange(1, this.currentGroupCountingLevel.minOperandsOnScreen,
                                                       (this.currentGroupCountingLevel.maxOperandsOnScreen -
                                                        this.currentGroupCountingLevel.numberDifferentOperandsOnScreen), true)[0];

        // Five secondary values are drawn. numberDifferentOperandsOnScreen must not exceed the
        // length of this array, or the loop below indexes past its end.
        this.secondaryOperands = secondaryFunctions.CreateRandomNumbers(5, 9, false);

        for (int i = 0; i < this.currentGroupCountingLevel.numberDifferentOperandsOnScreen; i++)
        {
            // sumSecondaryOperands starts at 0, so it ends as the sum of the first
            // numberDifferentOperandsOnScreen values.
            this.sumSecondaryOperands += this.secondaryOperands[i];
        }

        // The primary value times its number of copies, plus the secondary sum.
        this.correctResult = this.primaryOperand * this.numberOfPrimaryOperands + this.sumSecondaryOperands;

        this.incorrectAnswers =
            secondaryFunctions.CreateRandomNumbersForWrongAnswer(3, this.correctResult + 10, this.correctResult);

    }
}
