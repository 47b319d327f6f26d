using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.sh.sdk.shareinstall.plugins.unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BehaviourTests
{
    /// <summary>
    /// frames counts Update calls, which lets the singleton test tell which copy still receives
    /// frames.
    /// </summary>
    public class Kept : UnitySingleton<Kept>
    {
        public int frames;

        void Update()
        {
            frames++;
        }
    }

    /// <summary>
    /// Answers each request with its method and body, 404 for /missing, and never for /hang.
    /// </summary>
    sealed class TestServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// The trailing slash is required, because HttpListener rejects prefixes that do not end in
        /// "/".
        /// </summary>
        public readonly string Url = "http://127.0.0.1:" + FreePort() + "/";

        public TestServer()
        {
            listener.Prefixes.Add(Url);
            listener.Start();
            // A background thread does not keep the test process alive after the tests finish.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    string path = context.Request.Url.AbsolutePath;
                    if (path == "/hang")
                    {
                        // The context is never answered, so the client waits until the manager's
                        // own timeout fires.
                        continue;
                    }
                    context.Response.StatusCode = path == "/missing" ? 404 : 200;
                    // Disposing the writer closes the response stream, which sends the answer.
                    using (StreamWriter writer = new StreamWriter(context.Response.OutputStream))
                    {
                        // A GET has an empty body, giving "GET:", and the form POST gives
                        // "POST:user=ann".
                        writer.Write(context.Request.HttpMethod + ":" + new StreamReader(context.Request.InputStream).ReadToEnd());
                    }
                }
            }
            catch (Exception)
            {
                // The listener was closed.
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    /// <summary>
    /// Binding to port 0 lets the system choose a port; it is released at once, so nothing listens
    /// there afterwards, which the refused-connection case relies on.
    /// </summary>
    static int FreePort()
    {
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        return port;
    }

    static string Captured(Action action)
    {
        // Both streams are restored in finally, so an action that throws does not leave the
        // console redirected for later tests.
        TextWriter output = Console.Out, error = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        Console.SetError(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(output);
            Console.SetError(error);
        }
        return log.ToString();
    }

    [Fact]
    public void HttpManagerHandsEachRequestOneAnswer()
    {
        using (TestServer server = new TestServer())
        {
            HttpManager http = new GameObject("HttpManager").AddComponent<HttpManager>();
            List<string> answers = new List<string>();
            WWWForm form = new WWWForm();
            form.AddField("user", "ann");
            float start = Time.realtimeSinceStartup, timedOut = 0;
            http.CreateHttpRequest(server.Url + "hello", result => answers.Add("get " + result));
            // The default timeout is passed explicitly only so that the form can be given as the
            // fourth argument.
            http.CreateHttpRequest(server.Url + "echo", result => answers.Add("post " + result), HttpManager.DEFALT_TIMEOUT, form);
            http.CreateHttpRequest(server.Url + "missing", result => answers.Add("missing " + result));
            http.CreateHttpRequest("http://127.0.0.1:" + FreePort() + "/", result => answers.Add("refused " + result));
            http.CreateHttpRequest(server.Url + "hang", result =>
            {
                answers.Add("hang " + result);
                timedOut = Time.realtimeSinceStartup - start;
            }, 0.5f);

            // At most 500 frames of 20 ms, about 10 s, so a manager that never finishes fails the
            // assert below instead of hanging the run.
            for (int frame = 0; frame < 500 && http.enabled; frame++)
            {
                Thread.Sleep(20);
                Host.RunFrame(0.02f);
            }

            Assert.False(http.enabled);
            // Answers arrive in network order, so they are sorted first; the 404 and the refused
            // connection both expect HTTPERROR, and the unanswered request expects TIMEOUT.
            Assert.Equal(new[] { "get GET:", "hang " + HttpConst.TIMEOUT, "missing " + HttpConst.HTTPERROR,
                "post POST:user=ann", "refused " + HttpConst.HTTPERROR }, answers.OrderBy(answer => answer));
            // Real time is used, so the timeout must not fire before the 0.5 s given above.
            Assert.True(timedOut >= 0.5f);
            http.CreateHttpRequest(server.Url + "hello", result => { });
            // Queuing a new request switches the finished manager back on.
            Assert.True(http.enabled);
        }
    }

    [Fact]
    public void ShareInstallLogsWhatTheHostHandsIt()
    {
        GameObject first = new GameObject(IShareInstall.SHAREINSTALL_OBJECT);
        ShareInstall share = first.AddComponent<ShareInstall>();
        // No frame has run yet, so Start has not registered the delegate and the callback logs
        // that it is missing.
        Assert.Contains("installDelegate is null", Captured(() => share._installCallback("early")));

        string log = Captured(() =>
        {
            Host.RunFrame(0.02f);
            first.SendMessage(IShareInstall.SHAREINSTALL_INSTALL_CALLBACK, "{\"channel\":\"a\"}");
            first.SendMessage(IShareInstall.SHAREINSTALL_WAKEUP_CALLBACK, "{\"room\":\"b\"}");
            share._installCallback(null);
            share._wakeupCallback(null);
            share.ReportRegister();
            share.ClearAppGetInfoListener();
        });
        // The two "Unsupported Platform" lines come before the install line, so the frame's Start
        // produced them; of the four calls after the two messages, only one adds a line.
        Assert.Equal(new[] { "ShareInstallUnity Unsupported Platform", "ShareInstallUnity Unsupported Platform",
            "ShareinstallUnity getInstallCallback : 安装参数={\"channel\":\"a\"}",
            "ShareinstallUnity wakeupParamsCallback : 唤醒参数={\"room\":\"b\"}",
            "ShareInstallUnity Unsupported Platform" }, log.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));

        // A second ShareInstall takes over instance, and the first one's component is destroyed,
        // so GetComponent on the first object skips it.
        ShareInstall second = new GameObject(IShareInstall.SHAREINSTALL_OBJECT).AddComponent<ShareInstall>();
        Assert.Same(second, ShareInstall.instance);
        Assert.Null(first.GetComponent<ShareInstall>());
    }

    [Fact]
    public void AndroidCallsReachTheJavaSide()
    {
        string log = Captured(() =>
        {
            AndroidShareInstall android = new AndroidShareInstall();
            android.getInstall();
            android.registerWakeupHandler();
            android.reportRegister();
            android.clearAppGetInfoListener();
            JuFengManger.Instance.setRegister("mail", false);
            JuFengManger.Instance.setUpdateLevel(7);
            JuFengManger.Instance.onEventV3("button", "{}");
            JuFengManger.Instance.setUserUniqueID("u1");
            JuFengManger.Instance.setPurchase();
        });
        const string wrapper = "com.sh.sdk.shareinstall.plugins.unity.ShareInstallWrapper.";
        const string activity = "com.unity3d.player.UnityPlayer.currentActivity.";
        // The Android stub logs Class.method(args) joined with ", ", so bool arguments appear as
        // False and True. setPurchase takes no arguments here, yet fixed values reach the Java
        // side.
        Assert.Equal(new[] {
            wrapper + "getInstall(com.sh.sdk.shareinstall.plugins.unity.ShareInstallInstallCallback)",
            "com.sh.sdk.shareinstall.plugins.unity.ShareInstallWakeupCallback.registerWakeup()",
            wrapper + "reportRegister()",
            wrapper + "clearAppGetInfoListener()",
            activity + "setRegister(mail, False)",
            activity + "setUpdateLevel(7)",
            activity + "onEventV3(button, {})",
            activity + "setUserUniqueID(u1)",
            activity + "setPurchase(1, zuan, 1101, 1, 支付宝, RMB, True, 6)" },
            log.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }

    [Fact]
    public void UnitySingletonKeepsTheFirstAndDestroysLaterCopies()
    {
        Kept first = new GameObject("Kept").AddComponent<Kept>();
        GameObject copy = new GameObject("Copy");
        Kept second = copy.AddComponent<Kept>();
        // Awake ran inside AddComponent, so the copy was destroyed before this frame: its Update
        // never runs and Find("Copy") finds nothing.
        Host.RunFrame(0.02f);

        Assert.Same(first, Kept.Instance);
        Assert.Same(first.transform, first.trans);
        Assert.Null(second.trans);
        Assert.Null(GameObject.Find("Copy"));
        Assert.Equal(1, first.frames);
        Assert.Equal(0, second.frames);
    }

    [Fact]
    public void RotationTurnsAboutItsAxis()
    {
        Rotation rotation = new GameObject("Rotation").AddComponent<Rotation>();
        rotation.angle = 90;
        rotation.rotationDir = Rotation.RotationDir.Y;
        Host.RunFrame(0.5f);
        Host.RunFrame(0.25f);

        Vector3 angles = rotation.transform.eulerAngles;
        // Only Y turns: 90 degrees per second over 0.5 s + 0.25 s gives 45 + 22.5 = 67.5.
        Assert.Equal(new[] { 0f, 67.5f, 0f }, new[] { angles.x, angles.y, angles.z });
    }

    [Fact]
    public void ProcessLabelMoveCyclesItsDots()
    {
        GameObject labelObject = new GameObject("Label");
        Text text = labelObject.AddComponent<Text>();
        labelObject.AddComponent<ProcessLabelMove>().Content = "Wait";
        List<string> shown = new List<string>();
        for (int tick = 0; tick < 5; tick++)
        {
            Host.RunFrame(0.25f);
            shown.Add(text.text);
        }
        // Each 0.25 s frame is checked; the dots grow from one to three, three is shown twice, and
        // the count then wraps back to one.
        Assert.Equal(new[] { "Wait.", "Wait..", "Wait...", "Wait...", "Wait." }, shown);
    }
}
