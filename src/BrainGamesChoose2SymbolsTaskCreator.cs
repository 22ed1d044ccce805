/*
 * Builds a two-step task from three operands and one of the level's four operator pairs. The first
 * operator combines the first two operands, and the second operator combines that result with the
 * third. The constructor runs the whole build, and the fields then hold the operands, the two
 * operator strings, their codes packed into operatorsCodes, and correctResult. Each step reshapes
 * its operands so subtraction stays at or above zero and division is exact. Operands that would
 * make a large product are redrawn.
 */
using System.Collections.Generic;
using UnityEngine;

public class BrainGamesChoose2SymbolsTaskCreator
{
    private BrainGamesChoose2SymbolsLevels currentChoose2SymbolsLevel;
    private BrainGamesSecondaryFunctions secondaryFunctions;

    internal int firstOperand;
    internal int secondOperand;
    internal int thirdOperand;
    internal int firstOperatorCode;
    internal int secondOperatorCode;
    internal string firstOperatorString = "";
    internal string secondOperatorString = "";
    internal int correctResult;
    internal int[] incorrectAnswers;
    /// <summary>
    /// Both operator codes written side by side as decimal digits; for example, codes 2 and 3 give
    /// 23.
    /// </summary>
    internal int operatorsCodes;

    public BrainGamesChoose2SymbolsTaskCreator(BrainGamesChoose2SymbolsLevels currentChoose2SymbolsLevelArgument)
    {
        this.currentChoose2SymbolsLevel = currentChoose2SymbolsLevelArgument;
        secondaryFunctions = new BrainGamesSecondaryFunctions();
        CreateTaskData();
    }

