/*
 * Keeps an actor's current numeric properties keyed by ActorPropertyType, plus optional per-type
 * listener wrappers that are told whenever setGamingProperty writes that type. AddListeners
 * creates a wrapper on first use, so listeners can be registered before any value exists. Static
 * helpers check whether an integer is in the property range and format a value for display, as a
 * percentage for the one percent type.
 */
using System;
using System.Collections.Generic;

public class ActorPropertyManager
{
    private Dictionary<ActorPropertyType, long> mGamingProperty;

    private Dictionary<ActorPropertyType, XProperty<long>> mXProperty;

    public ActorPropertyManager()
    {
        mGamingProperty = new Dictionary<ActorPropertyType, long>();
        mXProperty = new Dictionary<ActorPropertyType, XProperty<long>>();
    }
    /// <summary>
    /// 设置游戏中的临时属性
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    public void setGamingProperty(ActorPropertyType type, long value)
    {
        // The value is stored first, and the type's listener wrapper, if one exists, is then
        // handed the new value; types with no listeners are only stored.
        mGamingProperty[type] = value;
        XProperty<long> xpro = null;
        if (mXProperty.TryGetValue(type, out xpro))
        {
            xpro.setProperty(value);
        }
    }
    /// <summary>
    /// 获取属性
    /// </summary>
    /// <param name="property"></param>
    /// <returns></returns>
    public long getProperty(ActorPropertyType property)
    {
        long ret = 0;
        // When the type was never set, TryGetValue leaves ret at 0, so callers get 0 along with
        // the logged error.
        if (!mGamingProperty.TryGetValue(property, out ret))
        {
            Logger.err("找不到属性:" + property.ToString());
        }

        return ret;
    }

    public void AddListeners(ActorPropertyType type, Action<long> action)
    {
        XProperty<long> xpro = null;
        if (!mXProperty.TryGetValue(type, out xpro))
        {
            // Created lazily here, so setGamingProperty finds the wrapper on later writes of this
            // type.
            xpro = new XProperty<long>();
            mXProperty.Add(type , xpro);
        }

        xpro.addListener(action);
    }

    public void clear()
    {
        if (mGamingProperty != null)
        {
            mGamingProperty.Clear();
            mGamingProperty = null;
        }

        foreach(var kvp in mXProperty)
        {
            kvp.Value.clearListeners();
        }
        mXProperty.Clear();
        // After clear both dictionaries are null; isHaveGamingProperty checks for null and then
        // returns false.
        mXProperty = null;
    }

    /// <summary>
    /// 是否具有绑定属性
    /// </summary>
    /// <returns></returns>
    public bool isHaveGamingProperty()
    {
        if (mGamingProperty != null && mGamingProperty.Count > 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 判断整型是否转换为属性属性.
    /// <remarks>这个函数只是判断该整型有能力转换为属性，目前现有的属性数目为18，所以只要在【1,18】范围内的，就返回true，否则返回false。</remarks>
    /// </summary>
    /// <param name="intPro"></param>
    /// <returns></returns>
    static public bool canBeProperty(int intPro)
    {
        if (intPro >= 1 && intPro <= 18)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 判断一种属性是不是百分数属性.
    /// </summary>
    /// <param name="pro">Pro.</param>
    static public bool isProperPercenet(ActorPropertyType pro)
    {
        if (pro >= ActorPropertyType.Attack_Double_odds && pro <= ActorPropertyType.Attack_Double_odds)
        {
            return true;
        }
        return false;
    }
    static public string getPropertyStr(ActorPropertyType type, long value, int mode = 1)
    {
        string str = string.Empty;
        // Percent values are stored times 100: for 1234, mode 3 gives "12.3%", mode 2 gives
        // "12.34%", and the default uses integer division, so 1234 / 100 gives "12%".
        if (ActorPropertyManager.isProperPercenet(type))
        {
            switch (mode)
            {
                case 3:
                    str = string.Format("{0:N1}%",value / 100f);
                    break;
                case 2:
                    str = string.Format("{0:N2}%",value / 100f);
                    break;
                default:
                    str = ( value/ 100) + "%";
                    break;
            }
        }
        else
        {
            str = value.ToString();
        }
        return str;
    }
}
