/*
 * Registers the Curriculum and VideoPlay scene builders with EngineHost and builds the lesson
 * frame that VideoPlay and the game scenes add after Common(). Both scene builders create their
 * panels and child components first and add the scene's manager last. Lesson attaches its dialog
 * handlers through Wire, which finds a Button at a path under its owner.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
    /// <summary>Builders for the course: the Curriculum scene, the VideoPlay lesson and the lesson control bar of every lesson scene.</summary>
    public static partial class Scenes
    {
        private static void RegisterLessons()
        {
            EngineHost.RegisterScene("Curriculum", Curriculum);
            EngineHost.RegisterScene("VideoPlay", VideoPlay);
        }

        /// <summary>
        /// Curriculum calls Common() but not Lesson(), so it gets no control bar or tip dialogs,
        /// unlike VideoPlay and the game scenes.
        /// </summary>
        private static void Curriculum()
        {
            Common();
            GameObject root = new GameObject("CurriculumManager");
            CurriculumPanel panel = Add<CurriculumPanel>(root, "CurriculumPanel");
            Hidden(panel.gameObject, "TipError");
            GameObject cell = EngineHost.NewPrefab("DemoCell");
            cell.AddComponent<DemoCell>();
            // Looks up Rounds/0 through Rounds/59 under the cell prefab, one per index, and
            // discards each result.
            for (int i = 0; i < 60; i++) cell.transform.Find("Rounds/" + i);
            // The scroll view is given the DemoCell prefab as its cellPrefab before
            // CurriculumManager is added below.
            Add<ScrollLoopController>(panel.gameObject, "ScrollView").cellPrefab = cell;
            root.AddComponent<CurriculumManager>();
        }

        private static void VideoPlay()
        {
            Common();
            Lesson();
            GameObject root = new GameObject("VideoPlayManager");
            GameObject panel = Add<VideoPlayPanel>(root, "VideoPlayPanel").gameObject;
            // The AVPro display component goes on the AVProVideo child of Panel/Video, the same
            // parent under which the playback control is added next.
            panel.transform.Find("Panel/Video/AVProVideo").gameObject.AddComponent<RenderHeads.Media.AVProVideo.DisplayUGUI>();
            Add<VideoPlaybackControl>(panel, "Panel/Video/VideoContro");
            root.AddComponent<VideoPlayManager>();
        }

        /// <summary>
        /// What every lesson scene holds: the moving background, the control bar and its dialogs,
        /// with the dialog buttons wired as in the editor.
        /// </summary>
        internal static void Lesson()
        {
            GameObject bgCanvas = new GameObject("BGCanvas", typeof(Canvas), typeof(CanvasScaler));
            Add<BackgroundRunning>(bgCanvas, "BackgroundRunning").transform.Find("Spiral").GetComponent<Image>();
            GameObject canvas = new GameObject("LessonCanvas", typeof(Canvas));

            GameControlPanel bar = Add<GameControlPanel>(canvas, "GameControlPanel");
            bar.transform.Find("Dropdown/Label").GetComponent<Text>();
            GameObject item = bar.transform.Find("Dropdown/ScrollView/Viewport/Item").gameObject;
            item.AddComponent<Toggle>();
            foreach (string part in new[] { "Background", "Checkmark", "Label" }) item.transform.Find(part);
            // The dropdown's template item is left inactive once its Toggle and its Background,
            // Checkmark and Label children are in place.
            item.SetActive(false);
            Hidden(bar.gameObject, "Button_ParentsControl/ParentsControlManager");
            // Two blank sprites with the playPause_ prefix fill the play/pause pair.
            bar.PlayOrPauesSprite = Blanks<Sprite>("playPause_", 2);

            TipFramePanel tips = Add<TipFramePanel>(canvas, "TipFramePanel");
            Hidden(tips.gameObject, "bg", "ParentalControl", "GameControl", "QuitTrian", "PREV", "SuspensionTrainingToday", "NextPREV");
            // Six slots, 0 to 5, are looked up under the text of each of the two input-field
            // dialogs, PREV and SuspensionTrainingToday.
            for (int i = 0; i < 6; i++)
            {
                tips.transform.Find("PREV/InputField_PREV/Text_PREV/" + i);
                tips.transform.Find("SuspensionTrainingToday/InputField_SuspensionTrainingToday/Text_SuspensionTrainingToday/" + i);
            }
            // Yes buttons go to ReturnQuitTrian or a Verify method; the other buttons go to a
            // Close method of the same TipFramePanel.
            Wire(tips, "ParentalControl/Button_Close", tips.CloseParentalControl);
            Wire(tips, "GameControl/Button_Close", tips.CloseGameControl);
            Wire(tips, "NextPREV/Button_NextPREV", tips.CloseNextPREV);
            Wire(tips, "QuitTrian/Button_Yes", tips.ReturnQuitTrian);
            Wire(tips, "QuitTrian/Button_No", tips.CloseQuitTrian);
            Wire(tips, "PREV/Button_Yes", tips.VerifyPREV);
            Wire(tips, "PREV/Button_Close", tips.ClosePREV);
            Wire(tips, "SuspensionTrainingToday/Button_Yes", tips.VerifySuspensionTrainingToday);
            Wire(tips, "SuspensionTrainingToday/Button_Close", tips.CloseSuspensionTrainingToday);
        }

        /// <summary>A button's onClick handler as the editor wires it.</summary>
        private static void Wire(Component owner, string path, UnityEngine.Events.UnityAction handler)
        {
            // The path is relative to the owner's transform, and AddListener adds to the onClick
            // list rather than replacing it, so wiring the same path twice would run both
            // handlers.
            owner.transform.Find(path).GetComponent<Button>().onClick.AddListener(handler);
        }
    }
}
