/*
 * Builds a colour-counting task. A budget of on-screen numbers is shared among a random set of the
 * four colours, each colour gets that many random values, and one of the used colours is chosen;
 * its values sum to the correct result. Colours are coded 1 red, 2 yellow, 3 green and 4 blue
 * throughout. The constructor's single call fills the counts, value arrays and selected colour.
 * The budget is split in three passes: one number per listed colour, then random shares of what
 * remains, then one extra share to a listed colour.
 */
using UnityEngine;


public class BrainGamesColorfulNumbersTaskCreator
{
    private BrainGamesColorfulNumbersLevels currentColorfulLevel;
    private BrainGamesSecondaryFunctions secondaryFunctions;

    /// <summary>
    /// Display colours fetched from the helper by name at the start of the build.
    /// </summary>
    internal Color32 redColor;
    internal Color32 yellowColor;
    internal Color32 greenColor;
    internal Color32 blueColor;

    /// <summary>
    /// Left null for a colour that is not in the drawn set, because an array is only made when that
    /// colour's count is above zero.
    /// </summary>
    internal int[] redNumbers;
    internal int[] yellowNumbers;
    internal int[] greenNumbers;
    internal int[] blueNumbers;

    /// <summary>
    /// Number counts per colour. They start at 0 and only grow during the build.
    /// </summary>
    internal int totalRedNumbers = 0;
    internal int totalYellowNumbers = 0;
    internal int totalGreenNumbers = 0;
    internal int totalBlueNumbers = 0;

    /// <summary>
    /// Colour code 1 to 4 of the colour to be summed; its name goes into
    /// selectedColorForCountingName.
    /// </summary>
    internal int selectedColorForCountingIndex;
    internal string selectedColorForCountingName = "";
    internal int correctResult;
    internal int[] incorrectAnswers;

    public BrainGamesColorfulNumbersTaskCreator(BrainGamesColorfulNumbersLevels currentColorfulLevelArgument)
    {
        this.currentColorfulLevel = currentColorfulLevelArgument;
        secondaryFunctions = new BrainGamesSecondaryFunctions();
        CreateTaskData();
    }

