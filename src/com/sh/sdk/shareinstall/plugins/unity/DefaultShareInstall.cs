/*
 * Fallback used in the editor and in non-Android builds: each operation only logs an
 * unsupported-platform message, except clearing the listener, which does nothing.
 */
using UnityEngine;
namespace com.sh.sdk.shareinstall.plugins.unity {
public class DefaultShareInstall : IShareInstall {
        public DefaultShareInstall() {

        }

        public override void getInstall() {
            Debug.Log("ShareInstallUnity Unsupported Platform");
        }

        public override void registerWakeupHandler() {
            Debug.Log("ShareInstallUnity Unsupported Platform");
        }

        public override void reportRegister() {
            Debug.Log("ShareInstallUnity Unsupported Platform");
        }

        public override void clearAppGetInfoListener() {

        }
    }
}
