/*
 * Tests the matching form on the home page and the vision archives, both for what the UI shows and
 * for what reaches the server-side App.Store. OpenForm and OpenAdd log in and open a form, filling
 * the date through the calendar's "js … sendDateTime" command. AddPhoto queues a file with "pick"
 * and then clicks an upload slot. Value, FillRequired and Entries work the add-record scroll list.
 * Some tests call the Img_urlConfig or VisualArchivesConfig callbacks directly with prepared
 * replies, so their parsing and chaining can be checked without a real upload or request. Store
 * fields such as Photos, Policies, Matching, ComboStatus and Archives show whether anything was
 * sent.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Program.Tests
{
    /// <summary>The matching form with photos (file dialog, photo store, artificial_matching) and the vision archives.</summary>
    public class MatchingArchivesTests
    {
        const string Form = "HomePageManager/MatchPanel/";
        const string Cards = "VisionArchivesManager/VisionFileCardPanel/";
        const string Add = "VisionArchivesManager/AddVisionFileCardPanel/";
        /// <summary>
        /// The order is the one the add-record check follows when it reports empty fields, and the
        /// order used to read a kept record back.
        /// </summary>
        static readonly string[] Required = { "dsRight", "dsLeft", "dcRight", "dcLeft", "daRight", "daLeft", "beforRight", "beforLeft" };

        /// <summary>Logs in and opens the matching form; with fill, types the name and picks the date.</summary>
        static Server.User OpenForm(App app, string phone, bool fill = true)
        {
            // App.LogIn returns the server-side user for the phone; the tests later read that
            // user's ComboStatus, Matching and Archives.
            Server.User user = app.LogIn(phone);
            app.Run("click HomePageManager/HomePagePanel/TaskBox/Image_Match/NoMathch/Button_Match");
            if (fill)
            {
                app.Run("type " + Form + "LeftCanval/Text_name/InputField_name 小明");
                app.Run("click " + Form + "LeftCanval/Button_calendar");
                // The date is set by clicking the calendar button and then calling sendDateTime on
                // the calendar's browser through a "js" command.
                app.Run("js " + Form + "LeftCanval/Button_calendar/Calendar sendDateTime 2026-12-01");
            }
            return user;
        }

        static void AddPhoto(App app, string panel, string name)
        {
            // "pick" answers "" when the file is queued for the next file dialog; the slot click
            // then opens the dialog and takes that file. A bare "pick" acts as a cancel, and a
            // missing file answers "no file…".
            Assert.Equal("", app.Run("pick " + App.Photo(name)));
            app.Run("click " + panel + "LeftCanval/ImageUploadManager/ImageUpload");
        }

        /// <summary>Opens the add-record panel from the archives, with its date and one photo.</summary>
        static Server.User OpenAdd(App app, string phone, string date = "2026-12-02", bool photo = true)
        {
            Server.User user = app.LogIn(phone);
            app.Run("click HomePageManager/HomePagePanel/TaskBox/Image_MyVision/Button_MyVision");
            app.Run("click " + Cards + "Button_AddUser");
            // Passing a null date or photo: false leaves those parts empty, so the validation test
            // can reach each check in turn.
            if (date != null)
            {
                app.Run("click " + Add + "LeftCanval/Button_calendar");
                app.Run("js " + Add + "LeftCanval/Button_calendar/Calendar sendDateTime " + date);
            }
            if (photo) AddPhoto(app, Add, "v1");
            return user;
        }

        /// <summary>A value through its button and the list entry N (from 1), with the minus sign when asked.</summary>
        static void Value(App app, string field, int entry, bool minus = false)
        {
            // The field button opens the shared value list; Toggle2 switches the sign to minus;
            // "#N" picks the Nth Item(Clone), counting from 1. For example, dsRight entry 4 reads
            // "+1.00", because the list runs none, 0.50, 0.75, 1.00 and plus is the default sign.
            app.Run("click " + Add + "RightCanval/ButtonManager/" + field);
            if (minus) app.Run("click " + Add + "RightCanval/ScrollView/Toggle2");
            app.Run("click " + Add + "RightCanval/ScrollView/Viewport/Content/Item(Clone)#" + entry);
        }

        /// <summary>
        /// These picks give the values checked in AddedRecordIsKeptAndShownFirst: dsLeft entry 2
        /// with minus gives -0.50, daRight entry 19 gives 90 (5 × 18), and beforRight entry 16 is
        /// the sixteenth acuity entry, 1.0(5.0).
        /// </summary>
        static void FillRequired(App app)
        {
            Value(app, "dsRight", 4);
            Value(app, "dsLeft", 2, minus: true);
            Value(app, "dcRight", 5);
            Value(app, "dcLeft", 3);
            Value(app, "daRight", 19);
            Value(app, "daLeft", 37);
            Value(app, "beforRight", 16);
            Value(app, "beforLeft", 14);
        }

        static List<string> Entries(App app)
        {
            Transform content = app.Session.Find(Add + "RightCanval/ScrollView/Viewport/Content").transform;
            // Reads the Text on the first child of each list item; this depends on every item
            // having that child.
            return Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i).GetChild(0).GetComponent<Text>().text).ToList();
        }

        [Fact]
        public void MatchingFormIsFilledFromHomePage()
        {
            using (App app = new App(scene: null))
            {
                OpenForm(app, "13900000001");
                // Gender option 1 and age option 4 are chosen; the age label then reads 7.
                app.Run("choose " + Form + "LeftCanval/Text_gender/Dropdown_gender 1");
                app.Run("choose " + Form + "LeftCanval/Text_age/Dropdown_age 4");
                foreach (string toggle in new[] { "Text_AmblyopiaType/Toggle2", "Text_Eye/Toggle1", "Text_LookAwry/Toggle0", "Text_Remarks/Toggle3" })
                    app.Run("click " + Form + "RightCanval/" + toggle);
                string shown = app.Show(Form);
                Assert.DoesNotContain("HomePagePanel", app.Show("HomePageManager"));
                Assert.Contains("InputField_name [input \"小明\"]", shown);
                Assert.Contains("Dropdown_gender [dropdown 1: 男 | 女]", shown);
                Assert.Contains("Label \"7岁\"", shown);
                Assert.Contains("Text_calendar \"2026-12-01\"", shown);
                Assert.DoesNotContain("Calendar [browser", shown);
                // The search starts at the row's name because toggle names such as Toggle2 repeat
                // in every row.
                Assert.Contains("Toggle2 [x]", shown.Substring(shown.IndexOf("Text_AmblyopiaType")));
                Assert.Contains("Toggle3 [x]", shown.Substring(shown.IndexOf("Text_Remarks")));
            }
        }

        [Fact]
        public void PhotosComeFromTheFileDialog()
        {
            using (App app = new App(scene: null))
            {
                OpenForm(app, "13900000002", fill: false);
                const string slots = Form + "LeftCanval/ImageUploadManager";
                // An empty pick makes the slot click show the format-or-cancel tip.
                app.Run("pick");
                app.Run("click " + slots + "/ImageUpload");
                Assert.Contains("图片文件格式错误或取消选择！", app.Tips);
                Assert.StartsWith("no file", app.Run("pick no-such-photo.png"));
                AddPhoto(app, Form, "p1");
                AddPhoto(app, Form, "p2");
                Assert.Contains("1 <p1> [button]", app.Show(slots));
                app.Run("click " + slots + "/1");
                app.Run("wait 0.5");
                Assert.Contains("EnlargeImage <p1>", app.Show(Form));
                // Clicking a photo enlarges it to scale one after half a second; clicking the
                // enlarged image shrinks it back to zero.
                Assert.Equal(Vector3.one, app.Session.Find(Form + "EnlargeImage").transform.localScale);
                app.Run("click " + Form + "EnlargeImage");
                app.Run("wait 0.5");
                Assert.Equal(Vector3.zero, app.Session.Find(Form + "EnlargeImage").transform.localScale);
                // Once there are three photos, the add slot no longer shows an image, so it stops
                // offering another upload.
                AddPhoto(app, Form, "p3");
                Assert.DoesNotContain("ImageUpload <", app.Show(slots));
                // Deleting slot 2 keeps slot 3 under its name "3" rather than renumbering it, and
                // the add slot returns.
                app.Run("click " + slots + "/2/Button_Delete");
                string shown = app.Show(slots);
                Assert.DoesNotContain("<p2>", shown);
                Assert.Contains("3 <p3>", shown);
                Assert.Contains("ImageUpload <image_add> [button]", shown);
            }
        }

        [Fact]
        public void SubmittedFormUploadsPhotosAndSendsTheMatching()
        {
            using (App app = new App(scene: null))
            {
                Server.User user = OpenForm(app, "13900000003");
                foreach (string toggle in new[] { "Text_AmblyopiaType/Toggle1", "Text_Eye/Toggle0", "Text_LookAwry/Toggle1", "Text_Remarks/Toggle1", "Text_Remarks/Toggle6" })
                    app.Run("click " + Form + "RightCanval/" + toggle);
                AddPhoto(app, Form, "s1");
                AddPhoto(app, Form, "s2");
                app.Run("click " + Form + "Button_SubmittedMatch");
                Assert.Equal("HomePage", app.Scene);
                Assert.Contains("已提交人工匹配\\n请耐心等待！", app.Show("HomePageManager/HomePagePanel/TaskBox"));
                // A submitted match sets ComboStatus to "4"; in the validation test it stays "1".
                Assert.Equal("4", user.ComboStatus);
                // Single-choice rows send the chosen toggle's index (Toggle1 gives 1, Toggle0
                // gives 0), while Remarks sends the labels of every checked box joined by a comma.
                // Gender 1 and age 3 come through even though neither dropdown was touched.
                Assert.Equal("小明 1 3 2026-12-01 1 0 1 色弱,眼底病变", string.Join(" ", new[] { "name", "gender", "age", "examine_time", "amblyopiaType", "eyeLeftRight", "strabismus", "other" }.Select(k => user.Matching[k])));
                // imgUrl holds the uploaded store keys joined by commas, two here for two photos.
                string[] keys = user.Matching["imgUrl"].Split(',');
                Assert.Equal(2, keys.Length);
                Assert.All(keys, k => Assert.Equal(File.ReadAllBytes(App.Photo("s1")), app.Store.Photos[k]));
                Assert.Empty(app.Errors);
            }
        }

        [Fact]
        public void SecondBoxOfARowIsTheOneSent()
        {
            using (App app = new App(scene: null))
            {
                Server.User user = OpenForm(app, "13900000013");
                // Clicking Toggle2 unchecks Toggle3 in the same row; the value sent is still 2
                // after Toggle2 is clicked a second time.
                foreach (string toggle in new[] { "Toggle3", "Toggle2", "Toggle2" })   // a second box, then clicked again
                    app.Run("click " + Form + "RightCanval/Text_AmblyopiaType/" + toggle);
                Assert.Contains("Toggle3 [ ]", app.Show(Form + "RightCanval/Text_AmblyopiaType"));
                AddPhoto(app, Form, "t1");
                app.Run("click " + Form + "Button_SubmittedMatch");
                Assert.Equal("2", user.Matching["amblyopiaType"]);
            }
        }

        [Fact]
        public void MatchingFormChecksTipAndSendNothing()
        {
            using (App app = new App(scene: null))
            {
                Server.User user = OpenForm(app, "13900000004", fill: false);
                // The checks run in order (name, date, photos), and each failure stops before any
                // upload or request.
                app.Run("click " + Form + "Button_SubmittedMatch");
                Assert.Contains("姓名不能为空！", app.Tips);
                app.Run("type " + Form + "LeftCanval/Text_name/InputField_name 小红");
                app.Run("click " + Form + "Button_SubmittedMatch");
                Assert.Contains("检查日期不能为空！", app.Tips);
                app.Run("click " + Form + "LeftCanval/Button_calendar");
                app.Run("js " + Form + "LeftCanval/Button_calendar/Calendar sendDateTime 2026-12-01");
                app.Run("click " + Form + "Button_SubmittedMatch");
                Assert.Contains("图片为空，不能提交！", app.Tips);
                Assert.Empty(app.Store.Policies);
                Assert.Empty(app.Store.Photos);
                Assert.Null(user.Matching);
                Assert.Equal("1", user.ComboStatus);
            }
        }

        [Fact]
        public void UploadedKeysAreJoinedAndTheFormGoesWithTheLast()
        {
            using (App app = new App(scene: null))
            {
                OpenForm(app, "13900000005");
                // The callback's static state carries over between calls, so it is reset here and
                // two uploads are announced before the callbacks are fed.
                Img_urlConfig.imgUrlstr = null;
                Img_urlConfig.imgUrlCount = 0;
                Img_urlConfig.CurImageByteCount = 2;
                // The first key is only appended and nothing is sent.
                new Img_urlConfig.CallBack().Success("k1");
                app.Run("wait 0.1");
                Assert.Equal("k1", Img_urlConfig.imgUrlstr);
                Assert.DoesNotContain("图片未上传", app.Tips);
                // The second key completes the count of two, so "k1,k2" is sent with the form; the
                // store refuses it because those keys hold no photos, which produces the
                // not-uploaded tip.
                new Img_urlConfig.CallBack().Success("k2");
                app.Run("wait 0.1");
                Assert.Equal("k1,k2", Img_urlConfig.imgUrlstr);
                Assert.Contains("图片未上传", app.Tips);   // the form went; k1, k2 are not in the photo store
            }
        }

        [Fact]
        public void RefusedUploadAndStaleTokenStopTheSubmission()
        {
            using (App app = new App(scene: null))
            {
                Server.User user = OpenForm(app, "13900000006");
                AddPhoto(app, Form, "r1");
                // Pointing the upload URL elsewhere makes the upload fail, so no matching is sent.
                UnityWebRequest_Tool.OssUrl = app.Url + "/not-the-store";
                app.Run("click " + Form + "Button_SubmittedMatch");
                Assert.Contains("上传图片请求失败", app.Tips);
                Assert.Null(user.Matching);
                UnityWebRequest_Tool.OssUrl = app.Url + "/oss";
                // With a stale token the app shows the expired-login tip, stays on HomePage for a
                // moment, then returns to LoginRegister within a second and clears the saved login
                // info.
                user.Token = "stale";
                app.Run("click " + Form + "Button_SubmittedMatch");
                Assert.Contains("登录已失效，请重新登录", app.Tips);
                Assert.Equal("HomePage", app.Scene);
                app.Run("wait 1");
                Assert.Equal("LoginRegister", app.Scene);
                Assert.False(PlayerPrefs.HasKey("userInfo"));
                // No photo is kept by either failed attempt.
                Assert.Empty(app.Store.Photos);
            }
        }

        [Fact]
        public void ArchivesListTheRecordsAndTheChart()
        {
            using (App app = new App(scene: null))
            {
                app.LogIn("13900000007");
                app.Run("click HomePageManager/HomePagePanel/TaskBox/Image_MyVision/Button_MyVision");
                Assert.Equal("VisionArchives", app.Scene);
                Assert.DoesNotContain("Item(Clone)", app.Show(Cards));
                // With no records the list is empty and the chart still receives an empty JSON
                // array.
                Assert.Contains("[browser setChart(\"[]\")]", app.Show(Cards));
                Server.User user = app.Store.FindPhone("13900000007");
                app.Store.NewArchive(user)["examineTime"] = "2026-10-01";
                var newer = app.Store.NewArchive(user);
                newer["examineTime"] = "2026-11-01";
                newer["dsRight"] = "+1.25";
                newer["nakedEyeLeft"] = "0.5(4.7)";
                newer["other"] = "眼颤";
                // The refresh only takes effect after its delay, hence the wait of 1.5 seconds.
                app.Run("click " + Cards + "Button_UserRefresh");
                Assert.Contains("刷新视力档案数据", app.Tips);
                app.Run("wait 1.5");
                string shown = app.Show(Cards);
                // The record with the later exam date is listed first, and the chart receives the
                // records in that same order.
                Assert.True(shown.IndexOf("2026-11-01") < shown.IndexOf("2026-10-01"));
                Assert.Contains("Text_TimeDate \"2026-10-01\"", shown);
                // Each list item has left and right children for the two eyes.
                Assert.Contains("nakedEye \"0.5(4.7)\"", app.Show(Cards + "ScrollView/Viewport/Content/Item(Clone)/left"));
                Assert.Contains("ds \"+1.25\"", app.Show(Cards + "ScrollView/Viewport/Content/Item(Clone)/right"));
                Assert.Contains("remark \"眼颤\"", shown);
                Assert.Matches("setChart.*2026-11-01.*2026-10-01", shown);
            }
        }

        [Fact]
        public void AddedRecordIsKeptAndShownFirst()
        {
            using (App app = new App(scene: null))
            {
                Server.User user = OpenAdd(app, "13900000008");
                // This record is added to the store after the panel opens, so it is present on the
                // server when the list is reloaded.
                app.Store.NewArchive(user)["examineTime"] = "2026-12-10";
                FillRequired(app);
                Value(app, "nakedEyeRight", 19);
                app.Run("click " + Add + "RightCanval/ButtonManager/strabismusLeft");
                app.Run("click " + Add + "RightCanval/StrabismusLeftView/StraToggle2");
                app.Run("click " + Add + "LeftCanval/Text_Remarks/Toggle4");
                Assert.Contains("strabismusLeft \"否\"", app.Show(Add + "RightCanval/ButtonManager"));
                app.Run("click " + Add + "Button_AddUser");
                Assert.Equal("VisionArchives", app.Scene);
                var kept = user.Archives[0];
                // The empty field between the two acuity values is nakedEyeLeft, which was never
                // chosen. The strabismus and remark values come from StraToggle2 and Remarks
                // Toggle4.
                Assert.Equal("2026-12-02 +1.00 -0.50 +1.25 +0.75 90 180 1.0(5.0) 0.6(4.8) 2.0(5.3)  否 色盲",
                    string.Join(" ", new[] { "examineTime" }.Concat(Required).Concat(new[] { "nakedEyeRight", "nakedEyeLeft", "strabismusLeft", "other" }).Select(k => kept[k])));
                Assert.Equal(File.ReadAllBytes(App.Photo("v1")), app.Store.Photos[kept["imgUrl"]]);
                string shown = app.Show(Cards);
                // The submitted record is listed ahead of the stored one even though its exam date
                // is earlier.
                Assert.True(shown.IndexOf("2026-12-02") < shown.IndexOf("2026-12-10"));
                Assert.Empty(app.Errors);
            }
        }

        [Fact]
        public void HomePageShowsTheNewRecordsDate()
        {
            using (App app = new App(scene: null))
            {
                Server.User user = app.Store.AddUser("13900000009", "secret1");
                app.Store.NewArchive(user)["examineTime"] = "2026-12-10";
                OpenAdd(app, "13900000009", "2026-11-20");
                FillRequired(app);
                app.Run("click " + Add + "Button_AddUser");
                app.Run("click " + Cards + "Button_UserReturn");
                Assert.Equal("HomePage", app.Scene);
                // The home page shows the date of the record just added, not the later date of the
                // record already stored.
                Assert.Contains("最近一次提交时间：\\n日期：2026-11-20", app.Show("HomePageManager/HomePagePanel/TaskBox/Image_MyVision"));
            }
        }

        [Fact]
        public void AddRecordChecksTipAndSendNothing()
        {
            using (App app = new App(scene: null))
            {
                Server.User user = OpenAdd(app, "13900000010", date: null, photo: false);
                app.Run("click " + Add + "Button_AddUser");
                Assert.Contains("检查日期不能为空！", app.Tips);
                app.Run("click " + Add + "LeftCanval/Button_calendar");
                app.Run("js " + Add + "LeftCanval/Button_calendar/Calendar sendDateTime 2026-12-03");
                app.Run("click " + Add + "Button_AddUser");
                Assert.Contains("图片为空，不能提交！", app.Tips);
                AddPhoto(app, Add, "c1");
                string[] tips = { "球镜(DS) 右眼", "球镜(DS) 左眼", "柱镜(DC) 右眼", "柱镜(DC) 左眼", "轴位(DA) 右眼", "轴位(DA) 左眼", "矫正视力 右眼", "矫正视力 左眼" };
                // Each required field is reported in Required order and then filled with entry 2,
                // so the next click reaches the next check.
                for (int i = 0; i < Required.Length; i++)
                {
                    app.Run("click " + Add + "Button_AddUser");
                    Assert.Contains(tips[i] + "为空，不能提交！", app.Tips);
                    Value(app, Required[i], 2);
                }
                // Nothing is uploaded or stored until every required field has a value.
                Assert.Empty(app.Store.Policies);
                Assert.Empty(app.Store.Photos);
                app.Run("click " + Add + "Button_AddUser");
                Assert.Single(user.Archives);
                // One archive is then stored, and an unchosen optional field is sent as an empty
                // string.
                Assert.Equal("", user.Archives[0]["nakedEyeRight"]);
            }
        }

        [Fact]
        public void ValueListsOfEachKind()
        {
            using (App app = new App(scene: null))
            {
                OpenAdd(app, "13900000011", date: null, photo: false);
                app.Run("click " + Add + "RightCanval/ButtonManager/dcLeft");
                List<string> ds = Entries(app);
                // The DC list has 41 entries: "none", the 39 steps of 0.25 from 0.50 to 10.00, and
                // an "above 10.00" entry.
                Assert.Equal(41, ds.Count);
                Assert.Equal(new[] { "无", "0.50", "0.75" }, ds.Take(3));
                Assert.Equal(new[] { "9.75", "10.00", "10.00以上" }, ds.Skip(38));
                app.Run("wait 0.1");
                Assert.Equal(Vector3.one, app.Session.Find(Add + "RightCanval/ScrollView").transform.localScale);
                // Signed lists show the sign toggle with Toggle1 (plus) checked; the axis list
                // below has no sign toggle.
                Assert.Contains("Toggle1 [x]", app.Show(Add + "RightCanval/ScrollView"));
                app.Run("click " + Add + "RightCanval/ButtonManager/daLeft");
                List<string> da = Entries(app);
                // The axis list is "none" followed by 5 to 180 in steps of 5, which is 37 entries;
                // entry 3 is 10.
                Assert.Equal(37, da.Count);
                Assert.Equal(new[] { "无", "5", "10" }, da.Take(3));
                Assert.Equal("180", da[36]);
                Assert.DoesNotContain("Toggle1", app.Show(Add + "RightCanval/ScrollView"));
                app.Run("click " + Add + "RightCanval/ScrollView/Viewport/Content/Item(Clone)#3");
                Assert.Contains("daLeft \"10\"", app.Show(Add + "RightCanval/ButtonManager"));
                app.Run("wait 0.1");
                // Picking an entry closes the list, with its scale back at zero after 0.1 seconds.
                Assert.Equal(Vector3.zero, app.Session.Find(Add + "RightCanval/ScrollView").transform.localScale);
                app.Run("click " + Add + "RightCanval/ButtonManager/nakedEyeLeft");
                Assert.Equal("0.03(3.5) 0.04(3.6) 0.05(3.7) 0.06(3.8) 0.08(3.9) 0.1(4.0) 0.12(4.1) 0.15(4.2) 0.2(4.3) 0.25(4.4) 0.3(4.5) 0.4(4.6) 0.5(4.7) 0.6(4.8) 0.8(4.9) 1.0(5.0) 1.2(5.1) 1.5(5.2) 2.0(5.3)", string.Join(" ", Entries(app)));
                app.Run("click " + Add + "RightCanval/ButtonManager/strabismusRight");
                app.Run("wait 0.3");
                // Strabismus fields use their own yes/no view instead of the list; it opens and
                // closes over about 0.3 seconds.
                Assert.Equal(Vector3.one, app.Session.Find(Add + "RightCanval/StrabismusLeftView").transform.localScale);
                app.Run("click " + Add + "RightCanval/StrabismusLeftView/StraToggle1");
                Assert.Contains("strabismusRight \"是\"", app.Show(Add + "RightCanval/ButtonManager"));
                app.Run("wait 0.3");
                Assert.Equal(Vector3.zero, app.Session.Find(Add + "RightCanval/StrabismusLeftView").transform.localScale);
            }
        }

        [Fact]
        public void RecordsAreParsedFromTheReply()
        {
            using (App app = new App(scene: null))
            {
                app.LogIn("13900000012");
                const string reply = "[{\"id\":\"9\",\"examineTime\":\"2026-09-09\",\"daLeft\":\"45\",\"strabismusLeft\":\"是\",\"other\":\"色弱,眼颤\",\"extra\":1},{\"examineTime\":\"2026-08-08\"}]";
                // Called directly, the callback updates the home page with the first record's exam
                // date.
                new VisualArchivesConfig.CallBack().Success(reply);
                Assert.Contains("日期：2026-09-09", app.Show("HomePageManager/HomePagePanel/TaskBox/Image_MyVision"));
                new VisualArchivesConfig.CallBack().Success("[]");
                // An empty array makes the home page ask for a vision archive card to be
                // submitted.
                Assert.Contains("请先提交视力档案卡！", app.Show("HomePageManager/HomePagePanel/TaskBox/Image_MyVision"));
                app.Run("click HomePageManager/HomePagePanel/TaskBox/Image_MyVision/Button_MyVision");
                new VisualArchivesConfig.CallBack().Success(reply);
                // In the archives scene the raw reply, with its quotes escaped, goes to the chart
                // unchanged. The unknown "extra" field and the second record's missing fields do
                // not stop the list from being built.
                Assert.Contains("[browser setChart(\"" + reply.Replace("\"", "\\\"") + "\")]", app.Show(Cards));
                string first = app.Show(Cards + "ScrollView/Viewport/Content/Item(Clone)");
                Assert.Contains("da \"45\"", first);
                Assert.Contains("strabismus \"是\"", first);
                Assert.Contains("remark \"色弱,眼颤\"", first);
                Assert.Contains("Text_TimeDate \"2026-08-08\"", app.Show(Cards + "ScrollView/Viewport/Content/Item(Clone)#2"));
            }
        }
    }
}
