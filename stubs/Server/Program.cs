// Stand-in for the app's backend and its photo store (OSS), kept in memory and bound to 127.0.0.1.
// Run: dotnet run --project stubs/Server -- --urls http://127.0.0.1:5080
// Data/ (each file says so in its "_comment"): settings.json (version, installer name), banner.json
// (home page banner texts), plan.json (course plan of a paid package), installer.exe (placeholder).
namespace Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            ServerApp.Build(args, new Store()).Run();
        }
    }
}
