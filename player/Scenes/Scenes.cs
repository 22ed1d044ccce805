using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZenFulcrum.EmbeddedBrowser;

namespace UnityPlayer
{
    /// <summary>
    /// The scene builders that stand in for the Unity scenes (not in the first commit): each makes
    /// the objects the scripts look up, adds the scripts, sets the Inspector values and builds the
    /// prefabs the code instantiates. No logic of the app lives here.
    /// </summary>
    public static partial class Scenes
    {
        public static void RegisterAll()
        {
            EngineHost.RegisterScene("MainScene", MainScene);
            EngineHost.RegisterScene("LoginRegister", LoginRegister);
            EngineHost.RegisterScene("HomePage", HomePage);
            EngineHost.RegisterScene("PetParadise", PetParadise);
            RegisterArchives();
            RegisterLessons();
            RegisterKitGames();
            RegisterLainLianKanPopGames();
            RegisterFlyingBirdHelicopterGames();
            RegisterPathGodMysteryCircleGames();
            RegisterBrainGames();
            RegisterCardClickHappyWhackMoleGames();
            RegisterColorChoiceMerrypuzzleAlphabetGames();
            RegisterPlaneGames();
            RegisterZootopiaHyperopiaGames();
            RegisterSuperiorTrialGames();
            RegisterColorSwitchPopTheBubbleFindHoleGames();
            RegisterHelperOnlyGames();
        }

        // The game scenes' builders, one file per group of games.
        static partial void RegisterKitGames();
        static partial void RegisterLainLianKanPopGames();
        static partial void RegisterFlyingBirdHelicopterGames();
        static partial void RegisterPathGodMysteryCircleGames();
        static partial void RegisterBrainGames();
        static partial void RegisterCardClickHappyWhackMoleGames();
        static partial void RegisterColorChoiceMerrypuzzleAlphabetGames();
        static partial void RegisterPlaneGames();
        static partial void RegisterZootopiaHyperopiaGames();
        static partial void RegisterSuperiorTrialGames();
        static partial void RegisterColorSwitchPopTheBubbleFindHoleGames();
        static partial void RegisterHelperOnlyGames();

        #region helpers
        /// <summary>The objects every scene has: camera, event system, the tip manager with its prefab, the clean-up object.</summary>
        private static void Common()
        {
            GameObject camera = new GameObject("Main Camera", typeof(Camera));
            camera.tag = "MainCamera";
            camera.transform.position = new Vector3(0, 0, -10);
            new GameObject("EventSystem", typeof(EventSystem));
            GameObject tipPrefab = EngineHost.NewPrefab("TipPerfab");
            tipPrefab.transform.Find("Text").GetComponent<UnityEngine.UI.Text>();
            Add<TipPerfabManager>(null, "TipPerfabManager").TipPerfab = tipPrefab;
            Add<OtherDontGameObject>(null, "OtherDontGameObject");
            WindowManager window = Add<WindowManager>(new GameObject("Canvas", typeof(Canvas)), "WindowManager");
            Hidden(window.gameObject, "Text_NowVersions");
            GameObject about = EngineHost.NewPrefab("PCEquipmentOrVersion");
            PCConfigManager config = about.AddComponent<PCConfigManager>();
            Wire(config, "Button_Equipment", config.Button_Equipment);
            Wire(config, "Button_Version", config.Button_Version);
            Wire(config, "Button_Close", () => config.gameObject.SetActive(false));
            window.PCEquipmentOrVersion = about;
        }

        /// <summary>A script on the object at path under parent (a new root when parent is null).</summary>
        private static T Add<T>(GameObject parent, string path, bool active = true) where T : Component
        {
            GameObject go = parent == null ? new GameObject(path) : parent.transform.Find(path).gameObject;
            go.SetActive(active);
            return go.AddComponent<T>();
        }

        /// <summary>An object under parent that the scene holds inactive until the code shows it.</summary>
        private static void Hidden(GameObject parent, params string[] paths)
        {
            foreach (string path in paths) parent.transform.Find(path).gameObject.SetActive(false);
        }

        private static T Blank<T>(string name) where T : UnityEngine.Object
        {
            T asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = name;
            return asset;
        }

        private static T[] Blanks<T>(string name, int count) where T : UnityEngine.Object
        {
            T[] assets = new T[count];
            for (int i = 0; i < count; i++) assets[i] = Blank<T>(name + i);
            return assets;
        }

        /// <summary>Sets an Inspector value that the script keeps in a private serialized field.</summary>
        private static void Set(object target, string field, object value)
        {
            Type type = target.GetType();
            FieldInfo info = null;
            for (; info == null && type != null; type = type.BaseType)
            {
                info = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            info.SetValue(target, value);
        }
        #endregion

        private static void MainScene()
        {
            Common();
            GameObject root = new GameObject("MainSceneManager");
            Hidden(root, "DownloadPanel", "DownloadPanel/ProgressTip", "DownloadPanel/ProgressBar");
            root.AddComponent<MainSceneManager>().sprites = Blanks<Sprite>("bg_", 3);
        }

        private static void LoginRegister()
        {
            Common();
            GameObject root = new GameObject("LoginRegisterManager", typeof(AudioSource));
            Add<LoginPanel>(root, "LoginPanel");
            root.transform.Find("LoginPanel/Login/InputField_Password").GetComponent<InputField>().contentType = InputField.ContentType.Password;
            Add<RegisterPanel>(root, "RegisterPanel", false);
            Add<ResetPanel>(root, "ResetPanel", false);
            Hidden(root, "RegisterPanel/UserAgreement");
            // The SMS code buttons' label, the one LoginRegisterManager.InitCode puts back after the countdown.
            root.transform.Find("RegisterPanel/Register/InputFieldManager/InputField_Code/Button_Code/Text").GetComponent<Text>().text = "验证码";
            root.transform.Find("ResetPanel/Reset/InputFieldManager/InputField_Code/Button_Code/Text").GetComponent<Text>().text = "验证码";
            root.AddComponent<LoginRegisterManager>();
            Add<PCMainManager>(null, "PCMainManager");
        }
    

        private static void HomePage()
        {
            Common();
            new GameObject("Browser", typeof(Browser));
            GameObject root = new GameObject("HomePageManager");
            Add<HomePagePanel>(root, "HomePagePanel");
            Hidden(root, "HomePagePanel/TaskBox/Image_Curriculum/YesCurriculum");
            MatchForm(Add<MatchPanel>(root, "MatchPanel", false).gameObject);
            root.AddComponent<HomePageManager>().IsStartWWW = true;
        }

        /// <summary>The pet house's own code is not in the first commit: an empty scene with its manager.</summary>
        private static void PetParadise()
        {
            Common();
            Add<PetParadiseManager>(null, "PetParadiseManager");
        }
    }
}
