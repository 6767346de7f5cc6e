using Core.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

public class HttpRequest : SingletonTemplate<HttpRequest>
{
    private const int TIMEOUT = 5;
    private string httpUrl = null;

    public string HttpUrl
    {
        get
        {
            // Read once from global bean 1003 and cached. It is looked up again only while the
            // cached value is null or empty.
            if (string.IsNullOrEmpty(httpUrl))
            {
                httpUrl = BeanFactory.getGlobalBean(1003).t_string_param;
            }
            return httpUrl;
        }
    }
   
    /// <summary>
    ///  请求处理
    /// </summary>
    public void Request(String url, Hashtable param, Action<WWW> callback,
        Action errorCallback = null, Action timeoutCallback = null)
    {
        String arg = String.Empty;
        // Builds the query from the table's entries without encoding, leaving a trailing '&'. The
        // table {a:1, b:2} gives "a=1&b=2&", in the Hashtable's own enumeration order. An empty
        // table leaves the URL ending in "?".
        foreach (DictionaryEntry item in param)
        {
            arg += item.Key.ToString() + "=" + item.Value.ToString() + "&";
        }

        string realUrl = this.HttpUrl + url + "?" + arg;

        SingletonTemplate<WWWLoader>.Singleton.addRequest(realUrl,TIMEOUT, callback, () =>
        {
            Logger.err("请求超时:" + url);
            if (timeoutCallback != null)
            {
                timeoutCallback();
            }
        }, () =>
        {
            Logger.err("请求错误:" + url);
            if (errorCallback != null)
            {
                errorCallback();
            }
        });

    }

    /// <summary>
    /// The url is used as given. It is not prefixed with HttpUrl.
    /// </summary>
    public void RequestWebForm(string url, WWWForm form, Action<WWW> callback,
        Action<string> errorCallback)
    {
        CoroutineManager.Singleton.startCoroutine(RequestWWWForm(url, form, callback, errorCallback));
    }

	private System.Collections.IEnumerator RequestWWWForm(string url, WWWForm form, Action<WWW> callback, Action<string> errorCallback)
	{
		WWW www = new WWW(url, form);
		yield return www;
		// A non-empty error calls errorCallback with the error text and stops, so callback runs
		// only on success.
		if (!string.IsNullOrEmpty(www.error))
		{
			errorCallback(www.error);
			yield break;
		}
		callback(www);
	}

	public void RequestNoCallback(String url)
	{
		new WWW(url);
	}

}
