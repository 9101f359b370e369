/*
 * Tests the Android bridge classes of the game SDK: core init, account, app-log, game report,
 * customer support, feedback and debug, plus the editor versions. Handler results wait for
 * UnityDispatcher.Update, so each test ticks the dispatcher before asserting. Handlers write into
 * the shared received list. Login state and the global handlers are static, so the constructor
 * first logs out and drains the queue.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using com.ss.union.game.sdk.account;
using com.ss.union.game.sdk.core;
using com.ss.union.game.sdk.customerSystem;
using FenvaDex.Union;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class SdkBridgeTests
    {
        private readonly UnityDispatcher dispatcher = new UnityDispatcher();
        private readonly LGAndroidAccount account = new LGAndroidAccount();
        /// <summary>
        /// Collects every handler call as text, in the order the dispatcher delivered it; most
        /// tests assert on the whole list.
        /// </summary>
        private readonly List<string> received = new List<string>();

        public SdkBridgeTests()
        {
            // Closing the account with no handlers ends any login a previous test left. The Update
            // then drains what that queued, so none of it lands in this test's list.
            account.Init();
            account.CloseAccount(null, null);
            dispatcher.Update();
        }

        private Action<int, string> Fail(string call)
        {
            // Records only the call name and the code, so tests compare failures without depending
            // on message text.
            return (code, message) => received.Add(call + " failed " + code);
        }

        private void LogIn()
        {
            // The tick after NormalLogin delivers the login callbacks, so the global handlers have
            // fired by the time this returns.
            account.NormalLogin();
            dispatcher.Update();
        }

        [Fact]
        public void InitReportsTheSdkIdsOnlyWhenTheDispatcherTicks()
        {
            LGInitSuccessInfo info = null;
            new LGAndroidCoreInit().Init(result => info = result, Fail("init"));
            // Init hands nothing to the handler until the dispatcher ticks.
            Assert.Null(info);

            dispatcher.Update();

            var appLog = LGAppLogService.Instance;
            Assert.NotEmpty(info.DeviceID);
            // The four ids reported at init match what the app-log service returns.
            Assert.Equal(new[] { appLog.GetDid(), appLog.GetIid(), appLog.GetSsid(), appLog.GetUserUniqueID() },
                new[] { info.DeviceID, info.InstallID, info.SsID, info.UserUniqueID });
            Assert.Empty(received);
        }

        [Fact]
        public void InitFailureReachesOnlyTheFailHandlerAndANullHandlerDropsTheResult()
        {
            LGSDKCore.InitFailCode = 7;
            new LGAndroidCoreInit().Init(result => received.Add("success"), Fail("init"));
            // With InitFailCode at 7 the first call fails with code 7. This second call has a null
            // success handler and yields nothing, even though its fail handler is set, so three
            // calls give only two entries.
            new LGAndroidCoreInit().Init(null, Fail("init"));
            LGSDKCore.InitError = "no config";
            // With InitError also set, the code reported is -1, not the still-set 7.
            new LGAndroidCoreInit().Init(result => received.Add("success"), Fail("init"));
            dispatcher.Update();

            Assert.Equal(new[] { "init failed 7", "init failed -1" }, received);
        }

        [Fact]
        public void LoginCallsEndInTheGlobalHandlers()
        {
            LGAbsAccount.GlobalLoginBoxPopCallback = () => received.Add("box");
            LGAbsAccount.GlobalLoginSuccessCallback = (user, mode) =>
                received.Add(mode + " " + user.UserID + " " + user.IsVisitor + " " + (user.Token != null));
            LGAbsAccount.GlobalLoginFailCallback = (code, message, mode) => received.Add(mode + " failed " + code);

            // Binding before any login fails through the global fail handler, which is named by
            // the call. Its result waits in the queue ahead of the login, so it comes first.
            account.VisitorBindAccount();
            LogIn();
            // The user id is the second space-separated word of the login line, as in "NormalLogin
            // <id> True True".
            string visitorId = account.IsVisitor() ? received[2].Split(' ')[1] : null;
            // Binding the logged-in visitor keeps the id but reports IsVisitor False; switching
            // yields a different user id.
            account.VisitorBindAccount();
            dispatcher.Update();
            account.SwitchAccount();
            dispatcher.Update();

            Assert.Equal("VisitorBindAccount failed " + AccountService.ErrorNotLoggedIn, received[0]);
            // A login first shows the login box, then reports success with visitor True and a
            // non-null token.
            Assert.Equal("box", received[1]);
            Assert.Equal("NormalLogin " + visitorId + " True True", received[2]);
            Assert.Equal("VisitorBindAccount " + visitorId + " False True", received[3]);
            Assert.StartsWith("SwitchAccount ", received[4]);
            Assert.DoesNotContain(visitorId, received[4]);
            Assert.Equal(5, received.Count);
        }

        [Fact]
        public void AccountCallsReadAndChangeTheLoggedInUser()
        {
            LGUser loggedIn = null;
            LGAbsAccount.GlobalLoginSuccessCallback = (user, mode) => loggedIn = user;
            LogIn();
            Dictionary<string, object> info = null;
            string nickname = null;
            LGUser unbound = null;
            string closed = null;

            // IsVisitor is answered directly, without a tick, right after the visitor login.
            Assert.True(account.IsVisitor());
            account.UpdateNickname(value => nickname = value, Fail("UpdateNickname"));
            account.QueryAccountInfo(value => info = value, Fail("QueryAccountInfo"));
            account.VisitorBindAccount();
            // All four calls run on one tick in call order. The query already sees the new
            // nickname while is_visitor is still true, and unbind after bind returns the user as a
            // visitor again.
            account.UnBind(user => unbound = user, Fail("UnBind"));
            dispatcher.Update();
            // Closing the account reports a message that contains the user id and leaves nobody
            // logged in, so IsVisitor turns false.
            account.CloseAccount(message => closed = message, Fail("CloseAccount"));
            dispatcher.Update();

            Assert.Equal(loggedIn.UserID, info["user_id"]);
            Assert.Equal(nickname, info["nick_name"]);
            Assert.Equal(true, info["is_visitor"]);
            Assert.Equal(loggedIn.UserID, unbound.UserID);
            Assert.True(unbound.IsVisitor);
            Assert.Contains(loggedIn.UserID, closed);
            Assert.False(account.IsVisitor());
            Assert.Empty(received);
        }

        [Fact]
        public void AccountCallsWithNobodyLoggedInFail()
        {
            account.QueryAccountInfo(value => received.Add("info"), Fail("QueryAccountInfo"));
            account.UpdateNickname(value => received.Add("nickname"), Fail("UpdateNickname"));
            account.UnBind(value => received.Add("unbind"), Fail("UnBind"));
            account.CloseAccount(value => received.Add("close"), Fail("CloseAccount"));
            // Null handlers are allowed here: the call fails silently and adds no fifth entry.
            account.UpdateNickname(null, null);
            dispatcher.Update();

            // Each call fails with the not-logged-in code, in the order the calls were made.
            int code = AccountService.ErrorNotLoggedIn;
            Assert.Equal(new[]
            {
                "QueryAccountInfo failed " + code, "UpdateNickname failed " + code, "UnBind failed " + code,
                "CloseAccount failed " + code
            }, received);
        }

        [Fact]
        public void QueryAccountInfoGivesNullForJsonThatIsNotAnObject()
        {
            // The JSON-parsing callback is a private nested proxy, built by reflection with a
            // success handler and a fail handler.
            var callbackType = typeof(LGAndroidAccount).GetNestedType("QueryAccountInfoCallBack", BindingFlags.NonPublic);
            var results = new List<Dictionary<string, object>>();
            var callback = (AndroidJavaProxy)Activator.CreateInstance(callbackType,
                (Action<Dictionary<string, object>>)results.Add, Fail("QueryAccountInfo"));

            // JSON that is an array rather than an object reaches the success handler as null.
            callback.Invoke("onQuerySuccess", "[1, 2]");
            // In an object, numbers arrive as long, arrays as List<object>, and JSON null as null.
            callback.Invoke("onQuerySuccess", "{\"level\": 3, \"tags\": [\"a\"], \"vip\": null}");
            dispatcher.Update();

            Assert.Null(results[0]);
            Assert.Equal(3L, results[1]["level"]);
            Assert.Equal(new List<object> { "a" }, results[1]["tags"]);
            Assert.Null(results[1]["vip"]);
        }

        [Fact]
        public void AppLogServiceForwardsEveryCall()
        {
            // The core is initialised without handlers before the service is used.
            new LGAndroidCoreInit().Init(null, null);
            // Seeds the static A/B config so that one key is present and another falls back to its
            // default.
            com.fenvadex.applog.AppLog.AbConfig["layout"] = "grid";
            var appLog = LGAppLogService.Instance;
            string config = null;

            using (var console = new ConsoleCapture())
            {
                appLog.SetUserUniqueID("u-1");
                Assert.Equal("u-1", appLog.GetUserUniqueID());
                Assert.NotNull(appLog.GetDid());
                Assert.NotNull(appLog.GetUdid());
                Assert.NotNull(appLog.GetIid());
                Assert.NotNull(appLog.GetSsid());
                Assert.NotNull(appLog.GetClientUdid());
                Assert.NotNull(appLog.GetOpenUdid());
                Assert.Equal("grid", appLog.GetAbConfig("layout", "list"));
                Assert.Equal("list", appLog.GetAbConfig("missing", "list"));
                // On the tick, the listener fires with True and the whole config as JSON.
                appLog.Android_registerAbConfigGetListener((changed, value) => config = changed + " " + value);
                appLog.SetHeaderInfo(new Dictionary<string, object> { ["vip"] = 2 });
                appLog.OnEventV3("start", "{\"level\":1}");
                appLog.SetCommonHeader("season", "s1");
                appLog.RemoveCommonHeader("season");
                appLog.SetChannel("store");
                appLog.SetZoneID("z");
                appLog.SetServerID("s");
                appLog.SetSdkOpenId("o");
                appLog.SetUserType("t");
                appLog.SetRoleID("r");
                appLog.SetUserLevel("3");
                appLog.Android_Flush();
                appLog.Dispose();
                dispatcher.Update();

                Assert.Equal("True {\"layout\":\"grid\"}", config);
                string printed = console.Text;
                // Lines are checked with Contains, so their order and any extra output do not
                // matter; dictionaries print as {key=value}.
                foreach (var line in new[]
                         {
                             "AppLog.setUserUniqueID(u-1)", "AppLog.getUdid()", "AppLog.getClientUdid()",
                             "AppLog.getOpenUdid()", "AppLog.setHeaderInfo({vip=2})",
                             "AppLogManager.onEventV3(start, {\"level\":1})", "setCommonHeader(season, s1)",
                             "removeCommonHeader(season)", "setChannel(store)", "setZoneID(z)", "setServerID(s)",
                             "setSdkOpenId(o)", "setUserType(t)", "setRoleID(r)", "setUserLevel(3)", "AppLog.flush()"
                         })
                {
                    Assert.Contains(line, printed);
                }
            }
        }

        [Fact]
        public void GameReportPassesEveryArgumentInOrder()
        {
            var report = new LGAndroidGameReport();
            using (var console = new ConsoleCapture())
            {
                // Each call prints one line. With the prefix removed, the test checks the order of
                // the calls and of their arguments, with bools printed in lower case.
                report.OnEventRegister("phone", true);
                report.OnEventLogin("visitor", false);
                report.OnEventPurchase("gift", "pack", "g1", 2, "store", "CNY", true, 6);
                report.OnEventAccessAccount("phone", true);
                report.OnEventQuest("q1", "main", "Start", 1, false, "first quest");
                report.OnEventUpdateLevel(5);
                report.OnEventCreateGameRole("role-1");
                report.OnEventCheckOut("gift", "pack", "g1", 2, true, "gem", "CNY", false, 60);
                report.OnEventAddToFavorite("skin", "red", "s1", 1, true);
                report.OnEventAccessPaymentChannel("card", false);
                report.OnEventAddCart("skin", "blue", "s2", 3, true);
                report.OnEventViewContent("shop", "front", "p1");

                Assert.Equal(new[]
                {
                    "onEventRegister(phone, true)", "onEventLogin(visitor, false)",
                    "onEventPurchase(gift, pack, g1, 2, store, CNY, true, 6)", "onEventAccessAccount(phone, true)",
                    "onEventQuest(q1, main, Start, 1, false, first quest)", "onEventUpdateLevel(5)",
                    "onEventCreateGameRole(role-1)", "onEventCheckOut(gift, pack, g1, 2, true, gem, CNY, false, 60)",
                    "onEventAddToFavorite(skin, red, s1, 1, true)", "onEventAccessPaymentChannel(card, false)",
                    "onEventAddCart(skin, blue, s2, 3, true)", "onEventViewContent(shop, front, p1)"
                }, Array.ConvertAll(console.Text.Trim().Split(Environment.NewLine),
                    line => line.Replace("[SDK] GameReportHelper.", "")));
            }
        }

        [Fact]
        public void CustomerSystemOpensCountsAndPollsUnreadMessages()
        {
            LGAbsCustomerSystem.OnOpenSuccess = () => received.Add("opened");
            LGAbsCustomerSystem.OnOpenFail = Fail("open");
            LGAbsCustomerSystem.OnFindUnReadSuccess = count => received.Add("unread " + count);
            LGAbsCustomerSystem.OnFindUnReadFail = Fail("unread");
            var support = new LGAndroidCustomerSystem();
            // Before login, both calls fail with the not-logged-in code.
            support.OpenCustomerSystem();
            support.FindUnReadMessageCount();
            LogIn();
            CustomerSystemService.UnreadMessageCount = 3;
            // After login the count is 3. Opening the page then resets it, so the next query gives
            // 0, and the one tick delivers all three results in order.
            support.FindUnReadMessageCount();
            support.OpenCustomerSystem();
            support.FindUnReadMessageCount();
            dispatcher.Update();
            int code = AccountService.ErrorNotLoggedIn;
            Assert.Equal(new[] { "open failed " + code, "unread failed " + code, "unread 3", "opened", "unread 0" },
                received);

            received.Clear();
            CustomerSystemService.UnreadMessageCount = 2;
            support.SetPollingUnreadMessageIntervalSecond(1);
            support.StartPollingUnreadMessageCount();
            // Polling runs every second; up to 30 ticks of 100 ms give the first result about 3 s
            // to arrive.
            for (int frame = 0; frame < 30 && received.Count == 0; frame++)
            {
                Thread.Sleep(100);
                dispatcher.Update();
            }

            support.StopPolling();
            // 1.2 s is longer than one interval, so a poll still running would add a second entry.
            Thread.Sleep(1200);
            dispatcher.Update();
            Assert.Equal(new[] { "unread 2" }, received);
        }

        [Fact]
        public void FeedbackPageOpensAndClosesForALoggedInUser()
        {
            LGAbsFeedback.OnOpenSuccess = () => received.Add("opened");
            LGAbsFeedback.OnOpenFail = Fail("open");
            LGAbsFeedback.OnClose = sent => received.Add("closed " + sent);
            var feedback = new LGAndroidFeedback();
            feedback.OpenUserFeedback();
            LogIn();
            // After login the page opens and, on the same tick, reports closing with nothing sent.
            feedback.OpenUserFeedback();
            dispatcher.Update();

            Assert.Equal(new[] { "open failed " + AccountService.ErrorNotLoggedIn, "opened", "closed False" }, received);
        }

        [Fact]
        public void DebugReachesTheDebugService()
        {
            var debug = new LGAndroidDebug();
            using (var console = new ConsoleCapture())
            {
                debug.ShowSdkVersion();
                // GetSDKVersion returns the service's version and also prints a getSdkVersion
                // line.
                Assert.Equal(LGDebugService.SdkVersion, debug.GetSDKVersion());
                debug.PlayBackgroundMusic();
                debug.StopBackgroundMusic();

                Assert.Equal(new[] { "showSdkVersion()", "getSdkVersion()", "playBackgroundMusic()", "stopBackgroundMusic()" },
                    Array.ConvertAll(Array.FindAll(console.Text.Split(Environment.NewLine),
                        line => line.Contains("LGDebugService.")), line => line.Replace("[SDK] LGDebugService.", "")));
            }
        }

        [Fact]
        public void EditorVersionsTakeEveryCallAndDoNothing()
        {
            // The editor versions print nothing and never call the listener. They give the default
            // for A/B config and an empty string for every id.
            var appLog = new LGEditorAppLog();
            var report = new LGEditorGameReport();
            using (var console = new ConsoleCapture())
            {
                appLog.Android_Flush();
                appLog.Android_registerAbConfigGetListener((changed, config) => received.Add("config"));
                appLog.SetUserUniqueID("u");
                appLog.SetHeaderInfo(new Dictionary<string, object> { ["k"] = 1 });
                appLog.OnEventV3("e", "{}");
                appLog.SetCommonHeader("k", "v");
                appLog.RemoveCommonHeader("k");
                appLog.SetChannel("c");
                appLog.SetZoneID("z");
                appLog.SetServerID("s");
                appLog.SetSdkOpenId("o");
                appLog.SetUserType("t");
                appLog.SetRoleID("r");
                appLog.SetUserLevel("1");
                appLog.Dispose();
                Assert.Equal("default", appLog.GetAbConfig("k", "default"));
                Assert.All(new[]
                {
                    appLog.GetDid(), appLog.GetUdid(), appLog.GetIid(),
                    appLog.GetSsid(), appLog.GetUserUniqueID(), appLog.GetClientUdid(), appLog.GetOpenUdid()
                }, Assert.Empty);
                report.OnEventRegister("m", true);
                report.OnEventLogin("m", true);
                report.OnEventPurchase("t", "n", "i", 1, "p", "c", true, 1);
                report.OnEventAccessAccount("a", true);
                report.OnEventQuest("q", "t", "n", 1, true, "d");
                report.OnEventUpdateLevel(1);
                report.OnEventCreateGameRole("r");
                report.OnEventCheckOut("t", "n", "i", 1, true, "v", "c", true, 1);
                report.OnEventAddToFavorite("t", "n", "i", 1, true);
                report.OnEventAccessPaymentChannel("p", true);
                report.OnEventAddCart("t", "n", "i", 1, true);
                report.OnEventViewContent("t", "n", "i");
                report.Dispose();
                // The tick shows that nothing was queued for the listener.
                dispatcher.Update();

                Assert.Empty(console.Text);
                Assert.Empty(received);
            }
        }
    }
}
