// Stand-in for the app's backend and its photo store (OSS): the routes the client posts to, each
// answering the {code, msg, data} envelope (code 0 success, -1 bad token, other codes refusals).
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Server
{
    public static class ServerApp
    {
        static readonly JsonSerializerOptions Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        static readonly string[] MatchFields = { "name", "gender", "age", "examine_time", "imgUrl", "amblyopiaType", "eyeLeftRight", "strabismus" };
        static readonly string[] ArchiveValues = { "dsRight", "dsLeft", "dcRight", "dcLeft", "daRight", "daLeft", "beforRight", "beforLeft" };
        static readonly string[] ArchiveOptional = { "nakedEyeRight", "nakedEyeLeft", "strabismusRight", "strabismusLeft", "other" };
        static readonly string[] LogFields = { "clientCreateTime", "gameBeginTime", "curriculumId", "gameResourceId", "gameHighestScore", "gameTotalScore",
            "gameFinalDifficult", "gameRetryCount", "gameUseSkinCount", "gameSuspendCount", "gamePauseDuration", "logData" };

        public static WebApplication Build(string[] args, Store store)
        {
            // No settings file is watched for changes (each watcher takes one of the machine's inotify instances).
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions
            {
                Args = args.Append("--hostBuilder:reloadConfigOnChange=false").ToArray(),
                ContentRootPath = AppContext.BaseDirectory,
            });
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
            var app = builder.Build();
            if (string.IsNullOrEmpty(app.Configuration["urls"]))
                app.Urls.Add("http://127.0.0.1:5080");

            // Version check and the installer download.
            Post(app, store, "/user/custom_configuration", (f, c) => Ok(new
            {
                version = store.Version,
                downUrl = Host(c) + "/download",
                localdownUrl = Host(c) + "/download/" + Path.GetFileName(store.Installer),
            }));
            app.MapGet("/download", (HttpContext c) => Results.Content(
                $"<html><body><h1>Eyesight training</h1><a href=\"{Host(c)}/download/{Path.GetFileName(store.Installer)}\">Download the installer</a></body></html>", "text/html"));
            app.MapGet("/download/{name}", (string name) => name == Path.GetFileName(store.Installer)
                ? Results.File(File.ReadAllBytes(store.Installer), "application/octet-stream", name) : Results.NotFound());

            // Accounts.
            Post(app, store, "/user/send/code", (f, c) =>
            {
                string phone = V(f, "phone"), type = V(f, "type");
                if (!IsPhone(phone))
                    return Fail("请输入11位手机号");
                if (type != "0" && type != "1")
                    return Fail("验证码类型错误");
                if (type == "0" && store.FindPhone(phone) != null)
                    return Fail("该手机号已注册");
                if (type == "1" && store.FindPhone(phone) == null)
                    return Fail("该手机号未注册");
                string code = store.NewCode(phone, type);
                Console.WriteLine($"[SMS] {phone} type {type}: code {code}");
                return Ok(new { });
            });
            Post(app, store, "/user/register", (f, c) =>
            {
                string phone = V(f, "phone"), password = V(f, "password");
                if (!IsPhone(phone))
                    return Fail("请输入11位手机号");
                if (store.FindPhone(phone) != null)
                    return Fail("该手机号已注册");
                if (password.Length < 6)
                    return Fail("密码不能少于6位");
                if (!store.TakeCode(phone, "0", V(f, "code")))
                    return Fail("验证码错误");
                User u = store.AddUser(phone, password);
                return Ok(new { uid = u.Uid, phone });
            });
            Post(app, store, "/user/update/password", (f, c) =>
            {
                string phone = V(f, "phone"), password = V(f, "password");
                User u = store.FindPhone(phone);
                if (u == null)
                    return Fail("该手机号未注册");
                if (password.Length < 6)
                    return Fail("密码不能少于6位");
                if (!store.TakeCode(phone, "1", V(f, "code")))
                    return Fail("验证码错误");
                u.Password = password;
                u.Token = null;
                return Ok(new { });
            });
            Post(app, store, "/user/login", (f, c) =>
            {
                User u = store.FindPhone(V(f, "phone"));
                if (u == null)
                    return Fail("该手机号未注册");
                if (u.Password != V(f, "password"))
                    return Fail("密码错误");
                u.Token = Store.NewToken();
                return Ok(new { uid = u.Uid, score = u.Integral.ToString(), titleImg = "", phone = u.Phone, nickName = u.NickName, sex = u.Gender, token = u.Token });
            });

            // Home page.
            Post(app, store, "/banner/bannerTextList", (f, c) => Ok(new { bannerTextList = store.Banners }));
            PostUser(app, store, "/user/getUserInfo", (u, f) =>
            {
                store.Today(u);
                bool plan = u.ComboStatus == "3";
                DateTime now = store.Now();
                return Ok(new
                {
                    userStatus = "1",
                    gender = u.Gender,
                    todayBeginTime = u.BeginTime.Date == u.Day ? u.BeginTime.ToString("yyyy-MM-dd HH:mm:ss") : "",
                    surplusSecond = (u.TotalRound - u.Round).ToString(),
                    comboStatus = u.ComboStatus,
                    surplusDay = SurplusDay(store, u),
                    expireEndTime = plan ? u.ExpireEnd.ToString("yyyy-MM-dd") : "",
                    todayIsBegin = u.TrainStatus == 1 ? "0" : "1",
                    remainingTime = ((long)(now.Date.AddDays(1) - now).TotalMilliseconds).ToString(),
                    phone = u.Phone,
                    integral = u.Integral.ToString(),
                    name = u.Name,
                    // A user with no plan has no training state.
                    todayTrainStatus = plan ? u.TrainStatus.ToString() : "",
                    setmealName = u.SetmealName,
                    age = u.Age,
                    expireBeginTime = plan ? u.ExpireBegin.ToString("yyyy-MM-dd") : "",
                });
            });
            PostUser(app, store, "/user/newPetStation", (u, f) =>
            {
                store.Today(u);
                return Ok(new
                {
                    intimacy = u.Intimacy.ToString(),
                    survivalDays = ((store.Now().Date - u.Created.Date).Days + 1).ToString(),
                    satiationDegree = u.Satiation.ToString(),
                    todayIsBegin = u.TrainStatus == 1 ? "0" : "1",
                    play = u.Play.ToString(),
                    feed = u.Feed.ToString(),
                });
            });
            PostUser(app, store, "/user/setMeal_message", (u, f) =>
            {
                if (u.ComboStatus != "3")
                    return Ok(new { });
                store.Today(u);
                JsonArray courses = new JsonArray();
                foreach (JsonNode lesson in store.Lessons(u))
                {
                    JsonObject l = lesson.DeepClone().AsObject();
                    l["setMealId"] = (string)store.Plan["sid"];
                    l["gameRankInfo"] = new JsonObject { ["rankList"] = Ranking(store, (string)lesson["gId"]) };
                    courses.Add(l);
                }
                return Ok(new
                {
                    surplusSecond = (u.TotalRound - u.Round).ToString(),
                    surplusDay = SurplusDay(store, u),
                    roundTime = store.RoundTime(u).ToString(),
                    sid = (string)store.Plan["sid"],
                    totalDay = (u.ExpireEnd - u.ExpireBegin).Days.ToString(),
                    uid = u.Uid,
                    totalRound = u.TotalRound.ToString(),
                    todayIsBegin = u.TrainStatus == 1 ? "0" : "1",
                    currentSencod = u.Round.ToString(),
                    currentCheckpoint = u.Checkpoint.ToString(),
                    pasuseSecond = u.PausesLeft.ToString(),
                    todayTrainStatus = u.TrainStatus.ToString(),
                    setmealName = u.SetmealName,
                    courseList = courses,
                });
            });
            PostUser(app, store, "/user/visual_archives", (u, f) => Ok(u.Archives));

            // Photos: the backend signs an upload, the photo store checks it and keeps the file.
            PostUser(app, store, "/user/oss_eyesight_img_url", (u, f) =>
            {
                string key = $"eyesight/{u.Uid}/{Guid.NewGuid():N}.jpg";
                DateTime expiry = DateTime.UtcNow.AddMinutes(30);
                string policyJson = JsonSerializer.Serialize(new
                {
                    expiration = expiry.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"),
                    conditions = new object[] { new object[] { "eq", "$key", key }, new object[] { "content-length-range", 0, 10485760 } },
                });
                string policy = Convert.ToBase64String(Encoding.UTF8.GetBytes(policyJson));
                store.Policies[policy] = new Upload { Uid = u.Uid, Key = key, Expiry = expiry };
                return Ok(new { accessId = Store.AccessId, key, policy, signature = store.Sign(policy), textContent = "" });
            });
            app.MapPost("/oss", async (HttpContext c) =>
            {
                if (!c.Request.HasFormContentType)
                    return Results.StatusCode(403);
                IFormCollection f = await c.Request.ReadFormAsync();
                IFormFile file = f.Files["file"];
                lock (store)
                {
                    string policy = V(f, "policy");
                    // Only a policy this store issued and still holds passes, and a successful
                    // upload removes it. OSS keeps no record of issued policies: it accepts any
                    // correctly signed policy whose conditions hold, as often as wanted until it
                    // expires.
                    if (V(f, "OSSAccessKeyId") != Store.AccessId || !store.Policies.TryGetValue(policy, out Upload up)
                        || V(f, "Signature") != store.Sign(policy) || V(f, "key") != up.Key || up.Expiry < DateTime.UtcNow || file == null || file.Length > 10485760)
                        return Results.StatusCode(403);
                    store.Policies.Remove(policy);
                    using var bytes = new MemoryStream();
                    file.CopyTo(bytes);
                    store.Photos[up.Key] = bytes.ToArray();
                    return Results.StatusCode(204);
                }
            });
            PostUser(app, store, "/user/artificial_matching", (u, f) =>
            {
                if (u.ComboStatus == "2" || u.ComboStatus == "3")
                    return Fail("已有匹配的套餐，无需再次提交");
                string missing = MatchFields.FirstOrDefault(k => string.IsNullOrEmpty(V(f, k)));
                if (missing != null)
                    return Fail("缺少字段：" + missing);
                if (!PhotosOf(store, u, V(f, "imgUrl")))
                    return Fail("图片未上传");
                u.Matching = MatchFields.Append("other").ToDictionary(k => k, k => V(f, k));
                u.Name = V(f, "name");
                u.Gender = V(f, "gender");
                u.Age = V(f, "age");
                u.ComboStatus = "4";
                return Ok(new { });
            });
            PostUser(app, store, "/user/add_archives", (u, f) =>
            {
                if (string.IsNullOrEmpty(V(f, "examine_time")))
                    return Fail("检查日期不能为空");
                string missing = ArchiveValues.FirstOrDefault(k => string.IsNullOrEmpty(V(f, k)));
                if (missing != null)
                    return Fail("缺少字段：" + missing);
                if (!PhotosOf(store, u, V(f, "imgUrl")))
                    return Fail("图片未上传");
                var a = store.NewArchive(u);
                a["name"] = u.Name;
                a["gender"] = u.Gender;
                a["age"] = u.Age;
                a["examineTime"] = V(f, "examine_time");
                a["imgUrl"] = V(f, "imgUrl");
                foreach (string k in ArchiveValues.Concat(ArchiveOptional))
                    a[k] = V(f, k);
                a["strabismus"] = V(f, "strabismusRight") == "是" || V(f, "strabismusLeft") == "是" ? "是" : "否";
                a["createTime"] = a["updateTime"] = store.Now().ToString("yyyy-MM-dd HH:mm:ss");
                return Ok(new { });
            });

            // Today's course.
            PostUser(app, store, "/user/plan_begin_train", (u, f) =>
            {
                if (u.ComboStatus != "3")
                    return Fail("未开通训练套餐");
                store.Today(u);
                if (u.TrainStatus == 3)
                    return Fail("今日训练已结束,请明天再来!");
                if (u.TrainStatus == 1)
                    u.BeginTime = store.Now();
                u.TrainStatus = 2;
                return Ok(new { });
            });
            PostUser(app, store, "/user/end_checkPoint", (u, f) =>
            {
                string error = Training(store, u, f, out int position);
                if (error != null)
                    return Fail(error);
                if (int.TryParse(V(f, "currentScore"), out int score) && score > 0)
                    u.Integral += score;
                if (position < store.Lessons(u).Count - 1)
                {
                    u.Checkpoint = position + 1;
                    return Ok(new { });
                }
                u.Round++;
                u.Checkpoint = 0;
                u.TrainStatus = 3;
                u.Intimacy += 1;
                u.Satiation += 10;
                return Ok(new { });
            });
            PostUser(app, store, "/user/up_checkPoint", (u, f) =>
            {
                string error = Training(store, u, f, out int position) ?? Parent(u, f);
                if (error == null && position == 0)
                    error = "已经是第一节课程";
                if (error != null)
                    return Fail(error);
                u.Checkpoint = position - 1;
                return Ok(new { });
            });
            PostUser(app, store, "/user/pause_today_train", (u, f) =>
            {
                string error = Training(store, u, f, out int position) ?? Parent(u, f);
                if (error == null && u.PausesLeft <= 0)
                    error = "今日家长控制暂停次数已用完";
                if (error != null)
                    return Fail(error);
                u.Checkpoint = position;
                u.TrainStatus = 4;
                u.PausesLeft--;
                u.PauseCount++;
                return Ok(new { });
            });
            PostUser(app, store, "/user/add_user_game_log", (u, f) =>
            {
                var log = LogFields.ToDictionary(k => k, k => V(f, k));
                log["uid"] = u.Uid;
                store.GameLogs.Add(log);
                return Ok(new { });
            });
            return app;
        }

        static void Post(WebApplication app, Store store, string path, Func<IFormCollection, HttpContext, IResult> handler)
        {
            app.MapPost(path, async (HttpContext c) =>
            {
                IFormCollection f = c.Request.HasFormContentType ? await c.Request.ReadFormAsync() : FormCollection.Empty;
                lock (store)
                {
                    return handler(f, c);
                }
            });
        }

        static void PostUser(WebApplication app, Store store, string path, Func<User, IFormCollection, IResult> handler)
        {
            Post(app, store, path, (f, c) =>
            {
                User u = store.Auth(V(f, "uid"), V(f, "token"));
                return u == null ? Envelope(-1, "登录已失效，请重新登录", null) : handler(u, f);
            });
        }

        static string V(IFormCollection f, string key) => f[key].ToString();

        static IResult Ok(object data) => Envelope(0, "成功", data);

        static IResult Fail(string msg) => Envelope(1, msg, null);

        static IResult Envelope(int code, string msg, object data) =>
            Results.Json(data == null ? new { code, msg } : new { code, msg, data }, Json);

        static string Host(HttpContext c) => c.Request.Scheme + "://" + c.Request.Host;

        static bool IsPhone(string phone) => phone.Length == 11 && phone.All(char.IsAsciiDigit);

        static string SurplusDay(Store store, User u) =>
            u.ComboStatus == "3" ? Math.Max(0, (u.ExpireEnd - store.Now().Date).Days).ToString() : "0";

        // Every photo key must have been uploaded to the store for this user.
        static bool PhotosOf(Store store, User u, string imgUrl) =>
            imgUrl.Split(',').All(k => k.StartsWith($"eyesight/{u.Uid}/") && store.Photos.ContainsKey(k));

        // Checks that today's training is running and reads the lesson position.
        static string Training(Store store, User u, IFormCollection f, out int position)
        {
            if (!int.TryParse(V(f, "position"), out position) || position < 0 || u.ComboStatus != "3" || position >= store.Lessons(u).Count)
                return "课程位置错误";
            if ((string)store.Lessons(u)[position]["cid"] != V(f, "cid"))
                return "课程编号错误";
            store.Today(u);
            return u.TrainStatus == 2 ? null : "今日训练未在进行中";
        }

        // The parent gate: the last six digits of the account's phone.
        static string Parent(User u, IFormCollection f) =>
            V(f, "phone") == u.Phone.Substring(5) ? null : "手机号后六位错误";

        static JsonArray Ranking(Store store, string gId)
        {
            var best = store.GameLogs.Where(l => l["curriculumId"] == gId)
                .GroupBy(l => l["uid"])
                .Select(g => (uid: g.Key, score: g.Max(l => int.TryParse(l["gameHighestScore"], out int s) ? s : 0)))
                .OrderByDescending(r => r.score).Take(10);
            JsonArray list = new JsonArray();
            foreach (var (uid, score) in best)
            {
                User u = store.Users[uid];
                list.Add(new JsonObject { ["attributes"] = new JsonObject { ["gameHighestScore"] = score, ["name"] = u.Name != "" ? u.Name : u.NickName } });
            }
            return list;
        }
    }
}