    private void CreateTaskData()
    {
        redColor = secondaryFunctions.GetColorForGame("red");
        yellowColor = secondaryFunctions.GetColorForGame("yellow");
        greenColor = secondaryFunctions.GetColorForGame("green");
        blueColor = secondaryFunctions.GetColorForGame("blue");

        int totalNumbersOnScreen = this.currentColorfulLevel.totalOperandsOnScreen;

        // A level value of zero or below is logged and replaced with 20, so the budget starts
        // positive.
        if (totalNumbersOnScreen <= 0)
        {
            Debug.LogError("Warning! Unacceptable value totalNumbersOnScreen in ColorfulNumbersTaskCreator");
            totalNumbersOnScreen = 20;
        }

        // Draws differentColorsOnScreen colour codes, which the switches below read as 1 to 4.
        int[] coloursForGame = secondaryFunctions.CreateRandomNumbers(this.currentColorfulLevel.differentColorsOnScreen, 4, true);

        // First pass: each listed colour takes one number from the budget, so every listed colour
        // has a count of at least one.
        for (int i = 0; i < coloursForGame.Length; i++)
        {
            int bufferColorCode = coloursForGame[i];

            switch (bufferColorCode)
            {
                case 1:
                    this.totalRedNumbers++;
                    totalNumbersOnScreen--;
                    break;
                case 2:
                    totalYellowNumbers++;
                    totalNumbersOnScreen--;
                    break;
                case 3:
                    totalGreenNumbers++;
                    totalNumbersOnScreen--;
                    break;
                case 4:
                    totalBlueNumbers = 1;
                    totalNumbersOnScreen--;
                    break;

                default:
                    {
                        totalRedNumbers++;
                        totalNumbersOnScreen--;
                        Debug.LogError("Warning! Unacceptable index in ColorfulNumbersTaskCreator");
                    }
                    break;
            }
        }

        // Holds the size of the latest share. The extra-share step after the next loop reuses it.
        int colorForAdditionNumber = 0;

        // Second pass: walks the colours in list order and gives each a share drawn with the
        // remaining budget as the helper's upper argument, stopping as soon as the budget reaches
        // 0. For example, a budget of 10 with red and blue leaves 8 after the first pass; shares
        // of 5 and 2 then make red 6, blue 3 and the budget 1.
        for (int i = 0; i < coloursForGame.Length; i++)
        {
            if (totalNumbersOnScreen <= 0) break;
            int bufferColorCode = coloursForGame[i];

            switch (bufferColorCode)
            {
                case 1:
                    {
                        colorForAdditionNumber = secondaryFunctions.CreateRandomNumbers(1, totalNumbersOnScreen, true)[0];
                        totalRedNumbers += colorForAdditionNumber;
                        totalNumbersOnScreen -= colorForAdditionNumber;
                    }
                    break;
                case 2:
                    {
                        colorForAdditionNumber = secondaryFunctions.CreateRandomNumbers(1, totalNumbersOnScreen, true)[0];
                        totalYellowNumbers += colorForAdditionNumber;
                        totalNumbersOnScreen -= colorForAdditionNumber;
                    }
                    break;
                case 3:
                    {
                        colorForAdditionNumber = secondaryFunctions.CreateRandomNumbers(1, totalNumbersOnScreen, true)[0];
                        totalGreenNumbers += colorForAdditionNumber;
                        totalNumbersOnScreen -= colorForAdditionNumber;
                    }
                    break;
                case 4:
                    {
                        colorForAdditionNumber = secondaryFunctions.CreateRandomNumbers(1, totalNumbersOnScreen, true)[0];
                        totalBlueNumbers += colorForAdditionNumber;
                        totalNumbersOnScreen -= colorForAdditionNumber;
                    }
                    break;

                default:
                    {
                        totalRedNumbers += colorForAdditionNumber;
                        totalNumbersOnScreen -= colorForAdditionNumber;
                        Debug.LogError("Warning! Unacceptable index in ColorfulNumbersTaskCreator");
                    }
                    break;
            }
        }

        // Third pass: if a share was drawn, the same amount is added once more to a colour taken
        // from the list at an index the helper draws. In the example above, a further 2 goes to
        // red or blue.
        if (colorForAdditionNumber > 0)
        {
            int colorForAddition = coloursForGame[secondaryFunctions.CreateRandomNumbers(1, (coloursForGame.Length - 1), true)[0]];

            switch (colorForAddition)
            {
                case 1:
                    {
                        totalRedNumbers += colorForAdditionNumber;
                    }
                    break;

                case 2:
                    {
                        totalYellowNumbers += colorForAdditionNumber;
                    }
                    break;

                case 3:
                    {
                        totalGreenNumbers += colorForAdditionNumber;
                    }
                    break;

                case 4:
                    {
                        totalBlueNumbers += colorForAdditionNumber;
                    }
                    break;

                default:
                    {
                        Debug.LogError("Warning! Incorrect colorForAdditionCode value");
                    }
                    break;
            }

            // Reset once the extra share is handed out.
            colorForAdditionNumber = 0;
        }

        // Each colour's values are drawn one at a time, with maxValueOperand as the helper's upper
        // argument.
        if (totalRedNumbers > 0)
        {
            redNumbers = new int[totalRedNumbers];

            for (int i = 0; i < redNumbers.Length; i++)
            {
                redNumbers[i] = secondaryFunctions.CreateRandomNumbers(1, currentColorfulLevel.maxValueOperand, true)[0];
            }
        }

        if (totalYellowNumbers > 0)
        {
            yellowNumbers = new int[totalYellowNumbers];

            for (int i = 0; i < yellowNumbers.Length; i++)
            {
                yellowNumbers[i] = secondaryFunctions.CreateRandomNumbers(1, currentColorfulLevel.maxValueOperand, true)[0];
            }
        }

        if (totalGreenNumbers > 0)
        {
            greenNumbers = new int[totalGreenNumbers];

            for (int i = 0; i < greenNumbers.Length; i++)
            {
                greenNumbers[i] = secondaryFunctions.CreateRandomNumbers(1, currentColorfulLevel.maxValueOperand, true)[0];
            }
        }

        if (totalBlueNumbers > 0)
        {
            blueNumbers = new int[totalBlueNumbers];

            for (int i = 0; i < blueNumbers.Length; i++)
            {
                blueNumbers[i] = secondaryFunctions.CreateRandomNumbers(1, currentColorfulLevel.maxValueOperand, true)[0];
            }
        }

        // The counted colour comes from the drawn list, so its array exists: every listed colour
        // got at least one number in the first pass.
        selectedColorForCountingIndex = coloursForGame[secondaryFunctions.CreateRandomNumbers(1, (coloursForGame.Length - 1), true)[0]];

        switch (selectedColorForCountingIndex)
        {
            // Sums the chosen colour's values; for example, red values 4, 7 and 2 give a correct
            // result of 13.
            case 1:
                {
                    selectedColorForCountingName = "red";
                    correctResult = 0;

                    for (int i = 0; i < redNumbers.Length; i++)
                    {
                        correctResult += redNumbers[i];
                    }
                }
                break;
            case 2:
                {
                    selectedColorForCountingName = "yellow";
                    correctResult = 0;

                    for (int i = 0; i < yellowNumbers.Length; i++)
                    {
                        correctResult += yellowNumbers[i];
                    }
                }
                break;
            case 3:
                {
                    selectedColorForCountingName = "green";
                    correctResult = 0;

                    for (int i = 0; i < greenNumbers.Length; i++)
                    {
                        correctResult += greenNumbers[i];
                    }
                }
                break;
            case 4:
                {
                    selectedColorForCountingName = "blue";
                    correctResult = 0;

                    for (int i = 0; i < blueNumbers.Length; i++)
                    {
                        correctResult += blueNumbers[i];
                    }
                }
                break;

            // An unexpected code only logs, leaving correctResult at its default 0 and the name
            // empty.
            default:
                {
                    Debug.LogError("Warning! Incorrect index selectedColorForCountingIndex");
                }
                break;
        }

        // Wrong answers are made with the same maxValueOperand used for single values, together
        // with the correct sum.
        incorrectAnswers = secondaryFunctions.CreateRandomNumbersForWrongAnswer(3, currentColorfulLevel.maxValueOperand, correctResult);
    }
}
