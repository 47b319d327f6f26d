/*
 * Android bridge for the install-tracking plugin. The constructor looks up the current activity
 * and a Java wrapper class, and each override calls a static Java method on that wrapper or on a
 * callback class.
 */
using UnityEngine;
namespace com.sh.sdk.shareinstall.plugins.unity {
    public class AndroidShareInstall : IShareInstall {

        private AndroidJavaObject currentActivity;
        private AndroidJavaClass openinstallClass;

        public AndroidShareInstall() {
            AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            currentActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
            openinstallClass = new AndroidJavaClass("com.sh.sdk.shareinstall.plugins.unity.ShareInstallWrapper");

        }

        public override void getInstall() {
            // A new Java listener object is created on every call and passed to the wrapper's
            // getInstall.
            AndroidJavaObject listener = new AndroidJavaObject("com.sh.sdk.shareinstall.plugins.unity.ShareInstallInstallCallback");
            openinstallClass.CallStatic("getInstall", listener);
        }

        public override void registerWakeupHandler() {
            // Wakeup registration goes through a separate callback class rather than the wrapper
            // held in openinstallClass.
            AndroidJavaClass wakeUpAdapter = new AndroidJavaClass("com.sh.sdk.shareinstall.plugins.unity.ShareInstallWakeupCallback");
            wakeUpAdapter.CallStatic("registerWakeup");
        }

        public override void reportRegister() {
            openinstallClass.CallStatic("reportRegister");
        }

        public override void clearAppGetInfoListener() {
            openinstallClass.CallStatic("clearAppGetInfoListener");
        }
    }
}
