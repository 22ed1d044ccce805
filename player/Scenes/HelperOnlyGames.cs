using TeldaVel.DrawingAndColoring.Logic;
using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
    /// <summary>
    /// The course-list scenes whose only code in the first commit is helpers. Each opens as a
    /// lesson and holds its helpers; the games themselves (painting, the one-line puzzle, the bl_ planet
    /// game, the race, the basketball game) are not in the first commit.
    /// </summary>
    public static partial class Scenes
    {
        static partial void RegisterHelperOnlyGames()
        {
            EngineHost.RegisterScene("DrawingAndColoring", DrawingAndColoring);
            EngineHost.RegisterScene("OneLineSelection", HelpersOnly);
            EngineHost.RegisterScene("bl_Menu", HelpersOnly);
            EngineHost.RegisterScene("NeonDrift", NeonDrift);
            EngineHost.RegisterScene("BKBGame", BKBGame);
        }

        /// <summary>
        /// OneLineSelection and bl_Menu: their code (OneLine_GridManager, bl_Singleton, the bl_ data and
        /// keys) is no component a scene could hold, so the lesson is all there is.
        /// </summary>
        private static void HelpersOnly()
        {
            Common();
            Lesson();
        }

        /// <summary>
        /// DrawingAndColoring: the shapes manager, and a world-space canvas holding a table shape (its
        /// ID in its name), a brush thickness, a tool and the white area.
        /// </summary>
        private static void DrawingAndColoring()
        {
            Common();
            Lesson();
            Add<DrawingAndColoring_ShapesManager>(null, "ShapesManager");
            GameObject canvas = new GameObject("DrawingCanvas", typeof(Canvas));
            Add<DrawingAndColoring_TableShape>(canvas, "Shapes/Shape-3");
            Add<DrawingAndColoring_ThicknessSize>(canvas, "Thickness/Thickness-0").value = 0.5f;
            Add<DrawingAndColoring_ToolContent>(canvas, "Tools/Pencil");
            Add<DrawingAndColoring_WhiteArea>(canvas, "WhiteArea");
            canvas.AddComponent<DrawingAndColoring_WorldSpaceRender>();
        }

        /// <summary>
        /// NeonDrift: the curved-world controller (Inspector values within its ranges, updating on) and
        /// the racing helpers' screenshot sharer (RAC_), which listens for the absent player's death.
        /// </summary>
        private static void NeonDrift()
        {
            Common();
            Lesson();
            CurveController curve = Add<CurveController>(null, "CurveController");
            curve.startX = 0.002f;
            curve.startY = -0.001f;
            curve.EndX = 0.004f;
            curve.EndY = 0.003f;
            curve.SpeedToChange = 0.5f;
            curve.TimeToChange = 10f;
            curve.Distance = 5f;
            curve.canUpdate = true;
            Add<WellaZo.RAC_ScreenshotSharer>(null, "ScreenshotSharer");
        }

        /// <summary>BKBGame: the game and basket managers (standard mode) and the UI with its star and mode texts.</summary>
        private static void BKBGame()
        {
            Common();
            Lesson();
            Add<BKBGameManager>(null, "GameManager");
            Add<BKBBasketManager>(null, "BasketManager");
            new GameObject("BKBCanvas", typeof(Canvas)).AddComponent<BKBUI>();
        }
    }
}
