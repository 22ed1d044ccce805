/*
 * Builds an equation task whose answer choices include both operands. Two operands are drawn, one
 * operator is picked among those the level enables, the result is computed, and four choices are
 * assembled. Codes 1 to 4 stand for +, -, x and /. Each operator case reshapes the operands so
 * subtraction stays non-negative and division is exact. The constructor runs the whole build once.
 */
using System.Collections.Generic;
using UnityEngine;

public class BrainGamesEquationTaskCreator
{
    private BrainGamesEquationLevels currentEquationLevel;
    private BrainGamesSecondaryFunctions secondaryFunctions;

    internal int firstOperand;
    internal int secondOperand;
    internal int currentOperatorCode;
    internal int correctResult;
    /// <summary>
    /// Four choices: the two operands at index 0 and 1, then two wrong answers.
    /// </summary>
    internal int[] Answers;

    public BrainGamesEquationTaskCreator(BrainGamesEquationLevels currentEquationLevelArgument)
    {
        this.currentEquationLevel = currentEquationLevelArgument;
        secondaryFunctions = new BrainGamesSecondaryFunctions();
        CreateTaskData();
    }

    private void CreateTaskData()
    {
        // Int Random.Range excludes the upper bound, so the + 1 lets operands reach
        // maxValueOperand.
        firstOperand = Mathf.FloorToInt(Random.Range(1, this.currentEquationLevel.maxValueOperand + 1));
        secondOperand = Mathf.FloorToInt(Random.Range(1, this.currentEquationLevel.maxValueOperand + 1));
        // Enabled operators are listed as codes in the fixed order 1 to 4.
        List<int> operatorsList = new List<int>();

        if (this.currentEquationLevel.usePlusOperator)
        {
            operatorsList.Add(1);
        }
        if (this.currentEquationLevel.useMinusOperator)
        {
            operatorsList.Add(2);
        }
        if (this.currentEquationLevel.useMultiplyOperator)
        {
            operatorsList.Add(3);
        }
        if (this.currentEquationLevel.useDivideOperator)
        {
            operatorsList.Add(4);
        }

        int[] operatorsArray = operatorsList.ToArray();

        int randomOperator = 0;

        // One-based position into operatorsArray, hence the - 1 on the next line.
        randomOperator = secondaryFunctions.CreateRandomNumbers(1, operatorsArray.Length, true)[0];

        currentOperatorCode = operatorsArray[randomOperator - 1];

        switch (secondaryFunctions.TranslateOperatorCodeToOperatorString(currentOperatorCode))
        {
            case "+":
                {
                    correctResult = firstOperand + secondOperand;
                }
                break;

            case "-":
                {
                    // Swapping keeps the larger operand first, so the result is never negative.
                    if (firstOperand < secondOperand)
                    {
                        int temp = firstOperand;
                        firstOperand = secondOperand;
                        secondOperand = temp;
                    }
                    correctResult = firstOperand - secondOperand;
                }
                break;

            case "x":
                {
                    // Above 10 the second operand becomes 1 to 9, because the int Random.Range
                    // excludes 10.
                    if (firstOperand > 10)
                    {
                        secondOperand = Mathf.FloorToInt(Random.Range(1, 10));
                    }
                    correctResult = firstOperand * secondOperand;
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
                    // The dividend is built from a product: 9 and 4 make 36, the first operand
                    // becomes 36, and 36 / 4 returns 9 with no remainder.
                    correctResult = firstOperand * secondOperand;
                    int temp = correctResult;
                    correctResult = firstOperand;
                    firstOperand = temp;
                    correctResult = firstOperand / secondOperand;
                }
                break;

            default:
                {
                    // Any other operator string is treated as addition.
                    correctResult = firstOperand + secondOperand;
                }
                break;
        }

        // Two wrong answers up to ten above the first operand, avoiding both operands: three are
        // drawn, apart from the first operand, and the second operand is dropped if among them.
        List<int> incorrectAnswers = new List<int>(secondaryFunctions.CreateRandomNumbersForWrongAnswer(3, firstOperand + 10, firstOperand));
        // Remove drops only the first match. When nothing matches, the third drawn value is left
        // unused by the array below.
        incorrectAnswers.Remove(secondOperand);

        // Only the first two remaining wrong answers are taken, always after the two operands.
        Answers = new[] { firstOperand, secondOperand, incorrectAnswers[0], incorrectAnswers[1] };

    }
}
