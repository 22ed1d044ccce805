/*
 * Builds a task whose unknown is the operator. It draws two operands, lets the helper choose an
 * operator up to the level's maxOperatorCode, computes the result, and stores the operator as code
 * 1 to 4 for +, -, x and /. Wrong answers here are operator codes from the helper rather than
 * numbers. Subtraction is kept non-negative and division exact by reshaping the operands.
 */
using UnityEngine;

public class BrainGamesChooseASymbolTaskCreator
{
    private BrainGamesChooseASymbolLevels currentChooseASymbolLevel;
    private BrainGamesSecondaryFunctions secondaryFunctions;

    internal int firstOperand;
    internal int secondOperand;
    internal int correctResult;
    internal int currentOperatorCode;
    internal int[] incorrectAnswers;

    public BrainGamesChooseASymbolTaskCreator(BrainGamesChooseASymbolLevels chooseASymbolLevelsArgument)
    {
        this.currentChooseASymbolLevel = chooseASymbolLevelsArgument;
        secondaryFunctions = new BrainGamesSecondaryFunctions();
        CreateTaskData();
    }

    private void CreateTaskData()
    {
        // With int arguments Random.Range excludes the upper bound, so operands run from 1 to
        // maxValueOperand.
        firstOperand = Mathf.FloorToInt(Random.Range(1, this.currentChooseASymbolLevel.maxValueOperand + 1));
        secondOperand = Mathf.FloorToInt(Random.Range(1, this.currentChooseASymbolLevel.maxValueOperand + 1));

        string randomOperator = secondaryFunctions.CreateRandomOperator(1, this.currentChooseASymbolLevel.maxOperatorCode + 1);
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
                    // Larger operand first, so 2 and 9 give 9 - 2 = 7.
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
                    // A first operand above 10 gets a divisor of 1 to 9, because the int
                    // Random.Range excludes 10.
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
                    // Builds the dividend from a product: 3 and 5 swap to 5 and 3, the shown first
                    // operand becomes 15 and the result is 5, so 15 / 3 = 5 is exact.
                    correctResult = firstOperand * secondOperand;
                    int temp = correctResult;
                    correctResult = firstOperand;
                    firstOperand = temp;
                    currentOperatorCode = 4;
                }
                break;

            default:
                {
                    // Unknown operator strings count as addition with code 1.
                    correctResult = firstOperand + secondOperand;
                    currentOperatorCode = 1;
                }
                break;
        }

        // Only maxOperatorCode is passed to the helper here, not the chosen operator or operands.
        this.incorrectAnswers = secondaryFunctions.CreateRandomOperatorsForWrongAnswer(this.currentChooseASymbolLevel.maxOperatorCode);

    }
}
