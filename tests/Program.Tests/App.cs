using System.Net;
using System.Net.Sockets;
using Microsoft.AspNetCore.Builder;
using Server;
using UnityEngine;
using UnityPlayer;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Program.Tests
{
    /// <summary>
    /// The server stand-in hosted in the test on a free loopback port, and the start's session
    /// pointed at it: tests go through the same builders and scripts as the start.
    /// </summary>
    public sealed class App : IDisposable
    {
        public readonly Store Store = new Store();
        public readonly Session Session = new Session();
        public readonly string Url;
        public readonly List<string> Errors = new List<string>();
        private readonly WebApplication server;

        public App(string scene = "MainScene")
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = ServerApp.Build(new[] { "--urls", Url }, Store);
            server.StartAsync().Wait();
            PlayerPrefs.DeleteAll();
            // What a new process starts with: the statics the scripts keep across scene loads.
            LoginConfig.IsSelf = true;
            GameControlPanel.CurIndex = -1;
            GameControlPanel.CurTime = -1;
            UGUICommonControl.IsMain = true;
            // The same random draws in every run, so a test's outcome does not hang on luck.
            UnityEngine.Random.InitState(7);
            Debug.Logged += OnLogged;
            if (scene != null) Session.Start(Url, scene);
        }

        /// <summary>Starts the program again (same stored PlayerPrefs), as a person would.</summary>
        public void Restart(string scene = "MainScene")
        {
            LoginConfig.IsSelf = true;
            Session.Start(Url, scene);
        }

        private void OnLogged(string kind, string text)
        {
            if (kind == "Error") Errors.Add(text);
        }

        public string Run(string command) => Session.Execute(command);

        public string Show(string path = null) => Session.Show(path);

        public string Scene => Session.Execute("scene");

        /// <summary>The tips on screen now.</summary>
        public string Tips => Session.Show("TipPerfabManager");

        /// <summary>A small picture file for the file dialog: a PNG header of width x height, named NAME.png.</summary>
        public static string Photo(string name, int width = 4, int height = 3)
        {
            Directory.CreateDirectory("photos");
            string path = Path.GetFullPath(Path.Combine("photos", name + ".png"));
            File.WriteAllBytes(path, new byte[] { 0x89, 0x50, 0x4E, 0x47, 13, 10, 26, 10, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, (byte)width, 0, 0, 0, (byte)height, 8, 2, 0, 0, 0 });
            return path;
        }

        /// <summary>A user the server knows, logged in from the login panel as a person would.</summary>
        public Server.User LogIn(string phone, string password = "secret1")
        {
            Session.Start(Url, "LoginRegister");
            return LogInHere(phone, password);
        }

        /// <summary>Logs in from the login panel on screen now.</summary>
        public Server.User LogInHere(string phone, string password = "secret1")
        {
            Server.User user = Store.FindPhone(phone) ?? Store.AddUser(phone, password);
            const string login = "LoginRegisterManager/LoginPanel/Login/";
            Run("type " + login + "InputField_Account " + phone);
            Run("type " + login + "InputField_Password " + password);
            Run("click " + login + "Button_Log");
            Run("wait 0.5");
            return user;
        }

        /// <summary>
        /// The way every game is tried: a user that this test made paid (its own call into the
        /// store) with a plan whose lesson is the game scene, logged in, today's training started
        /// from the curriculum; returns in the game's scene.
        /// </summary>
        public Server.User OpenLesson(string gameName, string phone = "13400000000", string difficulty = "1")
        {
            System.Text.Json.Nodes.JsonNode lesson = Store.Plan["rounds"][0][1].DeepClone();
            lesson["gameName"] = gameName;
            lesson["courseName"] = gameName;
            lesson["gameDifficutly"] = difficulty;
            Store.Plan["rounds"] = new System.Text.Json.Nodes.JsonArray(new System.Text.Json.Nodes.JsonArray(lesson));
            Server.User user = Store.FindPhone(phone) ?? Store.AddUser(phone, "secret1");
            Store.SetPaid(phone);
            LogIn(phone);
            StartTraining();
            Run("wait 0.5");
            return user;
        }

        /// <summary>From HomePage: the curriculum, the current round's play button, then start.</summary>
        public void StartTraining()
        {
            Run("click HomePageManager/HomePagePanel/TaskBox/Image_Curriculum/YesCurriculum/Button_yesCurriculum");
            Run("click CurriculumManager/CurriculumPanel/ScrollView/Viewport/Content/DemoCell(Clone)/Rounds/1/play");
            Run("click CurriculumManager/CurriculumPanel/TipError/Tip/Button_StartTrian");
        }

        public void Dispose()
        {
            Debug.Logged -= OnLogged;
            server.StopAsync().Wait();
        }
    }
}
