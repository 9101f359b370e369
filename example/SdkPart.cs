// The sdk part: starts the SDK bridge and runs each of its services once, in a user's order,
// ticking UnityDispatcher like frames so that the handlers' results arrive.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using FenvaDex.Union;

namespace Example
{
    public static class SdkPart
    {
        /// <summary>
        /// Update drains the static queue that UnityDispatcher.PostTask fills, so anything posted
        /// to it runs only inside Frame, on this thread.
        /// </summary>
        private static readonly UnityDispatcher dispatcher = new UnityDispatcher();

        private static void Frame()
        {
            // Only the tasks queued before this call run. A task posted while they run waits for
            // the next Frame, so a chain of callbacks can need more than one Frame.
            dispatcher.Update();
        }

        /// <summary>
        /// Passed as every fail handler below, with call naming the operation so failures from
        /// different services can be told apart in the output.
        /// </summary>
        private static void Fail(string call, int code, string message)
        {
            Console.WriteLine("  " + call + " failed: " + code + " " + message);
        }

        public static void Run()
        {
            Console.WriteLine("== SDK start");
            new LGAndroidCoreInit().Init(
                info => Console.WriteLine("  init success: DeviceID=" + info.DeviceID + " InstallID=" + info.InstallID +
                                          " SsID=" + info.SsID + " UserUniqueID=" + info.UserUniqueID),
                (code, message) => Fail("init", code, message));
            // A Frame after each call gives any result posted to the dispatcher a chance to run
            // before the next section starts.
            Frame();

            Console.WriteLine("== Login");
            // loggedIn is set only by the login success handler. The app log and editor sections
            // read loggedIn.UserID, so if login has not succeeded by the Frame after NormalLogin,
            // it is still null and those lines throw.
            LGUser loggedIn = null;
            // The global handlers are set before Init and NormalLogin because login results arrive
            // through these static fields rather than through arguments.
            LGAbsAccount.GlobalLoginBoxPopCallback = () => Console.WriteLine("  login box pops");
            LGAbsAccount.GlobalLoginSuccessCallback = (user, mode) =>
            {
                loggedIn = user;
                Console.WriteLine("  login success: " + user + " by " + mode);
            };
            LGAbsAccount.GlobalLoginFailCallback = (code, message, mode) => Fail("login by " + mode, code, message);
            var account = new LGAndroidAccount();
            account.Init();
            account.NormalLogin();
            Frame();

            Console.WriteLine("== Account");
            Console.WriteLine("  IsVisitor: " + account.IsVisitor());
            account.QueryAccountInfo(
                info => Console.WriteLine("  account info: " + string.Join(", ", info.Select(pair => pair.Key + "=" + pair.Value))),
                (code, message) => Fail("QueryAccountInfo", code, message));
            // Both requests are made before a single Frame, which runs whatever each one posted,
            // in the order it was queued.
            account.UpdateNickname(nickname => Console.WriteLine("  new nickname: " + nickname),
                (code, message) => Fail("UpdateNickname", code, message));
            Frame();
            account.VisitorBindAccount();
            Frame();
            account.UnBind(user => Console.WriteLine("  unbound, now: " + user),
                (code, message) => Fail("UnBind", code, message));
            Frame();
            account.SwitchAccount();
            Frame();

            Console.WriteLine("== App log");
            var appLog = LGAppLogService.Instance;
            appLog.SetUserUniqueID(loggedIn.UserID);
            Console.WriteLine("  UserUniqueID=" + appLog.GetUserUniqueID() + " Did=" + appLog.GetDid() + " Udid=" +
                              appLog.GetUdid() + " Iid=" + appLog.GetIid() + " Ssid=" + appLog.GetSsid() +
                              " ClientUdid=" + appLog.GetClientUdid() + " OpenUdid=" + appLog.GetOpenUdid());
            appLog.SetHeaderInfo(new Dictionary<string, object> { ["vip_level"] = 2, ["guild"] = "red" });
            appLog.SetCommonHeader("season", "s1");
            // Setting and then removing the same key exercises both calls on one header.
            appLog.RemoveCommonHeader("season");
            appLog.SetChannel("store");
            appLog.SetZoneID("zone-1");
            appLog.SetServerID("server-7");
            appLog.SetSdkOpenId(loggedIn.UserID);
            appLog.SetUserType("player");
            appLog.SetRoleID("role-" + loggedIn.UserID);
            appLog.SetUserLevel("12");
            // The AB test server hands out its config.
            com.fenvadex.applog.AppLog.AbConfig["shop_layout"] = "grid";
            // The listener is registered after the AB config is filled and before the next Frame,
            // so any notification it posts prints in that Frame.
            appLog.Android_registerAbConfigGetListener((changed, config) =>
                Console.WriteLine("  AB config (changed " + changed + "): " + config));
            Frame();
            // The second argument is the fallback. shop_layout was set above and missing_key was
            // not, so the two lines contrast a stored value with the fallback path.
            Console.WriteLine("  GetAbConfig shop_layout: " + appLog.GetAbConfig("shop_layout", "list"));
            Console.WriteLine("  GetAbConfig missing_key: " + appLog.GetAbConfig("missing_key", "fallback"));
            appLog.OnEventV3("level_start", "{\"level\":12}");
            appLog.Android_Flush();
            // Dispose comes after Flush, and appLog is not used again afterwards.
            appLog.Dispose();

            Console.WriteLine("== Game report");
            var report = new LGAndroidGameReport();
            report.OnEventLogin("account", true);
            report.OnEventUpdateLevel(12);
            report.OnEventPurchase("gift", "starter pack", "gift-1", 1, "store", "CNY", true, 6);

            Console.WriteLine("== Customer support");
            LGAbsCustomerSystem.OnOpenSuccess = () => Console.WriteLine("  support opened");
            LGAbsCustomerSystem.OnOpenFail = (code, message) => Fail("OpenCustomerSystem", code, message);
            LGAbsCustomerSystem.OnFindUnReadSuccess = count => Console.WriteLine("  unread messages: " + count);
            LGAbsCustomerSystem.OnFindUnReadFail = (code, message) => Fail("FindUnReadMessageCount", code, message);
            var support = new LGAndroidCustomerSystem();
            // The support desk has answered twice.
            com.ss.union.game.sdk.customerSystem.CustomerSystemService.UnreadMessageCount = 2;
            support.FindUnReadMessageCount();
            Frame();
            support.OpenCustomerSystem();
            Frame();
            // One more answer comes in while the game polls.
            com.ss.union.game.sdk.customerSystem.CustomerSystemService.UnreadMessageCount = 1;
            // The interval is set before polling starts. The 25 frames of 100 ms give about 2.5
            // seconds, more than two 1-second intervals, and any counts posted in that span print
            // as Frame drains them.
            support.SetPollingUnreadMessageIntervalSecond(1);
            support.StartPollingUnreadMessageCount();
            for (int frame = 0; frame < 25; frame++)
            {
                Thread.Sleep(100);
                Frame();
            }

            support.StopPolling();

            Console.WriteLine("== Feedback");
            LGAbsFeedback.OnOpenSuccess = () => Console.WriteLine("  feedback page opened");
            LGAbsFeedback.OnOpenFail = (code, message) => Fail("OpenUserFeedback", code, message);
            LGAbsFeedback.OnClose = sent => Console.WriteLine("  feedback page closed, sent: " + sent);
            new LGAndroidFeedback().OpenUserFeedback();
            Frame();

            Console.WriteLine("== Debug");
            var debug = new LGAndroidDebug();
            debug.ShowSdkVersion();
            Console.WriteLine("  SDK version: " + debug.GetSDKVersion());
            debug.PlayBackgroundMusic();
            debug.StopBackgroundMusic();

            Console.WriteLine("== Editor versions (no SDK in the editor)");
            // The editor classes are driven through the abstract types with the same calls as the
            // Android ones. The quotes printed around their results make an empty string visible.
            LGAbsApplog editorLog = new LGEditorAppLog();
            editorLog.SetUserUniqueID(loggedIn.UserID);
            editorLog.OnEventV3("level_start", "{\"level\":12}");
            Console.WriteLine("  GetDid: \"" + editorLog.GetDid() + "\" GetAbConfig shop_layout: \"" +
                              editorLog.GetAbConfig("shop_layout", "list") + "\"");
            LGAbsGameReport editorReport = new LGEditorGameReport();
            editorReport.OnEventLogin("account", true);
            Console.WriteLine("  OnEventLogin taken; nothing reached the SDK");

            Console.WriteLine("== Close account");
            // Closing the account runs last. The query after it prints whatever is reported for
            // the closed account, through either its success handler or Fail.
            account.CloseAccount(message => Console.WriteLine("  " + message),
                (code, message) => Fail("CloseAccount", code, message));
            Frame();
            account.QueryAccountInfo(info => Console.WriteLine("  account info: " + info),
                (code, message) => Fail("QueryAccountInfo", code, message));
            Frame();
        }
    }
}
