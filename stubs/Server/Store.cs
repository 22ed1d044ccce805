// Stand-in for the app's backend: the in-memory store behind the routes (users, SMS codes, tokens,
// packages and course progress, pet figures, archives, matching forms, photos, game logs).
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace Server
{
    public class User
    {
        public string Uid, Phone, Password, Token, NickName;
        public string Name = "", Gender = "", Age = "";
        public int Integral;
        public DateTime Created;
        // comboStatus: 1 not matched, 2 matched but unpaid, 3 paid, 4 matching sent.
        public string ComboStatus = "1", SetmealName = "";
        public DateTime ExpireBegin, ExpireEnd;
        // Course progress: Round counts finished rounds (sessions), Checkpoint is the lesson index.
        public int TotalRound, Round, Checkpoint, TrainStatus = 1, PausesLeft = 1, PauseCount;
        public DateTime Day, BeginTime;
        public int Intimacy, Satiation, Play, Feed;
        public Dictionary<string, string> Matching;
        public List<Dictionary<string, string>> Archives = new List<Dictionary<string, string>>();
    }

    public class Upload
    {
        public string Uid, Key;
        public DateTime Expiry;
    }

    public class Store
    {
        public const string AccessId = "STANDIN-OSS-ACCESS-ID";
        public Func<DateTime> Now = () => DateTime.Now;
        public string Version, Installer;
        public JsonObject Plan;
        public JsonArray Banners;
        public readonly Dictionary<string, User> Users = new Dictionary<string, User>();
        public readonly Dictionary<string, string> Codes = new Dictionary<string, string>();
        public readonly Dictionary<string, Upload> Policies = new Dictionary<string, Upload>();
        public readonly Dictionary<string, byte[]> Photos = new Dictionary<string, byte[]>();
        public readonly List<Dictionary<string, string>> GameLogs = new List<Dictionary<string, string>>();
        readonly byte[] secret = RandomNumberGenerator.GetBytes(32);
        int nextUid = 10001, nextArchive = 1;

        public Store()
        {
            string data = Path.Combine(AppContext.BaseDirectory, "Data");
            JsonNode settings = JsonNode.Parse(File.ReadAllText(Path.Combine(data, "settings.json")));
            Version = (string)settings["version"];
            Installer = Path.Combine(data, (string)settings["installer"]);
            Banners = JsonNode.Parse(File.ReadAllText(Path.Combine(data, "banner.json")))["bannerTextList"].AsArray();
            Plan = JsonNode.Parse(File.ReadAllText(Path.Combine(data, "plan.json"))).AsObject();
        }

        public static string NewToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();

        public User FindPhone(string phone) => Users.Values.FirstOrDefault(u => u.Phone == phone);

        public User Auth(string uid, string token)
        {
            lock (this)
            {
                return uid != null && Users.TryGetValue(uid, out User u) && !string.IsNullOrEmpty(token) && u.Token == token ? u : null;
            }
        }

        public User AddUser(string phone, string password)
        {
            lock (this)
            {
                DateTime now = Now();
                User u = new User { Uid = (nextUid++).ToString(), Phone = phone, Password = password, NickName = "用户" + phone.Substring(7), Created = now, Day = now.Date };
                Users[u.Uid] = u;
                return u;
            }
        }

        public string NewCode(string phone, string type)
        {
            lock (this)
            {
                string code = RandomNumberGenerator.GetInt32(0, 1000000).ToString("000000");
                Codes[phone + "/" + type] = code;
                return code;
            }
        }

        // Checks a code and uses it up.
        public bool TakeCode(string phone, string type, string code)
        {
            lock (this)
            {
                string key = phone + "/" + type;
                if (string.IsNullOrEmpty(code) || !Codes.TryGetValue(key, out string c) || c != code)
                    return false;
                Codes.Remove(key);
                return true;
            }
        }

        // For tests: the SMS code last issued for a phone and type ("0" register, "1" reset).
        public string LastCode(string phone, string type)
        {
            lock (this)
            {
                return Codes.TryGetValue(phone + "/" + type, out string c) ? c : null;
            }
        }

        // For tests only (a purchase): gives the user a paid package with the plan file's course.
        public void SetPaid(string phone, string setmealName = null, int days = 0, int rounds = 0)
        {
            lock (this)
            {
                User u = FindPhone(phone);
                DateTime now = Now();
                u.ComboStatus = "3";
                u.SetmealName = setmealName ?? (string)Plan["setmealName"];
                u.ExpireBegin = now.Date;
                u.ExpireEnd = now.Date.AddDays(days > 0 ? days : int.Parse((string)Plan["totalDay"]));
                u.TotalRound = rounds > 0 ? rounds : int.Parse((string)Plan["totalRound"]);
                u.Round = u.Checkpoint = u.PauseCount = 0;
                u.TrainStatus = 1;
                u.PausesLeft = 1;
                u.Day = now.Date;
            }
        }

        // For tests: a package matched by the teacher but not paid (comboStatus 2).
        public void SetMatched(string phone, string setmealName)
        {
            lock (this)
            {
                User u = FindPhone(phone);
                u.ComboStatus = "2";
                u.SetmealName = setmealName;
            }
        }

        // Moves the daily state on when a new day has begun: pauses come back, a finished day opens.
        public void Today(User u)
        {
            DateTime today = Now().Date;
            if (today <= u.Day)
                return;
            u.Day = today;
            u.PausesLeft = 1;
            if (u.TrainStatus == 3 && u.Round < u.TotalRound)
                u.TrainStatus = 1;
        }

        public JsonArray Lessons(User u)
        {
            JsonArray rounds = Plan["rounds"].AsArray();
            return rounds[u.Round % rounds.Count].AsArray();
        }

        // Milliseconds of lessons left in the round, from the current lesson on.
        public long RoundTime(User u) =>
            Lessons(u).Skip(u.Checkpoint).Sum(l => long.Parse((string)l["courseTime"])) * 1000;

        public string Sign(string policy) =>
            Convert.ToBase64String(HMACSHA1.HashData(secret, Encoding.UTF8.GetBytes(policy)));

        public Dictionary<string, string> NewArchive(User u)
        {
            var a = new Dictionary<string, string> { ["id"] = (nextArchive++).ToString(), ["uId"] = u.Uid };
            u.Archives.Insert(0, a);
            return a;
        }
    }
}
