/*
 * Parses a JSON reply and keeps its game_url string, leaving the field unchanged when that key is
 * missing.
 */
using UnityEngine;
using jalvotec.SimpleJSON;

public class HSCResAppInfoMsg
{
    public string game_url;

    public HSCResAppInfoMsg()
    {

    }

    public void Parse(string result)
    {
        JSONNode jsonNode = JSON.Parse(result);

        if (jsonNode["game_url"] != null)
        {
            game_url = jsonNode["game_url"].Value;
        }
    }
}
