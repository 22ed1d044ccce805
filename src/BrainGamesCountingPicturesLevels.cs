/*
 * Supplies settings for a picture-counting game chosen by level number: how many kinds of objects
 * may appear, the most objects on one side, an operator code limit and a stepTimer. The
 * constructor keeps the number and at once runs CreateLevel, whose eight cases line up with
 * totalStagesInGame of 8. Unlike the sibling classes, the int fields here have no explicit
 * initializers. They hold the default 0 until CreateLevel assigns them.
 */
using UnityEngine;

public class BrainGamesCountingPicturesLevels
{
    /// <summary>
    /// Climbs from 1 to 3 over levels 1 to 3, restarts at 1 for level 4 when maxValueObjOnSide
    /// jumps from 8 to 12, then climbs to 5 by level 8.
    /// </summary>
    internal int maxDifferentTypesOnScreen;
    internal int maxValueObjOnSide;
    /// <summary>
    /// Only levels 1 and 2 use 1; every other case, including default, uses 2.
    /// </summary>
    internal int maxOperatorCode;
    internal int totalLevelsInGame;
    internal int totalStagesInGame;
    internal float stepTimer = 0.006f;

    private int levelNumber;

    /////////////////////// К О Н С Т Р У К Т О Р /////////////////////////////
    public BrainGamesCountingPicturesLevels(int levelNumberArgument)
    {
        // Stored before CreateLevel because the switch reads it; otherwise the switch would see 0
        // and take the default branch.
        levelNumber = levelNumberArgument;
        CreateLevel();
    }

    /////////////////////// Н А Ч А Л О     ИГРЫ///////////////////////////////
    private void CreateLevel()
    {
        totalLevelsInGame = 10;
        totalStagesInGame = 8;

        switch (levelNumber)
        {
            case 1:
                maxDifferentTypesOnScreen = 1;
                maxValueObjOnSide = 8;
                maxOperatorCode = 1;
                stepTimer = 0.006f;
                break;

            case 2:
                maxDifferentTypesOnScreen = 2;
                maxValueObjOnSide = 8;
                maxOperatorCode = 1;
                stepTimer = 0.006f;
                break;

            case 3:
                maxDifferentTypesOnScreen = 3;
                maxValueObjOnSide = 8;
                maxOperatorCode = 2;
                stepTimer = 0.006f;
                break;

            case 4:
                maxDifferentTypesOnScreen = 1;
                maxValueObjOnSide = 12;
                maxOperatorCode = 2;
                stepTimer = 0.006f;
                break;

            case 5:
                maxDifferentTypesOnScreen = 2;
                maxValueObjOnSide = 12;
                maxOperatorCode = 2;
                stepTimer = 0.006f;
                break;

            case 6:
                maxDifferentTypesOnScreen = 3;
                maxValueObjOnSide = 12;
                maxOperatorCode = 2;
                stepTimer = 0.006f;
                break;

            case 7:
                maxDifferentTypesOnScreen = 4;
                maxValueObjOnSide = 12;
                maxOperatorCode = 2;
                stepTimer = 0.006f;
                break;

            case 8:
                maxDifferentTypesOnScreen = 5;
                maxValueObjOnSide = 12;
                maxOperatorCode = 2;
                stepTimer = 0.006f;
                break;

            // Unlike most defaults in these tables, this one does not copy level 1. It gives 2
            // types, 12 per side and code 2, the same as level 5.
            default:
                maxDifferentTypesOnScreen = 2;
                maxValueObjOnSide = 12;
                maxOperatorCode = 2;
                stepTimer = 0.006f;
                break;
        }
    }
    //////////////// К О Н Е Ц     И Г Р Ы /////////////////////////////////////
}
