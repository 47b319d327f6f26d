/*
 * Abstract base for the platform bridges, in which every method defaults to a no-op; the constants
 * name the GameObject and the callback methods that the native side sends to.
 */
namespace com.sh.sdk.shareinstall.plugins.unity {
    public abstract class IShareInstall {
        //此名字需要与Unity上挂载脚本的GameObject名相同
        public const string SHAREINSTALL_OBJECT = "ShareInstall";
        //用于绑定被回调对象的方法名
        public const string SHAREINSTALL_WAKEUP_CALLBACK = "_wakeupCallback";

        public const string SHAREINSTALL_INSTALL_CALLBACK = "_installCallback";

        public virtual void getInstall() {
        }

        public virtual void registerWakeupHandler() {
        }

        public virtual void reportRegister() {
        }

        public virtual void clearAppGetInfoListener() {
        }
    }
}
