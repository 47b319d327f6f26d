/*
 * Builds request addresses for a game backend by appending fixed API paths and query strings to
 * one shared base address. It also holds the two error strings that HttpManager passes to
 * callbacks in place of a response body.
 */
using UnityEngine;

public class HttpConst
{
    public const string TIMEOUT = "ERROR_TIME_OUT";
    public const string HTTPERROR = "ERROR_HTTP_ERROR";
    /// <summary>
    /// Static rather than const, so it can be reassigned at run time; every address property below
    /// concatenates on each read, so a change affects all later requests.
    /// </summary>
    public static string Url = "https://game-api.example/api/v1/";

    /// <summary>
    /// 获取测试服务器列表
    /// </summary>
    public static string GetTestServerListUrl { get { return Url + "test/cardriftServerInfo"; } }

    /// <summary>
    /// 游客登录
    /// </summary>
    public static string GuestLoginUrl { get { return Url + "obveto/guestLogin"; } }

    /// <summary>
    /// 启动的日志地址
    /// </summary>
    public static string AdCpaUrl { get { return Url + "log/collectorDa"; } }

    /// <summary>
    /// lodin的日志地址
    /// </summary>
    public static string appLogCollectorDaUrl { get { return Url + "cardrift/appLogCollectorDa"; } }

    /// <summary>
    /// 获取游戏服务器列表
    /// </summary>
    public static string GetServerListUrl { get { return Url + "gameServer/userData"; } }

    public static string GetAdcpaUrl
    {
        get { return Url + "cardrift/appConfigData?conf_key=url_adcpa"; }
    }

    /// <summary>
    /// 取包数据
    /// </summary>
    public static string GetGameUrl { get { return Url + "cardrift/appConfigData?conf_key=url_gameapp&game_id=" + GameConst.game_id; } }


    /// <summary>
    /// Md5 取包数据
    /// </summary>
	public static string GetMd5FileUrl
    {
        get
        {
            return Url + "cardrift/appConfigData?conf_key=url_android_md5_files";
        }
    }
}