    private void CreateTaskData()
    {
        firstOperand = Mathf.FloorToInt(Random.Range(1, this.currentChoose2SymbolsLevel.maxValueOperand + 1));
        secondOperand = Mathf.FloorToInt(Random.Range(1, this.currentChoose2SymbolsLevel.maxValueOperand + 1));
        thirdOperand = Mathf.FloorToInt(Random.Range(1, this.currentChoose2SymbolsLevel.maxValueOperand + 1));

        // The drawn number picks a button pair: 1 is left, 2 top, 3 right and 4 down. Any other
        // value leaves both operator strings empty and logs an error.
        int randomNumber = secondaryFunctions.CreateRandomNumbers(1, 4, false)[0];

        switch (randomNumber)
        {
            case 1:
                firstOperatorString = currentChoose2SymbolsLevel.leftBtValue[0];
                secondOperatorString = currentChoose2SymbolsLevel.leftBtValue[1];
                break;
            case 2:
                firstOperatorString = currentChoose2SymbolsLevel.topBtValue[0];
                secondOperatorString = currentChoose2SymbolsLevel.topBtValue[1];
                break;
            case 3:
                firstOperatorString = currentChoose2SymbolsLevel.rightBtValue[0];
                secondOperatorString = currentChoose2SymbolsLevel.rightBtValue[1];
                break;
            case 4:
                firstOperatorString = currentChoose2SymbolsLevel.downBtValue[0];
                secondOperatorString = currentChoose2SymbolsLevel.downBtValue[1];
                break;
            default:
                Debug.LogError("Incorrect combination operators code");
                break;
        }

        // The two codes are joined as text before parsing, so with single-digit codes the tens
        // digit is the first operator and the units digit is the second.
        this.operatorsCodes =
            int.Parse
            (secondaryFunctions.TranslateOperatorStringToOperatorCode(firstOperatorString).ToString() +
            secondaryFunctions.TranslateOperatorStringToOperatorCode(secondOperatorString).ToString());

        // Results of the first and second step. Each stays 0 if its operator string matches no
        // case.
        int bufferCorrectResult1 = 0;
        int bufferCorrectResult2 = 0;

        // Swapping before the first step keeps first - second non-negative and gives the division
        // case its larger factor first.
        if (firstOperatorString == "-" || firstOperatorString == "/")
        {
            if (firstOperand < secondOperand)
            {
                int temp = firstOperand;
                firstOperand = secondOperand;
                secondOperand = temp;
            }
        }

        switch (firstOperatorString)
        {
            case "+":
            {
                bufferCorrectResult1 = firstOperand + secondOperand;
            }
            break;

            case "-":
                {
                    bufferCorrectResult1 = firstOperand - secondOperand;
                }
                break;

            case "x":
                {
                    // Keeps the multiplier small when it is above 10, by redrawing it from the
                    // helper's 1 to 10 range.
                    if (secondOperand > 10)
                    {
                        secondOperand = secondaryFunctions.CreateRandomNumbersRange(1, 1, 10, true)[0];
                    }
                    bufferCorrectResult1 = firstOperand * secondOperand;
                }
                break;

            case "/":
                {
                    // A dividend above 10 gets a divisor of 1 to 9, because the int Random.Range
                    // excludes 10.
                    if (firstOperand > 10)
                    {
                        secondOperand = Mathf.FloorToInt(Random.Range(1, 10));
                    }

                    // The step is rebuilt from a product: 6 and 4 give the dividend 24, and 24 / 4
                    // returns the original 6, so the first step always divides exactly.
                    bufferCorrectResult1 = firstOperand * secondOperand;
                    int temp = bufferCorrectResult1;
                    bufferCorrectResult1 = firstOperand;
                    firstOperand = temp;
                    bufferCorrectResult1 = firstOperand / secondOperand;
                }
                break;


            default:
                {
                    Debug.LogError("Incorrect first");
                }
                break;
        }

        switch (secondOperatorString)
        {
            case "+":
                {
                    bufferCorrectResult2 = bufferCorrectResult1 + thirdOperand;
                }
                break;

            case "-":
                {

                    // When the third operand is larger than the first result, it is redrawn with 0
                    // and the difference as the helper's range arguments; for example, 3 and 7
                    // pass 0 and 4. If it still exceeds the first result it becomes 0, so the
                    // second step cannot go below zero.
                    if (thirdOperand > bufferCorrectResult1)
                    {
                        thirdOperand = secondaryFunctions.CreateRandomNumbersRange(1, 0, thirdOperand - bufferCorrectResult1, true)[0];
                    }
                    if (bufferCorrectResult1 - thirdOperand < 0)
                    {
                        thirdOperand = 0;
                    }
                    bufferCorrectResult2 = bufferCorrectResult1 - thirdOperand;
                }
                break;

            case "x":
                {
                    // After a first result above 10, the third operand is redrawn with 0 and 5 as
                    // the helper's range arguments.
                    if (bufferCorrectResult1 > 10)
                    {
                        thirdOperand = secondaryFunctions.CreateRandomNumbersRange(1, 0, 5, true)[0];
                    }
                    bufferCorrectResult2 = bufferCorrectResult1 * thirdOperand;
                }
                break;

            case "/":
                {
                    // Collects every divisor of the first result from 1 upward; for example, 12
                    // gives 1, 2, 3, 4, 6 and 12. Mathf.Max makes a first result of 0 still list
                    // 1, so the list is never empty.
                    List<int> bufferListOfDividers = new List<int>();

                    for (int i = 1; i <= Mathf.Max(bufferCorrectResult1, 1); i++)
                    {
                        if (bufferCorrectResult1 % i == 0)
                        {
                            bufferListOfDividers.Add(i);
                        }
                    }
                    int[] bufferArrayOfDividers = bufferListOfDividers.ToArray();
                    // One divisor is picked by index, with 0 and the last index passed to the
                    // helper, so the division below has no remainder.
                    thirdOperand = bufferListOfDividers[secondaryFunctions.CreateRandomNumbersRange(1, 0, bufferArrayOfDividers.Length - 1, false)[0]];
                    bufferCorrectResult2 = bufferCorrectResult1 / thirdOperand;
                }
                break;

            default:
                {
                    Debug.LogError("Incorrect first");
                }
                break;
        }

        // The answer is the second step's result; for example, 6 + 2 followed by x 3 gives 24. The
        // first step's value is not kept in a field.
        this.correctResult = bufferCorrectResult2;
    }
}
