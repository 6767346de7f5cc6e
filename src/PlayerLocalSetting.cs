/*
 * Keeps game settings as string key-value pairs in a LocalConfig.json file. The file is loaded
 * lazily on first access, and the whole table is rewritten after each change. The text is passed
 * through a character XOR both before writing and after reading.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Text;

public class PlayerLocalSetting : SingletonTemplate<PlayerLocalSetting>
{
    string localFile;
    Hashtable localData;
    string dataPath = AppConst.LocalConfig;//用于游戏设置相关
    private bool Initialize()
    {
        // Once the table has loaded, later calls reuse it and do not read the file again. Every
        // path returns true, so the false checks in the callers do not trigger.
        if (localData != null)
        {
            return true;
        }
        if (!Directory.Exists(dataPath))
        {
            Directory.CreateDirectory(dataPath);
        }
        // The path is built by plain concatenation, so dataPath has to end with its own separator.
        localFile = dataPath + "LocalConfig.json";

        if (!File.Exists(localFile))
        {
            localData = new Hashtable();
        }
        else
        {
            localData = JsonToHash();
        }
        return true;
    }

    private Hashtable JsonToHash()
    {
        
        string jsonTxt = File.ReadAllText(localFile, Encoding.Default);
		// Encrypt also decodes here, because applying the XOR twice gives back the original text.
		string jsonNew = Encrypt(jsonTxt);
        if (jsonNew.isNullOrEmpty()) 
        {
			return new Hashtable();
		}
        return jsonNew.ToHashtable();

    }

    private void SaveToJson()
    {
        string jsonStr = localData.toJson();
        string jsonNew = Encrypt(jsonStr);
        try
        {
			File.WriteAllText(localFile, jsonNew,Encoding.Default);
		}
		catch (System.Exception e) 
		{
			Debug.LogError("数据save失败");
			Debug.LogError(e.ToString ());
			Logger.err("数据save失败");
		}
        
    }

    private string Encrypt(string str)
    {
        // Each character is XORed with '\n' (10): 'a' (97) becomes 107 ('k'), and 107 turns back
        // into 97.
        char c = '\n';
        StringBuilder sb = new StringBuilder();
        char[] chars = str.ToCharArray();
        foreach (char i in chars)
        {
            char t = (char)(i ^ c);
            sb.Append(t);
        }
        return sb.ToString();
    }


    public void setDataToHash(string key, string value)
    {
        if (Initialize() == false)
        {
            return;
        }
        if (localData.ContainsKey(key))
        {
            // Setting a key to the value it already has returns early without writing the file.
            if (localData[key].ToString() == value)
            {
                return;
            }
            localData[key] = value;
        }
        else
        {
            localData.Add(key, value);
        }

        SaveToJson();
    }

    public bool hasDataInJson(string key)
    {
        if (Initialize() == false)
        {
            return false;
        }
        return  localData.ContainsKey(key);
    }

    public void DeleteKey(string key)
    {
        if (hasDataInJson(key))
        {
            localData.Remove(key);
        }
        // The file is rewritten even when the key was absent.
        SaveToJson();
    }


    public string getData(string key)
    {
        if (hasDataInJson(key))
        {
            return localData[key].ToString();
        }
        return string.Empty;
    }

    /// <summary>
    /// 清除所有本地记录
    /// </summary>
    public void ClearAllData()
    {
        if (Initialize() == false)
        {
            return ;
        }
        localData.Clear();
        SaveToJson();
        // Nulling the table makes the next access reload it from the file that was just written
        // empty.
        localData = null;
    }
}
