/*
 * Turns skill and buff table ids into concrete Skill and Buff objects, choosing the class from the
 * type code in the table bean. It also builds the Hashtable parameter sets passed to tip, pop-up,
 * roll and item-explain windows. The string keys in those tables are case-sensitive and must match
 * what the receiving window reads.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using Data.Beans;



public class TemplateFactory
{
    public static Skill CreateSkill(int skillId, Actor actor)
    {
        Skill skill = null;
        t_skillBean sdata = BeanFactory.getSkillBean(skillId);

        // The class is chosen from t_skill_type read as a SkillType.
        switch ((SkillType)sdata.t_skill_type)
        {
            case SkillType.Common:
                skill = new SkillCommon(actor, sdata);
                break;
            case SkillType.Flash:
                skill = new SkillFlash(actor, sdata);
                break;
            case SkillType.Offset:
                skill = new SkillDash(actor, sdata);
                break;
            case SkillType.BlowUp:
                skill = new SkillBlowUp(actor, sdata);
                break;
            case SkillType.Summon:
                skill = new SkillSummon(actor, sdata);
                break;
            case SkillType.Detonate:
                skill = new SkillDetonate(actor, sdata);
                break;
            case SkillType.Slience:
                skill = new SkillSilence(actor, sdata);
                break;
            case SkillType.Push:
                skill = new SkillPush(actor, sdata);
                break;
            case SkillType.Throw:
                skill = new SkillThrow(actor, sdata);
                break;
            case SkillType.Gulp:
                skill = new SkillGulp(actor, sdata);
                break;
            // DetonateSelf builds the same class as Detonate; the bean passed in is the only
            // difference.
            case SkillType.DetonateSelf:
                skill = new SkillDetonate(actor, sdata);
                break;
            // An unknown type logs an error and returns null, so callers must handle a null skill.
            default:
                Logger.err("没有这类型的技能");
                break;
        }

        return skill;
    }

    public static Buff CreateBuff(int buffId, Actor actor)
	{
		Buff buff = null;
		t_buffBean bdata = BeanFactory.getBuffBean(buffId);
		// A missing buff bean returns null without logging.
		if (bdata == null)
        {
            return buff;
        }

		switch ((BuffType)bdata.t_buff_type_code)
        {
            // Normal buffs also return null, with no error logged.
            case BuffType.Normal:
                break;
            case BuffType.Action:
                buff = new BuffPlayAction(actor, bdata);
                break;
            case BuffType.BuffEffect:
                buff = new BuffPlayEffect(actor, bdata);
                break;
            case BuffType.Chaos:
                buff = new BuffChaosInput(actor, bdata);
                break;
            case BuffType.HideMe:
                buff = new BuffHideMe(actor, bdata);
                break;
            case BuffType.CreatObj:
                buff = new BuffCreatObj(actor, bdata);
                break;
            case BuffType.ThroughPopo:
                buff = new BUffThroughPopo(actor, bdata);
                break;
            case BuffType.ThroughAll:
                buff = new BuffThroughAll(actor, bdata);
                break;
            case BuffType.GoldBody:
                buff = new BuffGoldBody(actor, bdata);
                break;
            default:
                Logger.err("没有这类型的buff,创建失败");
                break;
        }
        return buff;
	}

    /// <summary>
    /// Looks up the text for a language id, then builds the same "content" and "time" pair as the
    /// string overload. The time defaults to 2 seconds.
    /// </summary>
    public static Hashtable creatTipHashByType(int languageId, float time = 2.0f)
    {
        Hashtable data = new Hashtable();
        string content = BeanFactory.getLanguageContent(languageId);
        data.Add("content", content);
        data.Add("time", time);
        return data;
    }

    public static Hashtable creatTipHashByType(string content, float time = 2.0f)
    {
        Hashtable data = new Hashtable();
        data.Add("content", content);
        data.Add("time", time);
        return data;
    }

    // creat hashtable to init popwindow
    public static Hashtable creatPopWindowHash(string title, string content, string leftBtnTxt, string rightBtnTxt, UnityAction yesCallback, UnityAction noCallback)
    {
        // The two callbacks are stored under "YES" and "NO", next to the title, content and both
        // button labels.
        Hashtable tb = new Hashtable();
        tb.Add("YES", yesCallback);
        tb.Add("NO", noCallback);
        tb.Add("Title", title);
        tb.Add("Content", content);
        tb.Add("leftBtnTxt", leftBtnTxt);
        tb.Add("rightBtnTxt", rightBtnTxt);
        return tb;
    }

    // creat hashtable to init rollwindow
    public static Hashtable creatRollWindowHash(string content)
    {
        Hashtable tb = new Hashtable();
        tb.Add("Content", content);
        return tb;
    }

    // creat hashtable to init ItemExplain
    public static Hashtable creatItemExplainHash(PublicSkillItemExplain type, int id, GameObject target)
    {
        // Stores the explain type, the item id and the anchor object under "Type", "id" and "obj".
        Hashtable data = new Hashtable();
        data.Add("Type", type);
        data.Add("id", id);
        data.Add("obj", target);
        return data;
    }
}
