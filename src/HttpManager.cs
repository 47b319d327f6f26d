/*
 * Runs WWW requests that are polled once per frame and reports each outcome to a string callback:
 * the body text, HttpConst.HTTPERROR or HttpConst.TIMEOUT. CreateHttpRequest queues a request and
 * switches the component on; Update retires finished requests and switches itself off when the
 * queue is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class HttpManager : MonoBehaviour
{
	public class HttpModel{
		public float startTime;
		public float timeout;
		/// <summary>
		/// Example: a request started at 10.0 s with the default 5 s limit times out once real time
		/// passes 15.0 s; Update checks for a finished download before this.
		/// </summary>
		public bool IsTimeout
		{
			get
			{
				//使用Time.realtimeSinceStartup不应该出错
				return Time.realtimeSinceStartup - startTime > timeout;
			}
		}

		public string url;
		public EventAction1<string> result_action;
		public WWW www;
		public string result_str;
	}

    public const float DEFALT_TIMEOUT = 5f;

    List<HttpModel> http_list = new List<HttpModel>();
	private int count;

    /// <summary>
    /// 创建http请求
    /// </summary>
    public void CreateHttpRequest(string _url, EventAction1<string> _result_action, float _timeout = DEFALT_TIMEOUT,WWWForm _form = null)
    {
        HttpModel http_model = new HttpModel()
        {
            result_action = _result_action,
            url = _url,
            startTime = Time.realtimeSinceStartup,
            timeout = _timeout
        };

        if (null == _form) {
			http_model.www = new WWW(_url);
		}else{
			http_model.www = new WWW(_url,_form);
		}

        http_list.Add(http_model);

		if (!this.enabled) {
			this.enabled = true;
		}
    }
	void Update(){
		
		count = http_list.Count;

        if (count == 0)
        {
            this.enabled = false;
            return;
        }

        for(int i = 0; i < count; i++)
        {
            HttpModel http_model = http_list[i];

			if (http_model.www.isDone) {
				if (string.IsNullOrEmpty(http_model.www.error)) {
					http_model.result_str = http_model.www.text;
				} else {
					http_model.result_str = HttpConst.HTTPERROR;
				}
			} else if (http_model.IsTimeout) {
				http_model.result_str = HttpConst.TIMEOUT;
			}

            if (http_model.result_str != null)
            {
                http_model.www.Dispose();
                http_model.www = null;

                http_list.RemoveAt(i);

                // Stepping i and count back keeps the loop on the element that shifted into slot i
                // after RemoveAt.
                i--;
                count--;
                // The callback runs after removal, so a request it creates is appended beyond
                // count and is first polled on the next frame.
                http_model.result_action(http_model.result_str);
                http_model.result_action = null;
            }
        }
	}
}
