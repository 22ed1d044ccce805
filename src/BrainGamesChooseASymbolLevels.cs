/*
 * Turns a level number into the settings of a symbol-choosing game: an operand ceiling, an integer
 * operator code limit and a stepTimer, plus fixed counts of 10 levels and 10 stages. The
 * constructor saves the number and fills the fields at once through CreateLevel. Callers then read
 * the internal fields directly.
 */
using DG.Tweening;
using UnityEngine;

public class BrainGamesChooseASymbolLevels
{
    internal int maxValueOperand = 0;
    /// <summary>
    /// Takes only the values 2 and 4 in this table: levels 3, 5, 8, 9 and 10 use 4, and the rest
    /// use 2.
    /// </summary>
    internal int maxOperatorCode = 0;
    internal int totalLevelsInGame = 0;
    internal int totalStagesInGame = 0;
    internal float stepTimer = 0.006f;

    private int levelNumber;

    /////////////////////// К О Н С Т Р У К Т О Р /////////////////////////////
    public BrainGamesChooseASymbolLevels (int levelNumberArgument)
    {
        // Assigned before CreateLevel because the switch reads it; with the order reversed, the
        // switch would see 0 and take the default branch.
        levelNumber = levelNumberArgument;
        CreateLevel ();        
    }

    /////////////////////// Н А Ч А Л О     ИГРЫ///////////////////////////////
    private void CreateLevel()
    {
        totalLevelsInGame = 10;
        totalStagesInGame = 10;

        // Operand ceilings do not rise steadily with the level: level 4 gives 100 with code 2,
        // while level 5 drops to 20 with code 4.
        switch (levelNumber)
        {
            case 1:
                maxValueOperand = 10;
                maxOperatorCode = 2;
                stepTimer = 0.006f;
                break;

            case 2:
                maxValueOperand = 20;
                maxOperatorCode = 2;
                stepTimer = 0.006f;
                break;

            case 3:
                maxValueOperand = 50;
                maxOperatorCode = 4;
                stepTimer = 0.006f;
                break;

            case 4:
                maxValueOperand = 100;
                maxOperatorCode = 2;
                stepTimer = 0.006f;
                break;

            case 5:
                maxValueOperand = 20;
                maxOperatorCode = 4;
                stepTimer = 0.006f;
                break;

            case 6:
                maxValueOperand = 500;
                maxOperatorCode = 2;
                stepTimer = 0.006f;
                break;

            case 7:
                maxValueOperand = 1000;
                maxOperatorCode = 2;
                stepTimer = 0.006f;
                break;

            case 8:
                maxValueOperand = 30;
                maxOperatorCode = 4;
                stepTimer = 0.006f;
                break;

            case 9:
                maxValueOperand = 40;
                maxOperatorCode = 4;
                stepTimer = 0.006f;
                break;

            case 10:
                maxValueOperand = 50;
                maxOperatorCode = 4;
                stepTimer = 0.006f;
                break;

            // Used for 0, negatives and numbers above 10; gives the same values as level 1.
            default:
                maxValueOperand = 10;
                maxOperatorCode = 2;
                stepTimer = 0.006f;
                break;
        }
    }
    //////////////// К О Н Е Ц     И Г Р Ы /////////////////////////////////////
}
