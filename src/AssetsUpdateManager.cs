/*
 * Brings the game's local resources up to date at startup, then runs the finish callback passed to
 * Init. Init starts a version check that retries every second. The result of the check either
 * signals a full version update or goes on to copy the packaged resources into the data directory
 * (if they are not yet there) and then download changed files from the update server. Downloads
 * are a queue in updateFiles that is taken one file at a time from index 0. Each retry path
 * re-enters at the same step. Progress and errors are published through the XProperty fields,
 * which InitXProperty creates before any coroutine sets them. curVersion is saved to the version
 * file only once resources are ready.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
using System;
using System.IO;
using Data.Pool;
using System.Text;

public class AssetsUpdateManager : SingletonBehaviourTemp<AssetsUpdateManager>
{
    //解压进程
    public XProperty<int> startExtractResource;
    public XProperty<int> extractResource;
    public XProperty<string> extractMapResource;

    //更新进程
    public XProperty<int> updateCheck;
    public XProperty<int> updateSize;
    public XProperty<int> updateResource;
    public XProperty<int> versionUpdate;
    public XProperty<string> errorTips;

    const int mTimeout = 30000;

    System.Action assetUpdateFinished;
    List<Hashtable> updateFiles;
    string curVersion;

    public void Init(System.Action finished)
    {
        assetUpdateFinished = finished;
        InitXProperty();
        FindObjectOfType<WindowUpdateRes>().Init();
        StartCoroutine(CheckVersion());
    }

    /// <summary>
    /// Waits one frame, fetches the remote version string and hands it to VersionComparison. On a
    /// network error, or when VersionComparison returns false, it shows the retry tip and starts a
    /// fresh copy of itself one second later, so only one check is ever pending.
    /// </summary>
    IEnumerator CheckVersion()
    {
        yield return new WaitForEndOfFrame();
        string url = AppConst.VersionUrl;
        WWW www = new WWW(url);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string newV = www.text;
            if (VersionComparison(newV))
            {
                errorTips.setProperty(string.Empty);
                yield break;
            }
        }
        errorTips.setProperty("网络错误,正在尝试重新连接..");
        yield return new WaitForSeconds(1.0f);
        StartCoroutine(CheckVersion());
    }

    //-2:新版本错误,-1:旧版本错误,0:无更新,1:资源更新,2:版本更新
    bool VersionComparison(string newV)
    {
        // The built-in version is the baseline. The stored version replaces it only if it compares
        // as newer (result 1 or 2), so a damaged or older version file cannot lower it.
        string curV = "0.1.1";
        if (File.Exists(AppConst.VersionFile))
        {
            var stored = File.ReadAllText(AppConst.VersionFile);
            int storedCompare = VersionComparison(stored, curV);
            if (storedCompare > 0)
            {
                curV = stored;
            }
        }
        var versionCompare = VersionComparison(newV, curV);
        // Kept even when no update follows, because OnResourceInited writes it to the version file
        // once loading ends.
        curVersion = newV;
        switch (versionCompare)
        {
            // A malformed remote version returns false, which makes CheckVersion retry.
            case -2:
                return false;
            case -1:
                CheckExtractResource();
                return true;
            case 0:
                // Nothing is downloaded here: the resources are already extracted and a version
                // was saved by an earlier run, so loading goes straight to OnResourceInited.
                if (PlayerPrefs.HasKey("extractAssets")
                    && PlayerPrefs.GetInt("extractAssets") == 1
                    && File.Exists(AppConst.VersionFile))
                {
                    OnResourceInited();
                    return true;
                }
                else
                {
                    CheckExtractResource();
                    return true;
                }
            case 1:
                CheckExtractResource();
                return true;
            case 2:
                // A major or minor bump clears the extract flag, so the next run copies the
                // packaged resources again. Only versionUpdate is signalled here, and no resources
                // are loaded.
                PlayerPrefs.SetInt("extractAssets", 0);
                versionUpdate.setProperty(0);
                return true;
            default:
                return false;
        }
    }

    //-2:新版本错误,-1:旧版本错误,0:无更新,1:资源更新,2:版本更新
    int VersionComparison(string newV, string curV)
    {
        // Each string must yield exactly three numbers. Examples: "1.2.0" against "1.1.9" gives 2,
        // "1.1.10" against "1.1.9" gives 1, and "1.0.5" against "1.1.0" gives 0, because an older
        // or equal remote version counts as no update.
        int[] newIntV = newV.toIntArray('.');
        if (newIntV.Length != 3)
        {
            return -2;
        }
        int[] curIntV = curV.toIntArray('.');
        if (curIntV.Length != 3)
        {
            return -1;
        }
        if (newIntV[0] > curIntV[0] || newIntV[0] == curIntV[0] && newIntV[1] > curIntV[1])
        {
            return 2;
        }
        if (newIntV[0] == curIntV[0] && newIntV[1] == curIntV[1] && newIntV[2] > curIntV[2])
        {
            return 1;
        }
        return 0;
    }

    void InitXProperty()
    {
        startExtractResource = new XProperty<int>();
        extractResource = new XProperty<int>();

        updateCheck = new XProperty<int>();
        updateSize = new XProperty<int>();
        updateResource = new XProperty<int>();
        versionUpdate = new XProperty<int>();
        errorTips = new XProperty<string>();

        extractMapResource = new XProperty<string>();
    }

    public void CheckExtractResource()
    {
        StartCoroutine(ExtractMapResource());
        // GetInt returns 0 when the key is missing, so a first run always extracts. Extraction is
        // also redone when the flag is 1 but the data directory or its files.txt has gone.
        int extracted = PlayerPrefs.GetInt("extractAssets");
        bool isExists = Directory.Exists(GameConfig.DataPath) && File.Exists(GameConfig.DataPath + "files.txt");
        if (extracted == 0)
        {
            isExists = false;
        }
        if (isExists)
        {
            OnUpdateResource();
        }
        else
        {
            CoroutineManager.Singleton.startCoroutine(OnExtractResource());
        }
    }

    IEnumerator OnExtractResource()
    {
        PopoTDMrg.Singleton.codingGameInit(2.0f);
        string dataPath = GameConfig.DataPath;  //数据目录
        string resPath = GameConfig.AppContentPath();  //游戏包资源目录
        // Only files at the top level of the data directory are deleted, because GetFiles is not
        // recursive, so subfolders stay in place.
        if (Directory.Exists(dataPath))
        {
            string[] allFiles = Directory.GetFiles(dataPath);
            foreach (var file in allFiles)
            {
                File.Delete(file);
            }
        }
        Directory.CreateDirectory(dataPath);
        string infile = resPath + "files.txt";
        string outfile = dataPath + "files.txt";
        if (File.Exists(outfile)) File.Delete(outfile);

        // On Android the packaged content cannot be read with File, so it is fetched through WWW
        // and its bytes are written out.
        if (Application.platform == RuntimePlatform.Android)
        {
            WWW www = new WWW(infile); yield return www;
            if (www.isDone) { File.WriteAllBytes(outfile, www.bytes); }
            yield return 0;
        }
        else File.Copy(infile, outfile, true);

        // The copied files.txt lists each packaged file under fileList. startExtractResource gets
        // the total and extractResource gets the running count.
        Hashtable fileList = File.ReadAllText(outfile).ToHashtable();
        Hashtable[] infos = fileList.HashToHashArr("fileList");
        startExtractResource.setProperty(infos.Length);
        int index = 0;
        foreach (var info in infos)
        {
            string filename = info.HashToString("filename");
            infile = resPath + filename;
            outfile = dataPath + filename;
            string dir = Path.GetDirectoryName(outfile);
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            if (Application.platform == RuntimePlatform.Android)
            {
                WWW www = new WWW(infile); yield return www;
                if (www.isDone) { File.WriteAllBytes(outfile, www.bytes); }
                yield return 0;
            }
            else
            {
                if (File.Exists(outfile)) File.Delete(outfile);
                File.Copy(infile, outfile, true);
            }
            extractResource.setProperty(++index);
            // Yields a frame after the 1st, 6th, 11th file and so on, which lets the progress UI
            // redraw during a long copy.
            if (index % 5 == 1)
            {
                yield return new WaitForEndOfFrame();
            }
        }
        // The flag is set only after every file has been copied, so an extraction that is cut off
        // runs again in full on the next start.
        PlayerPrefs.SetInt("extractAssets", 1);
        extractMapResource.setProperty("释放地图资源(此过程不耗流量)");
        yield return StartCoroutine(ExtractMapResource());
        OnUpdateResource();
    }

    IEnumerator ExtractMapResource()
    {
        PopoTDMrg.Singleton.codingGameInit(4.0f);
        // The list comes from the data directory, so if it has not been extracted yet the
        // coroutine ends at once. Only the keys of the parsed table are used, as file names.
        string mapFilePath = GameConfig.DataPath + "mapFiles.txt";
        if (!File.Exists(mapFilePath))
        {
            yield break;
        }
        string mapFiles = File.ReadAllText(mapFilePath);
        Hashtable mapHash = mapFiles.ToHashtable();
        string mapDataPath = GameConfig.AppContentPath() + "MapAssets/";
        string mapOutPath = GameConfig.DataPath + "MapAssets/";
        string mapConfigDataPath = GameConfig.AppContentPath() + "MapAssets/Config/";
        string mapConfigOutPath = GameConfig.DataPath + "MapAssets/Config/";
        // Deleting MapAssets recursively also removes Config. The Config step then recreates that
        // folder.
        if (Directory.Exists(mapOutPath))
        {
            Directory.Delete(mapOutPath, true);
        }
        Directory.CreateDirectory(mapOutPath);
        if (Directory.Exists(mapConfigOutPath))
        {
            Directory.Delete(mapConfigOutPath, true);
        }
        Directory.CreateDirectory(mapConfigOutPath);
        foreach (DictionaryEntry v in mapHash)
        {
            string file = v.Key.ToString();
            string resPath = string.Empty;
            string outPath = string.Empty;
            // JSON map files belong in the Config subfolder, and every other file goes to
            // MapAssets itself.
            if (file.EndsWith(".json"))
            {
                resPath = mapConfigDataPath + file;
                outPath = mapConfigOutPath + file;
            }
            else
            {
                resPath = mapDataPath + file;
                outPath = mapOutPath + file;
            }
            if (Application.platform == RuntimePlatform.Android)
            {
                WWW www = new WWW(resPath);
                yield return www;
                if (www.isDone)
                {
                    // An empty download is skipped, and on other platforms a missing source is
                    // skipped, so absent map files leave no empty file behind.
                    if (www.bytes.Length > 0)
                        File.WriteAllBytes(outPath, www.bytes);
                }
                yield return 0;
            }
            else
            {
                if (File.Exists(outPath)) File.Delete(outPath);
                if (File.Exists(resPath)) File.Copy(resPath, outPath, true);
            }
        }
    }

    string GetPathFile(string path)
    {
        // Returns the text after the last '/', or after the last '\' only if there is no '/'. For
        // example, "a/b\c" gives "b\c", and "abc" gives an empty string.
        int i = path.LastIndexOf("/");
        if (i == -1)
        {
            i = path.LastIndexOf("\\");
        }
        if (i == -1)
        {
            return string.Empty;
        }
        return path.Substring(i + 1);
    }

    void ReleaseAsset(string name)
    {

    }

    void OnUpdateResource()
    {
        PopoTDMrg.Singleton.codingGameInit(3.0f);
        string resPath = AppConst.UpdateUrl;
        string url = resPath + "files.txt";
        updateCheck.setProperty(0);
        // The server's files.txt is requested with mTimeout. A timeout and a failure both lead to
        // the same retry.
        SingletonTemplate<WWWLoader>.Singleton.addRequest_New(url, mTimeout, onFileListSuccess, onFileListTimeout, onFileListFailed);
    }

    private void onFileListFailed()
    {
        // The list is asked for again a second later, as the version check does.
        errorTips.setProperty("网络错误,正在尝试重新连接..");
        CoroutineManager.Singleton.delayedCall(1.0f, OnUpdateResource);
    }

    private void onFileListTimeout()
    {
        onFileListFailed();
    }

    void onFileListSuccess(WWW www)
    {
        string str = System.Text.Encoding.UTF8.GetString(www.bytes);
        updateCheck.setProperty(100);
        errorTips.setProperty(string.Empty);
        updateFiles = GetUpdateFiles(str);
        StartPreDownloadFile();
    }

    void StartPreDownloadFile()
    {
        // The sizes of all queued files are summed for the progress display. A total of zero or
        // less ends the update without downloading anything, even if entries are queued.
        int totalSize = 0;
        foreach (Hashtable file in updateFiles)
        {
            totalSize += file.HashToInt("size");
        }
        if (totalSize <= 0)
        {
            OnResourceInited();
            return;
        }
        updateSize.setProperty(totalSize);

        StartDownloadFile();
    }

    void StartDownloadFile()
    {
        // The queue head is always index 0. Only OnFiletSuccess removes it, so the retry callbacks
        // download the same file again.
        if (updateFiles.Count == 0)
        {
            OnResourceInited();
            return;
        }
        string resPath = AppConst.UpdateUrl;
        var file = updateFiles[0];
        string url = resPath + file.HashToString("filename");
        SingletonTemplate<WWWLoader>.Singleton.addRequestWithFilesize(url, file.HashToInt("size"), OnFiletSuccess, OnFileTimeOutCallBack, OnFileFailCallBack, OnProgress, WWWLoader.hotUpdate);
    }

    void OnProgress(float v)
    {

    }

    void OnFileFailCallBack()
    {
        Logger.err("OnABFailCallBack");
        // The same file is asked for again a second later.
        errorTips.setProperty("网络错误,正在尝试重新连接..");
        CoroutineManager.Singleton.delayedCall(1.0f, StartDownloadFile);
    }

    void OnFileTimeOutCallBack()
    {
        Logger.err("OnABTimeOutCallBack");
        errorTips.setProperty("网络错误,正在尝试重新连接..");
        CoroutineManager.Singleton.delayedCall(1.0f, StartDownloadFile);
    }

    void OnFiletSuccess(WWW www)
    {
        // A missing or unfinished request returns here without removing the head or scheduling
        // another download.
        if (www == null || www.isDone == false)
        {
            if(www == null)
            {
                Logger.err("热更下载失败,www == null");
            }
            else
            {
                Logger.err("热更下载失败,www.url" + www.url + "!www.isDone:" + !www.isDone + ",fileCount:" + updateFiles.Count);
            }
            return;
        }

        var file = updateFiles[0];

        var downloadMd5 = Tools.md5file(www.bytes);
        bool md5Matched = downloadMd5.Equals(file.HashToString("md5"));
        if (!md5Matched)
        {
            Debug.LogError("下载的配置文件已损坏" + www.url);
            // The new version is then not recorded, so the next start checks the files again.
            curVersion = null;
        }

        string dataPath = GameConfig.DataPath; //数据目录
        string outfile = dataPath + file.HashToString("filename");
        // Trimmed the same way as in GetUpdateFiles, so the containment check sees the same path
        // that was checked when the queue was built.
        outfile = outfile.Trim();
        if (md5Matched && IsUnderDirectory(outfile, dataPath))
        {
            File.WriteAllBytes(outfile, www.bytes);
        }
        updateFiles.RemoveAt(0);
        errorTips.setProperty(string.Empty);
        // Carries the byte count of this one file, not a running total.
        updateResource.setProperty(www.bytes.Length);
        StartDownloadFile();
    }

    List<Hashtable> GetUpdateFiles(string serverFilelist)
    {
        string dataPath = GameConfig.DataPath;  //数据目录
        List<Hashtable> updateFiles = new List<Hashtable>();
        var ht = serverFilelist.ToHashtable();
        Hashtable[] fileList = ht.HashToHashArr("fileList");
        foreach (var data in fileList)
        {
            string filename = data.HashToString("filename");
            string localfile = (dataPath + filename).Trim();
            // Entries whose path would resolve outside the data directory, such as "../x", are
            // logged and left out of the queue.
            if (!IsUnderDirectory(localfile, dataPath))
            {
                Debug.LogError("文件路径无效:" + filename);
                continue;
            }
            string path = Path.GetDirectoryName(localfile);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            // A file is queued when it is missing locally or when its local MD5 differs from the
            // server's.
            bool canUpdate = !File.Exists(localfile);
            if (canUpdate)
            {
                updateFiles.Add(data);
                continue;
            }
            string remoteMd5 = data.HashToString("md5");
            string localMd5 = Tools.md5file(localfile);

            canUpdate = !remoteMd5.Equals(localMd5);
            if (canUpdate)
            {
                updateFiles.Add(data);
            }
        }
        return updateFiles;
    }

    private static bool IsUnderDirectory(string filePath, string basePath)
    {
        // An empty base means the current directory. The trailing separator stops a sibling such
        // as "/data/abc" from matching the base "/data/ab". The comparison is ordinal and so
        // case-sensitive. For example, "/d/../e/x" resolves to "/e/x", which does not start with
        // "/d/", so it is rejected.
        string baseFull = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
        if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()) && !baseFull.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
        {
            baseFull += Path.DirectorySeparatorChar;
        }
        string targetFull = Path.GetFullPath(filePath);
        return targetFull.StartsWith(baseFull, StringComparison.Ordinal);
    }

    void OnResourceInited()
    {
        // The bundle pool and game assets are set up before the callback runs. The version is
        // saved after it, and only if no download failed its MD5 check.
        ResourceBundlePool.Init();
        GameManager.Singleton.initAssets();
        if (assetUpdateFinished != null)
            assetUpdateFinished();
        if (curVersion != null)
            File.WriteAllText(AppConst.VersionFile, curVersion);
    }
}
