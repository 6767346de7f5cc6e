/*
 * Tracks named cooldowns in a dictionary keyed by string, with all times in milliseconds from
 * TimeUtils.currentMilliseconds. Adding a key that already exists resets its timer, so each key
 * has at most one timer. isCoolDown and getProgress treat an unknown key as finished. An entry
 * stays in the dictionary after it expires, until removeCoolDown or clear drops it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CoolDownManager
{
    /// <summary>
    /// Stores a start and end time for a single key; the two reset overloads are the only code that
    /// sets those times.
    /// </summary>
    class CoolDown
    {
        public CoolDown(string key, long stratTime, long during, bool isSave)
        {
            Key = key;
            reset(stratTime, during, isSave);
        }

        public CoolDown(string key, long during, bool isSave)
        {
            Key = key;
            reset(during, isSave);
        }

        public string Key
        {
            get;
            set;
        }

        public long startTime
        {
            get;
            set;
        }

        public long endTime
        {
            get;
            set;
        }

        public bool isSaveBack
        {
            get;
            set;
        }

        /// <summary>
        /// Gives the fraction of time elapsed. For example, with start 1000, end 3000 and now 2000,
        /// it returns 1000 / 2000 = 0.5. The result is not clamped, so it goes above 1 after the
        /// end and below 0 before a start that lies in the future.
        /// </summary>
        public float Progress
        {
            get
            {
                long currentTime = TimeUtils.currentMilliseconds();
                long curProgress = currentTime - startTime;
                long endProgress = endTime - startTime;
                // A zero or negative duration counts as complete and returns 1, which also avoids
                // dividing by zero.
                if (endProgress <= 0)
                    return 1.0f;

                return curProgress * 1.0f / endProgress * 1.0f;
            }
        }

        /// <summary>
        /// Lets the caller give the start time, so a cooldown can begin in the past or the future.
        /// The end is always start plus during.
        /// </summary>
        public void reset(long start, long during, bool isSave)
        {
            startTime = start;
            endTime = start + during;
            isSaveBack = isSave;
        }

        public void reset(long during, bool isSave)
        {
            startTime = TimeUtils.currentMilliseconds();
            endTime = startTime + during;
            isSaveBack = isSave;
        }
    }

    Dictionary<string, CoolDown> mCoolDown;

    public CoolDownManager()
    {
        mCoolDown = new Dictionary<string, CoolDown>();
    }

    /// <summary>
    /// Returns null for an unknown key; every public query below branches on that null.
    /// </summary>
    CoolDownManager.CoolDown getCoolDown(string key)
    {
        CoolDown data;
        if (mCoolDown.TryGetValue(key, out data))
            return data;

        return null;
    }

    public void addCoolDown(string key, long during, bool isSaveBack = false)
    {
        CoolDown data = getCoolDown(key);
        if (null != data)
        {
            data.reset(during, isSaveBack);
        }
        else
        {
            data = new CoolDown(key, during, isSaveBack);
            mCoolDown.Add(key, data);
        }
    }

    /// <summary>
    /// Same as the overload above, but with an explicit start time, for example one taken from an
    /// earlier timestamp.
    /// </summary>
    public void addCoolDown(string key, long start, long during, bool isSaveBack = false)
    {
        CoolDown data = getCoolDown(key);
        if (null != data)
        {
            data.reset(start, during, isSaveBack);
        }
        else
        {
            data = new CoolDown(key, start, during, isSaveBack);
            mCoolDown.Add(key, data);
        }
    }

    public void removeCoolDown(string key)
    {
        mCoolDown.Remove(key);
    }

    public bool isCoolDown(string key)
    {
        CoolDownManager.CoolDown data = this.getCoolDown(key);
        if (null != data)
        {
            // The cooldown is ready once the current time reaches endTime, so a duration of 0 is
            // ready at once.
            return TimeUtils.currentMilliseconds() >= data.endTime;
        }

        return true;
    }

    public float getProgress(string key)
    {
        CoolDown data = getCoolDown(key);
        if (null != data)
        {
            return data.Progress;
        }

        return 1.0f;
    }

    /// <summary>
    /// Only checks whether the key is present, whether or not its time has run out.
    /// </summary>
    public bool hasCoolDown(string key)
    {
        return getCoolDown(key) == null ? false : true;
    }

    public void clear()
    {
        mCoolDown.Clear();
    }
}
