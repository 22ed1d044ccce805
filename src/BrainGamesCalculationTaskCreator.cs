/*
 * Builds one random arithmetic task for a calculation level as soon as it is constructed: two
 * operands, an operator chosen by the helper, the correct result and three wrong answers, all left
 * in internal fields. The case for each operator reshapes the operands so subtraction stays
 * non-negative and division comes out whole. The operator is recorded as code 1 to 4 for +, -, x
 * and /, and any unknown operator string is treated as addition.
 */
using UnityEngine;

public class BrainGamesCalculationTaskCreator
{
    private BrainGamesCalculationLevels currentCalculationLevel;
    private BrainGamesSecondaryFunctions secondaryFunctions;


    /// <summary>
    /// Set once by the constructor. For division, firstOperand ends up holding the dividend after
    /// the rework below, not the value first drawn.
    /// </summary>
    internal int firstOperand;
    internal int secondOperand;
    internal int currentOperatorCode;
    internal int correctResult;
    internal int[] incorrectAnswers;

    public BrainGamesCalculationTaskCreator(BrainGamesCalculationLevels currentCalculationLevelArgument)
    {
        this.currentCalculationLevel = currentCalculationLevelArgument;
        secondaryFunctions = new BrainGamesSecondaryFunctions();
        CreateTaskData();
    }

    private void CreateTaskData()
    {
        // Random.Range with int arguments excludes the upper bound, so the + 1 makes both operands
        // run from 1 to maxValueOperand inclusive.
        firstOperand = Mathf.FloorToInt(Random.Range(1, this.currentCalculationLevel.maxValueOperand + 1));
        secondOperand = Mathf.FloorToInt(Random.Range(1, this.currentCalculationLevel.maxValueOperand + 1));

        // The helper receives 1 and maxOperatorCode + 1 and returns the operator as a string that
        // the switch below matches.
        string randomOperator = secondaryFunctions.CreateRandomOperator(1, this.currentCalculationLevel.maxOperatorCode + 1);
        switch (randomOperator)
        {
            case "+":
                {
                    correctResult = firstOperand + secondOperand;
                    currentOperatorCode = 1;
                }
                break;

            case "-":
                {
                    // Swapping puts the larger operand first, so 3 and 8 become 8 - 3 = 5 and the
                    // answer is never negative.
                    if (firstOperand < secondOperand)
                    {
                        int temp = firstOperand;
                        firstOperand = secondOperand;
                        secondOperand = temp;
                    }
                    correctResult = firstOperand - secondOperand;
                    currentOperatorCode = 2;
                }
                break;

            case "x":
                {
                    // A first operand above 10 gets a new second operand of 1 to 9, because the
                    // int Random.Range excludes 10.
                    if (firstOperand > 10)
                    {
                        secondOperand = Mathf.FloorToInt(Random.Range(1, 10));
                    }
                    correctResult = firstOperand * secondOperand;
                    currentOperatorCode = 3;
                }
                break;

            case "/":
                {
                    if (firstOperand > 10)
                    {
                        secondOperand = Mathf.FloorToInt(Random.Range(1, 10));
                    }
                    if (firstOperand < secondOperand)
                    {
                        int oldFirstOperand = firstOperand;

                        firstOperand = secondOperand;
                        secondOperand = oldFirstOperand;
                    }
                    // Division is built backwards from a product: 4 and 7 swap to 7 and 4, the
                    // dividend becomes 28 and the answer is the old first operand, so 28 / 4 = 7
                    // always divides exactly.
                    correctResult = firstOperand * secondOperand;
                    int temp = correctResult;
                    correctResult = firstOperand;
                    firstOperand = temp;
                    currentOperatorCode = 4;
                }
                break;

            default:
                {
                    correctResult = firstOperand + secondOperand;
                    currentOperatorCode = 1;
                }
                break;
        }

        // Runs after the switch, so correctResult already holds the final answer. The helper is
        // given a count of three, twice maxValueOperand, and that answer.
        incorrectAnswers = secondaryFunctions.CreateRandomNumbersForWrongAnswer(3, this.currentCalculationLevel.maxValueOperand * 2, correctResult);
    }
}
