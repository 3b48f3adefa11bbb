/*
 * Builds a request URL. AddField joins key=value pairs with '&' into one query string. ToString
 * sends that string Base64-encoded through SecretInfo as the single parameter b, and ToUString
 * appends it raw.
 */
using UnityEngine;

public class MForm
{
    public MForm()
    {
    }

    public MForm(string url)
    {
        this.url = url;
    }

    private string url;
    private string data;
    private int count;
    public void AddField(string key, string value)
    {
        // Only the first pair has no leading '&': AddField("a","1") then AddField("b",2) gives
        // a=1&b=2.
        if (count == 0)
        {
            data += key + "=" + value;
        }
        else
        {
            data += "&" + key + "=" + value;
        }
        count++;
    }

    public void AddField(string key, int value)
    {
        AddField(key, value.ToString());
    }

    public void AddField(string key, float value)
    {
        AddField(key, value.ToString());
    }

    public override string ToString()
    {
        return url + "?b=" + SecretInfo.ToBase64(data);
    }

    //测试使用，非加密的请求
    public string ToUString()
    {
        return url + "?" + data;
    }
}
