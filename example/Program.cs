/*
 * Points the scripts' HTTP root at a local game API server and builds a scene with the
 * share-install, HTTP, rotation and label components. It queues two requests, hands the
 * share-install object two host callbacks and makes the SDK calls. It then runs 50 ms frames until
 * http.enabled turns false, and prints what each part produced.
 */
using System;
using System.Threading;
using com.sh.sdk.shareinstall.plugins.unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the scripts: builds the scene, runs the frames, and prints what came back.
/// </summary>
public static class Program
{
    public static void Main()
    {
        using (GameApiServer api = new GameApiServer())
        {
            // Set before any request is queued, because HttpConst.GetGameUrl is built from Url
            // when it is read.
            HttpConst.Url = api.Url;

            new GameObject(IShareInstall.SHAREINSTALL_OBJECT).AddComponent<ShareInstall>();
            HttpManager http = new GameObject("HttpManager").AddComponent<HttpManager>();
            Rotation rotation = new GameObject("Rotation").AddComponent<Rotation>();
            GameObject labelObject = new GameObject("Label");
            Text text = labelObject.AddComponent<Text>();
            labelObject.AddComponent<ProcessLabelMove>().Content = "Loading";

            HSCResAppInfoMsg appInfo = new HSCResAppInfoMsg();
            string error = null;
            http.CreateHttpRequest(HttpConst.GetGameUrl, appInfo.Parse);
            // The server answers this path with 404, so error should receive the failure text; the
            // tests expect HttpConst.HTTPERROR for a 404.
            http.CreateHttpRequest(HttpConst.Url + "cardrift/unknown", result => error = result);

            // The first frame runs ShareInstall's Start, which registers the callbacks the host calls.
            Host.RunFrame(0.05f);
            // Find returns the object made above, because it has not been destroyed.
            GameObject shareInstall = GameObject.Find(IShareInstall.SHAREINSTALL_OBJECT);
            shareInstall.SendMessage(IShareInstall.SHAREINSTALL_INSTALL_CALLBACK, "{\"channel\":\"example\"}");
            shareInstall.SendMessage(IShareInstall.SHAREINSTALL_WAKEUP_CALLBACK, "{\"room\":\"42\"}");

            JuFengManger.Instance.setRegister();
            JuFengManger.Instance.setUpdateLevel(2);
            JuFengManger.Instance.onEventV3("start", "{}");
            JuFengManger.Instance.setUserUniqueID("user-1");
            JuFengManger.Instance.setPurchase();

            EventManager.AddListener<string>(1, message => Console.WriteLine("event 1 heard: " + message));
            Console.WriteLine("event 1 broadcast, listened: " + EventManager.Brocast(1, "ready"));

            // The loop has no frame cap, so it ends only when HttpManager has answered both
            // requests and switched itself off; the sleep gives the real requests time to finish
            // between frames.
            while (http.enabled)
            {
                Thread.Sleep(50);
                Host.RunFrame(0.05f);
            }

            Vector3 angles = rotation.transform.eulerAngles;
            Console.WriteLine("game_url: " + appInfo.game_url);
            Console.WriteLine("unknown address: " + error);
            Console.WriteLine("label: " + text.text);
            Console.WriteLine("rotation: (" + angles.x + ", " + angles.y + ", " + angles.z + ")");
        }
    }
}
