/*
 * Builds a task in which one operand of a two-operand equation is marked hidden, with three wrong
 * answers made around it. Operands are drawn first, then one operator is chosen among those the
 * level enables, the result is computed, and finally the hidden operand is picked. Codes 1 to 4
 * stand for +, -, x and /. Each case reshapes the operands so subtraction stays non-negative and
 * division is exact.
 */
using System.Collections.Generic;
using UnityEngine;

public class BrainGamesChooseANumberTaskCreator
{
    private BrainGamesChooseANumberLevels currentChooseANumberLevel;
    private BrainGamesSecondaryFunctions secondaryFunctions;

    internal int firstOperand;
    internal int secondOperand;
    internal int currentOperatorCode;
    internal int correctResult;
    internal int[] incorrectAnswers;
    internal int operandIndexForHide;

    public BrainGamesChooseANumberTaskCreator(BrainGamesChooseANumberLevels currentChooseANumberLevelArgument)
    {
        this.currentChooseANumberLevel = currentChooseANumberLevelArgument;
        secondaryFunctions = new BrainGamesSecondaryFunctions();
        CreateTaskData();
    }

    private void CreateTaskData()
    {
        // With int arguments Random.Range excludes its upper bound, so both operands run from 1 to
        // maxValueOperand.
        firstOperand = Mathf.FloorToInt(Random.Range(1, this.currentChooseANumberLevel.maxValueOperand + 1));
        secondOperand = Mathf.FloorToInt(Random.Range(1, this.currentChooseANumberLevel.maxValueOperand + 1));
        // Collects the codes of the enabled operators in the fixed order 1 to 4, so a level with
        // only minus and divide gives 2 and 4.
        List<int> operatorsList = new List<int>();

        if (this.currentChooseANumberLevel.usePlusOperator)
        {
            operatorsList.Add(1);
        }
        if (this.currentChooseANumberLevel.useMinusOperator)
        {
            operatorsList.Add(2);
        }
        if (this.currentChooseANumberLevel.useMultiplyOperator)
        {
            operatorsList.Add(3);
        }
        if (this.currentChooseANumberLevel.useDivideOperator)
        {
            operatorsList.Add(4);
        }

        int[] operatorsArray = operatorsList.ToArray();

        int randomOperator = 0;

        // The drawn number is used as a one-based position in operatorsArray, hence the - 1 on the
        // next line.
        randomOperator = secondaryFunctions.CreateRandomNumbers(1, operatorsArray.Length, true)[0];

        currentOperatorCode = operatorsArray[randomOperator - 1];

        switch (secondaryFunctions.TranslateOperatorCodeToOperatorString(currentOperatorCode))
        {
            case "+":
                {
                    correctResult = firstOperand + secondOperand;
                    currentOperatorCode = 1;
                }
                break;

            case "-":
                {
                    // Larger operand first, so 4 and 9 give 9 - 4 = 5.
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
                    // A first operand above 10 gets a second operand of 1 to 9, because the int
                    // Random.Range excludes 10.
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
                    // Not built backwards: the dividend is cut down to a multiple of the divisor,
                    // so 7 and 2 give 6 / 2 = 3 and the hidden operand is the only answer.
                    if (firstOperand < secondOperand)
                    {
                        int oldFirstOperand = firstOperand;

                        firstOperand = secondOperand;
                        secondOperand = oldFirstOperand;
                    }
                    firstOperand -= firstOperand % secondOperand;
                    correctResult = firstOperand / secondOperand;
                    currentOperatorCode = 4;
                }
                break;

            default:
                {
                    // An operator string that matches no case is treated as addition with code 1.
                    correctResult = firstOperand + secondOperand;
                    currentOperatorCode = 1;
                }
                break;
        }

        // Random.Range(1, 3) with ints gives 1 or 2: 1 marks the first operand and 2 marks the
        // second.
        operandIndexForHide = Mathf.FloorToInt(Random.Range(1, 3));

        if (operandIndexForHide == 1)
        {
            // The wrong answers are built around the marked operand, with that operand plus 6
            // passed along; for a marked 9 the helper gets 3, 15 and 9.
            this.incorrectAnswers = secondaryFunctions.CreateRandomNumbersForWrongAnswer(3, (firstOperand + 6), firstOperand);
        }
        else
        {
            this.incorrectAnswers = secondaryFunctions.CreateRandomNumbersForWrongAnswer(3, (secondOperand + 6), secondOperand);
        }
    }
}
