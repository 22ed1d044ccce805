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

        public App(string scene = "MainScene", bool keepPrefs = false)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = ServerApp.Build(new[] { "--urls", Url }, Store);
            server.StartAsync().Wait();
            if (!keepPrefs) PlayerPrefs.DeleteAll();
            LoginConfig.IsSelf = true;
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

        public void Dispose()
        {
            Debug.Logged -= OnLogged;
            server.StopAsync().Wait();
        }
    }
}
