/*
 * Starts http downloads as coroutines and reports the outcome through callbacks. Each addRequest
 * overload builds a ZWWW, which wraps a WWW with a timeout, an ID and optional progress reporting.
 * CoroutineManager then runs its DownLoadCoroutine. The coroutine checks the request every frame
 * and calls exactly one of the fail, complete or timeout callbacks, disposing the WWW each time.
 * getWWWString turns a finished WWW's bytes into text.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// 请求WWW类
/// </summary>
public class WWWLoader : SingletonTemplate<WWWLoader> {
    /// <summary>
    /// ZWWW.update matches IDs with Contains, so an ID ending in hotUpdate ("_UpdateRes") also
    /// matches UpdatePostfix.
    /// </summary>
    public const string UpdatePostfix = "_Update";
    public const string hotUpdate = "_UpdateRes";

    #region  Socket Http
    public void addRequestUseSocketHttp(string url, int timeout, float processLen, Action<string> cmpCallback = null, Action failCallback = null) {
        // The SocketHttp object is created and not kept here.
        new SocketHttp(timeout, cmpCallback, processLen, failCallback, url, null);
    }
    #endregion

    #region WWW
    public void addRequest_New(string url, float timeout, Action<WWW> cmpCallback = null, Action timeOutCallback = null, Action failCallback = null) {
        // Passes false, which selects the ZWWW constructor that leaves the url unchanged and adds
        // no postfix to the ID.
        ZWWW zWWW = new ZWWW(url, timeout, cmpCallback, timeOutCallback, failCallback, false);
        CoroutineManager.Singleton.startCoroutine(zWWW.DownLoadCoroutine());
    }

    public void addRequest(string url, float timeout, Action<WWW> cmpCallback = null, Action timeOutCallback = null, Action failCallback = null,
	                       string postfix = "") {
		// A string postfix selects the ZWWW constructor that appends "?t=" plus the current ticks
		// to the url.
		ZWWW zWWW = new ZWWW(url, timeout, cmpCallback, timeOutCallback, failCallback, postfix);
		CoroutineManager.Singleton.startCoroutine(zWWW.DownLoadCoroutine());
	}
	
	public void addRequest(string url, float timeout, Action<WWW> cmpCallback = null, Action timeOutCallback = null, Action failCallback = null) {
		ZWWW zWWW = new ZWWW(url, timeout, cmpCallback, timeOutCallback, failCallback, false);
		CoroutineManager.Singleton.startCoroutine(zWWW.DownLoadCoroutine());
	}
	
	public void addRequest(string url, float timeout, Action<WWW> cmpCallback, Action timeOutCallback, Action failCallback, Action<float> onProgress,
	                       string postfix) {
		// Selects the constructor that keeps the url unchanged and stores onProgress.
		ZWWW zWWW = new ZWWW(url, timeout, cmpCallback, timeOutCallback, failCallback, onProgress, postfix);
		CoroutineManager.Singleton.startCoroutine(zWWW.DownLoadCoroutine());
	}
	
	public void addRequestWithFilesize(string url, int fileSize, Action<WWW> cmpCallback, Action timeOutCallback, Action failCallback,
	                                   Action<float> onProgress, string postfix) {
		// The timeout allows one second per 51200 bytes, then ZWWW raises it to at least 30. For
		// example, 1,024,000 bytes gives 20, which becomes 30, and 3,072,000 bytes gives 60.
		ZWWW zWWW = new ZWWW(url, fileSize / 51200f, cmpCallback, timeOutCallback, failCallback, onProgress, postfix);
		CoroutineManager.Singleton.startCoroutine(zWWW.DownLoadCoroutine());
	}
	
	public void addRequestWithFilesize(string url, int fileSize, Action<WWW> cmpCallback = null, Action timeOutCallback = null,
	                                   Action failCallback = null, string postfix = "") {
		// Same timeout calculation, but through the postfix constructor, so ticks are added to the
		// url and no progress callback is set.
		ZWWW zWWW = new ZWWW(url, fileSize / 51200f, cmpCallback, timeOutCallback, failCallback, postfix);
		CoroutineManager.Singleton.startCoroutine(zWWW.DownLoadCoroutine());
	}

	/// <summary>
	/// 获取WWW的数据
	/// </summary>
	public string getWWWString(WWW www) {
        // Returns an empty string for a null request, empty bytes or an unfinished download. Only
        // then are the bytes converted.
        if (www == null || www.bytes == null || www.bytes.Length == 0 || !www.isDone) {
            return string.Empty;
        }
        return Tools.wwwBytesToString(www.bytes);
    }
    #endregion

    /// <summary>
    /// 对WWW的封装
    /// </summary>
    public class ZWWW {
        /// <summary>
        /// Seconds compared with mPassedTime; every constructor raises it to at least 30.
        /// </summary>
        private float mTimeOut;                 // 超时时间
        private WWW mWWW;                       // WWW类
        /// <summary>
        /// Summed from Time.deltaTime, so it advances in scaled game time.
        /// </summary>
        private float mPassedTime;              // 已经过去的时  
        private Action<WWW> mCmpCallBack;       // 完成回调
        private Action mTimeOutCB;              // 超时回调
        private Action mFailCB;                 // 失败回调
        private Action<float> mOnProgress;

        float mLastProgress;
        float mLastHotProgress;     //最后进度

        public string ID {
            get;
            private set;
        }

        public ZWWW(string url, float outTime, Action<WWW> cmpCallBack = null, Action timeOutCallBack = null, Action failCallback = null, string postfix = "") {
            // Appending the current ticks makes each request's url differ from every earlier one.
            url += "?t=" + DateTime.Now.Ticks;
            mWWW = new WWW(url);
            mFailCB = failCallback;
            mCmpCallBack = cmpCallBack;
            mTimeOutCB = timeOutCallBack;
            // A requested timeout of 10 becomes 30, while 45 stays 45.
            mTimeOut = outTime < 30f ? 30f : outTime;
            mPassedTime = 0;

            ID = IdAssginer.getId(IdAssginer.IdType.WWW).ToString() + postfix;
        }

        public ZWWW(string url, float outTime, Action<WWW> cmpCallBack = null, Action timeOutCallBack = null, Action failCallback = null, bool isTicks = false) {
            mWWW = new WWW(url);
            mFailCB = failCallback;
            mCmpCallBack = cmpCallBack;
            mTimeOutCB = timeOutCallBack;
            mTimeOut = outTime < 30f ? 30f : outTime;
            mPassedTime = 0;

            // Unlike the other constructors, this ID gets no postfix, so update never sends
            // progress events for it.
            ID = IdAssginer.getId(IdAssginer.IdType.WWW).ToString();
        }

        public ZWWW(string url, float outTime, Action<WWW> cmpCallBack = null, Action timeOutCallBack = null, Action failCallback = null,
                    Action<float> onProgress = null, string postfix = "") {
            mWWW = new WWW(url);
            mFailCB = failCallback;
            mCmpCallBack = cmpCallBack;
            mTimeOutCB = timeOutCallBack;
            mTimeOut = outTime < 30f ? 30f : outTime;
            mPassedTime = 0;

            ID = IdAssginer.getId(IdAssginer.IdType.WWW).ToString() + postfix;
            mOnProgress = onProgress;
        }

        public void update(float deltaTime) {
            // Called once per coroutine frame before the timeout check.
            mPassedTime += deltaTime;
            if (ID.Contains(UpdatePostfix)) {
                // Sends the progress gained since the last frame, not the total. Example: progress
                // going from 0.3 to 0.5 dispatches 0.2. mLastProgress starts at 0.
                float deltaProgress = mWWW.progress - mLastProgress;
                mLastProgress = mWWW.progress;

                SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101022, deltaProgress);
            }

            if (mOnProgress != null) {
                mOnProgress(mWWW.progress);
            }
        }

        /// <summary>
        /// Checked each frame in this order: the error is tested first, so a request that finished
        /// with an error goes to the fail callback, not to completion. Completion is tested next,
        /// and only after that does elapsed time count toward the timeout.
        /// </summary>
        public IEnumerator DownLoadCoroutine() {
            while (true) {
                if (mWWW == null || !string.IsNullOrEmpty(mWWW.error)) {
                    // http 加载出错
                    Logger.err("下载出错:" + mWWW.url + ": " + mWWW.error);
                    if (mFailCB != null)
                        mFailCB();
                    // Each exit disposes the WWW and nulls it after its callback has run. This
                    // means callbacks may read the WWW only while they are running.
                    mWWW.Dispose();
                    mWWW = null;
                    yield  break;
                }

                // 下载完成.
                if (mWWW.isDone) {
                    if (mCmpCallBack != null)
                        mCmpCallBack(mWWW);
                    mWWW.Dispose();
                    mWWW = null;
                    yield break;
                }

                update(Time.deltaTime);

                // 检测超时
                if (mTimeOut <= mPassedTime) {
                    // The timeout callback runs and the coroutine ends; the fail callback is not
                    // called.
                    Logger.err(mWWW.url + ": 连接超时了, mTimeOut:" + mTimeOut + ",mPassedTime:" + mPassedTime);
                    if (mTimeOutCB != null)
                        mTimeOutCB();
                    mWWW.Dispose();
                    mWWW = null;
                    yield break;
                }
                // Waits one frame before checking again.
                yield return null;
            }
        }
    }
}
