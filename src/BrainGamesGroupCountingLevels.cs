/*
 * Maps a level number to settings for a group-counting game: a value ceiling, a minimum and
 * maximum number of operands on screen, how many different operands appear, and a stepTimer. The
 * constructor saves the number, and CreateLevel fills each field from a switch over levels 1 to
 * 10, with 10 levels and 10 stages. Callers read the internal fields directly after construction.
 * Every case keeps minOperandsOnScreen below maxOperandsOnScreen, so an edit to the table has to
 * keep that order by hand.
 */
using DG.Tweening;
using UnityEngine;

public class BrainGamesGroupCountingLevels {

    internal int maxValueOperand = 0;
    /// <summary>
    /// The min/max pair grows from 3 and 5 at level 1 to 11 and 20 at level 10, but not steadily:
    /// level 4 drops to 4 and 8 after 5 and 10 at level 3.
    /// </summary>
    internal int minOperandsOnScreen = 0;
    internal int maxOperandsOnScreen = 0;
    /// <summary>
    /// 0 for levels 1 to 3 and the default, then between 1 and 5. Level 6 drops back to 1 after 2
    /// at level 5.
    /// </summary>
    internal int numberDifferentOperandsOnScreen = 0;
    internal int totalLevelsInGame = 0;
    internal int totalStagesInGame = 0;
    internal float stepTimer = 0.006f;

    private int levelNumber;

    /////////////////////// К О Н С Т Р У К Т О Р /////////////////////////////
    public BrainGamesGroupCountingLevels (int levelNumberArgument)
    {
        // Stored before CreateLevel because the switch reads it; with the lines swapped, every
        // level would resolve as 0 and use the default values.
        levelNumber = levelNumberArgument;
        CreateLevel ();        
    }

    /////////////////////// Н А Ч А Л О     ИГРЫ///////////////////////////////
    private void CreateLevel()
    {
        totalLevelsInGame = 10;
        totalStagesInGame = 10;

        // maxValueOperand is 9 in every case, so difficulty comes only from the operand counts and
        // the different-operand count. Example: level 9 gives 8 to 15 operands with 4 different
        // ones.
        switch (levelNumber)
        {
            case 1: // несложно
                maxValueOperand = 9;
                minOperandsOnScreen = 3;
                maxOperandsOnScreen = 5;
                numberDifferentOperandsOnScreen = 0;
                stepTimer = 0.006f;
                break;

            case 2: // несложно
                maxValueOperand = 9;
                minOperandsOnScreen = 4;
                maxOperandsOnScreen = 7;
                numberDifferentOperandsOnScreen = 0;
                stepTimer = 0.006f;
                break;

            case 3: // несложно
                maxValueOperand = 9;
                minOperandsOnScreen = 5;
                maxOperandsOnScreen = 10;
                numberDifferentOperandsOnScreen = 0;
                stepTimer = 0.006f;
                break;

                case 4: // несложно
                maxValueOperand = 9;
                minOperandsOnScreen = 4;
                maxOperandsOnScreen = 8;
                numberDifferentOperandsOnScreen = 1;
                stepTimer = 0.006f;
                break;

            case 5: // несложно
                maxValueOperand = 9;
                minOperandsOnScreen = 5;
                maxOperandsOnScreen = 8;
                numberDifferentOperandsOnScreen = 2;
                stepTimer = 0.006f;
                break;

            case 6: // несложно
                maxValueOperand = 9;
                minOperandsOnScreen = 4;
                maxOperandsOnScreen = 7;
                numberDifferentOperandsOnScreen = 1;
                stepTimer = 0.006f;
                break;

            case 7: // несложно
                maxValueOperand = 9;
                minOperandsOnScreen = 6;
                maxOperandsOnScreen = 10;
                numberDifferentOperandsOnScreen = 2;
                stepTimer = 0.006f;
                break;

            case 8: // несложно
                maxValueOperand = 9;
                minOperandsOnScreen = 8;
                maxOperandsOnScreen = 12;
                numberDifferentOperandsOnScreen = 3;
                stepTimer = 0.006f;
                break;

            case 9: // несложно
                maxValueOperand = 9;
                minOperandsOnScreen = 8;
                maxOperandsOnScreen = 15;
                numberDifferentOperandsOnScreen = 4;
                stepTimer = 0.006f;
                break;

            case 10: // несложно
                maxValueOperand = 9;
                minOperandsOnScreen = 11;
                maxOperandsOnScreen = 20;
                numberDifferentOperandsOnScreen = 5;
                stepTimer = 0.006f;
                break;

            // Used for 0, negatives and every number from 11 up; matches level 1.
            default: // несложно
                maxValueOperand = 9;
                minOperandsOnScreen = 3;
                maxOperandsOnScreen = 5;
                numberDifferentOperandsOnScreen = 0;
                stepTimer = 0.006f;
                break;
        }
    }
    //////////////// К О Н Е Ц     И Г Р Ы /////////////////////////////////////
}
