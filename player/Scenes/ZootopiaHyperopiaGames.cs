using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
    /// <summary>
    /// Zootopia (drag a piece onto its match) and QuantitativeHyperopia (the
    /// optotype drill with its settings screen). Neither uses the kit.
    /// </summary>
    public static partial class Scenes
    {
        static partial void RegisterZootopiaHyperopiaGames()
        {
            EngineHost.RegisterScene("Zootopia", Zootopia);
            EngineHost.RegisterScene("QuantitativeHyperopia", QuantitativeHyperopia);
        }

        /// <summary>
        /// Zootopia: the manager with the background, the player piece (a 3-D trigger box, its animator
        /// off until stage 2), the draggable piece (its own box collider, which the manager replaces),
        /// the level label, the success picture (scale 0 until shown), 10 pictures and 3 sounds.
        /// </summary>
        private static void Zootopia()
        {
            Common();
            Lesson();
            GameObject root = new GameObject("ZootopiaGameManager");
            ZootopiaGameManager manager = root.AddComponent<ZootopiaGameManager>();

            GameObject player = root.transform.Find("Player").gameObject;
            ZootopiaPlayer piece = player.AddComponent<ZootopiaPlayer>();
            piece.Instance = manager;
            piece.sprite = player.AddComponent<SpriteRenderer>();
            piece.sprite.sprite = Blank<Sprite>("animal");
            player.AddComponent<BoxCollider>().isTrigger = true;
            piece.animator = player.AddComponent<Animator>();
            piece.animator.enabled = false;

            GameObject move = root.transform.Find("Move").gameObject;
            ZootopiaMove drag = move.AddComponent<ZootopiaMove>();
            drag.Instance = manager;
            drag.sprite = move.AddComponent<SpriteRenderer>();
            drag.sprite.sprite = Blank<Sprite>("animal_shadow");
            drag.BoxCollider = move.AddComponent<BoxCollider>();

            manager.zootopiaPlayer = piece;
            manager.zootopiaMove = drag;
            manager.BoxCollider = drag.BoxCollider;
            manager.sprites = new List<Sprite>(Blanks<Sprite>("animal_", 10));
            manager.audioClips = new List<AudioClip>(Blanks<AudioClip>("animal_sound_", 3));
            GameObject canvas = new GameObject("ZootopiaCanvas", typeof(Canvas));
            manager.CurrentlevelText = canvas.transform.Find("CurrentlevelText").GetComponent<Text>();
            manager.CurrentlevelText.text = "第1关";
            manager.SuccessSprite = canvas.transform.Find("SuccessSprite");
            manager.SuccessSprite.localScale = Vector3.zero;
        }

        /// <summary>
        /// QuantitativeHyperopia: the manager with its settings panel (the chart, distance, start and
        /// end acuity dropdowns, the last three with the options the editor gave them, in the tool's
        /// order) and the drill panel (title, tip, the optotype, back, auto/manual, up and down).
        /// </summary>
        private static void QuantitativeHyperopia()
        {
            Common();
            Lesson();
            GameObject root = new GameObject("QuantitativeHyperopia", typeof(Canvas));
            GameObject config = root.transform.Find("ConfigPanel").gameObject;
            const string dropdowns = "BG/Dropdowns/";
            Options(config.transform.Find(dropdowns + "DistanceDropdown/Dropdown"), "一米", "二米", "三米");
            string[] acuity = { "0.1", "0.12", "0.15", "0.2", "0.25", "0.3", "0.4", "0.5", "0.6", "0.8", "1.0", "1.2", "1.5" };
            Options(config.transform.Find(dropdowns + "StartPlanDropdown/Dropdown"), acuity);
            Options(config.transform.Find(dropdowns + "EndPlanDropdown/Dropdown"), acuity);
            config.transform.Find("BG/Text_Tip").GetComponent<Text>().text = "开始视力不能高于结束视力";
            config.AddComponent<QuantitativeHyperopia_ConfigPanel>();

            root.transform.Find("DrillPanel").gameObject.AddComponent<QuantitativeHyperopia_DrillPanel>();

            root.AddComponent<QuantitativeHyperopia_GameManager>();
        }
    }
}
