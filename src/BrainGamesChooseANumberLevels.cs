/*
 * Maps a level number to the settings for one number-choosing game: an operand ceiling, four flags
 * that switch arithmetic operators on or off, and a float stepTimer. The constructor stores the
 * number and fills every field through CreateLevel right away. A caller only constructs the object
 * and then reads the internal fields; nothing recomputes them later. levelNumber is private and
 * only the constructor writes it, so an object's settings stay tied to the level it was built for.
 */
using DG.Tweening;
using UnityEngine;

public class BrainGamesChooseANumberLevels
{
    /// <summary>
    /// Upper limit on operand values for the chosen level: 10, 20, 100, 500 or 1000 in this table.
    /// It is 0 only until CreateLevel runs, and the constructor always runs it.
    /// </summary>
    internal int maxValueOperand = 0;
    /// <summary>
    /// Every branch reassigns all four operator flags, so no flag keeps its initializer value.
    /// Levels 3, 5 and 8 enable only multiplication and division, and levels 9 and 10 enable all
    /// four.
    /// </summary>
    internal bool usePlusOperator = false;
    internal bool useMinusOperator = false;
    internal bool useMultiplyOperator = false;
    internal bool useDivideOperator = false;
    /// <summary>
    /// Set to 10 for every level number, whatever the switch picks.
    /// </summary>
    internal int totalLevelsInGame = 0;
    internal int totalStagesInGame = 0;
    /// <summary>
    /// Every branch assigns 0.006f, the same as this initializer, so the level number never changes
    /// this value.
    /// </summary>
    internal float stepTimer = 0.006f;

    private int levelNumber;

    /////////////////////// К О Н С Т Р У К Т О Р /////////////////////////////
    public BrainGamesChooseANumberLevels (int levelNumberArgument)
    {
        // Must be stored before CreateLevel runs, because the switch reads this field. With the
        // two lines swapped, the switch would see the default 0 and every level would take the
        // default branch.
        levelNumber = levelNumberArgument;
        CreateLevel ();        
    }

    /////////////////////// Н А Ч А Л О     ИГРЫ///////////////////////////////
    private void CreateLevel()
    {
        totalLevelsInGame = 10;
        totalStagesInGame = 10;

        // Example: levelNumber 6 gives operands up to 500 with plus and minus only. 0, negative
        // numbers and anything above 10 go to the default branch.
        switch (levelNumber)
        {
            case 1:
                maxValueOperand = 10;
                usePlusOperator = true;
                useMinusOperator = true;
                useMultiplyOperator = false;
                useDivideOperator = false;
                stepTimer = 0.006f;
                break;

            case 2:
                maxValueOperand = 20;
                usePlusOperator = true;
                useMinusOperator = true;
                useMultiplyOperator = false;
                useDivideOperator = false;
                stepTimer = 0.006f;
                break;

            case 3:
                maxValueOperand = 10;
                usePlusOperator = false;
                useMinusOperator = false;
                useMultiplyOperator = true;
                useDivideOperator = true;
                stepTimer = 0.006f;
                break;

            case 4:
                maxValueOperand = 100;
                usePlusOperator = true;
                useMinusOperator = true;
                useMultiplyOperator = false;
                useDivideOperator = false;
                stepTimer = 0.006f;
                break;

            case 5:
                maxValueOperand = 10;
                usePlusOperator = false;
                useMinusOperator = false;
                useMultiplyOperator = true;
                useDivideOperator = true;
                stepTimer = 0.006f;
                break;

            case 6:
                maxValueOperand = 500;
                usePlusOperator = true;
                useMinusOperator = true;
                useMultiplyOperator = false;
                useDivideOperator = false;
                stepTimer = 0.006f;
                break;

            case 7:
                maxValueOperand = 1000;
                usePlusOperator = true;
                useMinusOperator = true;
                useMultiplyOperator = false;
                useDivideOperator = false;
                stepTimer = 0.006f;
                break;

            case 8:
                maxValueOperand = 500;
                usePlusOperator = false;
                useMinusOperator = false;
                useMultiplyOperator = true;
                useDivideOperator = true;
                stepTimer = 0.006f;
                break;

            case 9:
                maxValueOperand = 500;
                usePlusOperator = true;
                useMinusOperator = true;
                useMultiplyOperator = true;
                useDivideOperator = true;
                stepTimer = 0.006f;
                break;

            case 10:
                maxValueOperand = 1000;
                usePlusOperator = true;
                useMinusOperator = true;
                useMultiplyOperator = true;
                useDivideOperator = true;
                stepTimer = 0.006f;
                break;

            // Fallback: operands up to 10, with addition as the only enabled operator.
            default:
                maxValueOperand = 10;
                usePlusOperator = true;
                useMinusOperator = false;
                useMultiplyOperator = false;
                useDivideOperator = false;
                stepTimer = 0.006f;
                break;
        }
    }
    //////////////// К О Н Е Ц     И Г Р Ы /////////////////////////////////////
}
