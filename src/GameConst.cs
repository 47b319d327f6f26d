using UnityEngine;

/// <summary>
/// game_id is appended as the game_id query value in HttpConst.GetGameUrl.
/// </summary>
public class GameConst
{
    /// <summary>
    /// 每个游戏根据策划的申请修改该game_id
    /// </summary>
    public const int game_id = 125;

    public const string client_secret = "YOUR_CLIENT_SECRET";

    /// <summary>
    /// 其他平台安装数据使用的类型
    /// </summary>
    public const int adcpa_type = 8;
}
