/*
 * Holds per-level settings for a colored-numbers game: an operand ceiling, how many operands and
 * how many distinct colors the level calls for, and a stepTimer. The constructor records the level
 * number, and CreateLevel fills every field from a switch with eight cases. That matches
 * totalStagesInGame of 8, while totalLevelsInGame is set to 10. Callers read the internal fields
 * after construction.
 */
using DG.Tweening;
using UnityEngine;

public class BrainGamesColorfulNumbersLevels
{
    internal int maxValueOperand = 0;
    /// <summary>
    /// Ranges from 4 to 12 across the eight cases, and in this table it is always at least twice
    /// differentColorsOnScreen (for example 8 operands with 4 colors at level 6).
    /// </summary>
    internal int totalOperandsOnScreen = 0;
    internal int differentColorsOnScreen = 0;
    internal int totalLevelsInGame = 0;
    internal int totalStagesInGame = 0;
    internal float stepTimer = 0.006f;

    private int levelNumber;

    /////////////////////// К О Н С Т Р У К Т О Р /////////////////////////////
    public BrainGamesColorfulNumbersLevels (int levelNumberArgument)
    {
        // Stored before CreateLevel because the switch reads it; otherwise the switch would see 0
        // and take the default branch.
        levelNumber = levelNumberArgument;
        CreateLevel ();        
    }

    /////////////////////// Н А Ч А Л О     ИГРЫ///////////////////////////////
    private void CreateLevel()
    {
        totalLevelsInGame = 10;
        totalStagesInGame = 8;

        // Difficulty grows along two axes: level 3 has 8 operands with 2 colors and values up to
        // 10, while level 6 has 8 operands with 4 colors and values up to 20.
        switch (levelNumber)
        {
            case 1:
                maxValueOperand = 10;
                totalOperandsOnScreen = 4;
                differentColorsOnScreen = 2;
                stepTimer = 0.006f;
                break;

            case 2:
                maxValueOperand = 10;
                totalOperandsOnScreen = 6;
                differentColorsOnScreen = 2;
                stepTimer = 0.006f;
                break;

            case 3:
                maxValueOperand = 10;
                totalOperandsOnScreen = 8;
                differentColorsOnScreen = 2;
                stepTimer = 0.006f;
                break;

            case 4:
                maxValueOperand = 20;
                totalOperandsOnScreen = 6;
                differentColorsOnScreen = 3;
                stepTimer = 0.006f;
                break;

            case 5:
                maxValueOperand = 20;
                totalOperandsOnScreen = 8;
                differentColorsOnScreen = 3;
                stepTimer = 0.006f;
                break;

            case 6:
                maxValueOperand = 20;
                totalOperandsOnScreen = 8;
                differentColorsOnScreen = 4;
                stepTimer = 0.006f;
                break;

            case 7:
                maxValueOperand = 20;
                totalOperandsOnScreen = 10;
                differentColorsOnScreen = 4;
                stepTimer = 0.006f;
                break;

            case 8:
                maxValueOperand = 20;
                totalOperandsOnScreen = 12;
                differentColorsOnScreen = 4;
                stepTimer = 0.006f;
                break;

            // Matches level 1 (values up to 10, 4 operands, 2 colors) and catches 0, negatives and
            // every number from 9 up.
            default:
                maxValueOperand = 10;
                totalOperandsOnScreen = 4;
                differentColorsOnScreen = 2;
                stepTimer = 0.006f;
                break;
        }
    }
    //////////////// К О Н Е Ц     И Г Р Ы /////////////////////////////////////
}
