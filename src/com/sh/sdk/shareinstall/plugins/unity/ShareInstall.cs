using UnityEngine;
namespace com.sh.sdk.shareinstall.plugins.unity {
	//必须把ShareInstall.cs脚本绑定到场景里的一个GameObject上，绑定其他GameObject会导致唤醒回调失效
    public class ShareInstall : MonoBehaviour
    {
        /// <summary>
        /// <para>回调列表</para>
        /// </summary>
        private static event ShareInstallDelegate installDelegate;
        private static event ShareInstallDelegate wakeupDelegate;

        private static bool isInit = false;
        public static ShareInstall instance;
        private static IShareInstall shareInstall;
        void Awake() {
            if (!isInit) {
#if !UNITY_EDITOR && UNITY_ANDROID
                shareInstall = new AndroidShareInstall();
#else
        shareInstall = new DefaultShareInstall();
#endif
                isInit = true;
            }
            if (instance != null) {
                Destroy(instance);
            }
            instance = this;
        }
        private void Start() {
            GetInstall(delegate (string data) {
                Debug.Log("ShareinstallUnity getInstallCallback : 安装参数=" + data);
            });
            RegisterWakeupHandler(delegate (string data) {
                Debug.Log("ShareinstallUnity wakeupParamsCallback : 唤醒参数=" + data);
            });
        }

        public delegate void ShareInstallDelegate(string shareInstallData);

		/// <summary>
		/// <para>Android获取安装参数方法</para>
		/// </summary>
		/// <param name="shareInstallDelegate">获取参数后，参数列表的回调事件方法</param>
		public void GetInstall(ShareInstallDelegate shareInstallDelegate) {
			installDelegate = shareInstallDelegate;
			shareInstall.getInstall();
		}

        /// <summary>
        /// 安装参数回调<br>
        /// <para>unity底层调用-不需要手动调用</para>
        /// </summary>
		///<param name="result">返回的Intent Uri字符串</param>
        public void _installCallback(string result) {
            if (result == null) {
                return;
            }
			if (installDelegate == null) {
				Debug.LogError("ShareInstallUnity _installCallback : installDelegate is null !");
				return;
			}
			installDelegate(result);
        }
		/// <summary>
        /// <para>Android唤醒参数监听方法</para>
		/// </summary>
		/// <param name="shareInstallDelegate">获取参数后，参数列表的回调事件方法</param>
		public void RegisterWakeupHandler(ShareInstallDelegate shareInstallDelegate) {
			wakeupDelegate = shareInstallDelegate;
			shareInstall.registerWakeupHandler();
		}
        /// <summary>
        /// 唤醒参数回调<br>
        /// <para>unity底层调用-不需要手动调用</para>
        /// </summary>
        /// <param name="result">参数列表的Json字符串</param>
        public void _wakeupCallback(string result) {
            if (result == null) {
                return;
            }
			if (wakeupDelegate == null) {
				Debug.LogError("ShareInstallUnity _wakeupCallback : wakeupDelegate is null !");
				return;
			}
			wakeupDelegate(result);
        }
        /// <summary>
        /// <para>
        /// 用于监听渠道页面下载后的唤起的记录；
        /// 开启程序后将来，在指定需要地方进行上报。（建议放到第一个场景），防止部分机型获取不到渠道参数
        /// </para>
        /// </summary>
        public void ReportRegister() {
            shareInstall.reportRegister();
        }
        /// <summary>
        /// <para>清理获取参数的接口</para>
        /// </summary>
        public void ClearAppGetInfoListener() {
            shareInstall.clearAppGetInfoListener();
        }
    }
}
