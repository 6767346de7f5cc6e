/*
 * Keeps a client-side copy of the player's mail list in step with server replies. Request methods
 * only send mail ids; mailList changes when responses arrive. A full list replaces it, a new mail
 * is appended, read and attachment flags are set per id, and deleted ids are removed. Each
 * response then dispatches window refresh events. The query helpers filter mailList by type, read
 * state and attachment state, and they return new lists of the same MailInfo objects.
 */
using Data.Beans;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Message;

public class MailService : BaseService<MailService>
{
    public List<MailInfo> mailList;

    public MailService()
    {
        mailList = new List<MailInfo>();
    }

    #region init
    public override void initService()
    {
        base.initService();
        removeMsgReceiver<ResReadMail>(resReadMail);
        removeMsgReceiver<ResReceiveSingleMailAttach>(resReceiveSingleMailAttach);
        removeMsgReceiver<ResMailInfoList>(resMailInfoList);
        removeMsgReceiver<ResDeleteMailList>(resDeleteMailList);
        removeMsgReceiver<ResNewMail>(resNewMail);
        addMsgReceiver<ResReadMail>(resReadMail);
        addMsgReceiver<ResReceiveSingleMailAttach>(resReceiveSingleMailAttach);
        addMsgReceiver<ResMailInfoList>(resMailInfoList);
        addMsgReceiver<ResDeleteMailList>(resDeleteMailList);
        addMsgReceiver<ResNewMail>(resNewMail);
    }
    #endregion
    #region sendMessage
    public void reqReadMail(long mailId)
    {
        // isRead is not set here; resReadMail sets it when the server confirms.
        ReqReadMail message = new ReqReadMail();
        message.mailId = mailId;
        sendMessage<ReqReadMail>(message);

    }


    public void reqReceiveSingleMailAttach(long mailId)
    {
        ReqReceiveSingleMailAttach message = new ReqReceiveSingleMailAttach();
        message.mailId = mailId;
        sendMessage<ReqReceiveSingleMailAttach>(message);
    }

    public void reqOneClickReceiveMailAttach(List<long> mailList)
    {
        ReqOneClickReceiveMailAttach message = new ReqOneClickReceiveMailAttach();
        foreach (long mailId in mailList)
        {
            // Ids are copied in order; an empty list still sends a message with no ids.
            message.mailIdList.Add(mailId);
        }
        sendMessage<ReqOneClickReceiveMailAttach>(message);
    }
    public void reqOneClickDeleteMail(List<long> mailList)
    {
        ReqOneClickDeleteMail message = new ReqOneClickDeleteMail();
        foreach (long mailId in mailList)
        {
            message.mailIdList.Add(mailId);
        }
        sendMessage<ReqOneClickDeleteMail>(message);
    }
    #endregion

    #region resMessage
    private void resReadMail(RMessage msg)
    {
        ResReadMail res = msg.deserialize<ResReadMail>();

        //更改邮件的已读状态
        foreach (MailInfo mail in mailList)
        {
            // Only the first mail with this id is marked; the events are dispatched even if no
            // mail matched.
            if (mail.mailId == res.mailId)
            {
                mail.isRead = true;
                break;
            }
        }
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(ED.readMail, res.mailId);
        //向邮件列表刷新数据
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(ED.refreshMailWindow);
    }

    private void resReceiveSingleMailAttach(RMessage msg)
    {
        ResReceiveSingleMailAttach res = msg.deserialize<ResReceiveSingleMailAttach>();

        foreach (MailInfo mail in mailList)
        {
            if (mail.mailId == res.mailId)
            {
                mail.isAttachReceived = true;
                // Clearing itemList along with setting the flag keeps getItemMail from returning
                // this mail again.
                mail.itemList.Clear();
                break;
            }
        }
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(ED.getMailItemSucess, res.mailId);
        //向邮件列表刷新数据
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(ED.refreshMailWindow);
    }

    private void resMailInfoList(RMessage msg)
    {
        ResMailInfoList res = msg.deserialize<ResMailInfoList>();
        // A full snapshot: the old entries are dropped before the server list is copied in.
        mailList.Clear();
        foreach (MailInfo mail in res.mailList)
        {
            mailList.Add(mail);
        }

        //向邮件列表刷新数据
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(ED.refreshMailListWindow);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(ED.refreshMailWindow);
    }

    private void resDeleteMailList(RMessage msg)
    {
        ResDeleteMailList res = msg.deserialize<ResDeleteMailList>();
        // Each id goes through deleteMail, so ids that are not held locally are ignored.
        foreach (long mailId in res.mailIdList)
        {
            deleteMail(mailId);
        }

        //向邮件列表刷新数据
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(ED.refreshMailListWindow);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(ED.refreshMailWindow);
    }

    private void resNewMail(RMessage msg)
    {
        ResNewMail res = msg.deserialize<ResNewMail>();
        // The new mail is appended to the end of the list.
        mailList.Add(res.newMail);
        //向邮件列表刷新数据
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(ED.refreshMailListWindow);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(ED.refreshMailWindow);
    }
    #endregion

    public void deleteMail(long mailId)
    {
        // Removes every mail with this id; i-- after a removal rechecks the item that moved into
        // slot i. For [7,7,9], deleting 7 removes index 0, rechecks index 0, removes again and
        // leaves [9].
        for (int i = 0; i < mailList.Count; i++)
        {
            if (mailList[i].mailId == mailId)
            {
                mailList.Remove(mailList[i]);
                i--;
            }
        }
    }

    //根据邮件类型获得邮件列表 0综合邮件 1好友邮件 2战聊信息
    public List<MailInfo> getMailListByType(int type)
    {
        // Compares mailType with the raw int; the result is a new list holding the same mail
        // objects.
        List<MailInfo> list = new List<MailInfo>();
        foreach (MailInfo mail in mailList)
        {

            if (mail.mailType == type)
            {
                list.Add(mail);
            }
        }
        return list;
    }

    //获得已读邮件Id列表
    public List<long> getReadMail()
    {
        List<long> list = new List<long>();
        foreach (MailInfo mail in mailList)
        {
            // A mail counts only if it is read and its attachment has been received, so a read
            // mail with unclaimed items is left out.
            if (mail.isRead && mail.isAttachReceived)
            {
                list.Add(mail.mailId);
            }
        }
        return list;
    }

    //获取有物品邮件Id列表
    public List<long> getItemMail()
    {
        List<long> list = new List<long>();
        foreach (MailInfo mail in mailList)
        {
            // Mails already claimed, or with no items, are excluded.
            if (!mail.isAttachReceived && mail.itemList.Count> 0)
            {
                list.Add(mail.mailId);
            }
        }
        return list;
    }

    public MailInfo getMailInfoByMailId(long id)
    {
        foreach (MailInfo mail in mailList)
        {
            // Returns the first mail with this id, or null.
            if (mail.mailId == id)
            {
                return mail;
            }
        }
        return null;
    }
    //获得DayAgo字符窜
    public string getDayAgoString(int day)
    {
        // Days 0 to 7 map to language ids 1006 to 1013 in order; any other value, negative
        // included, gets the same text as day 7, so day 10 gives id 1013.
        switch (day)
        {
            case 0:
                return BeanFactory.getLanguageContent(1006);
            case 1:
                return BeanFactory.getLanguageContent(1007);
            case 2:
                return BeanFactory.getLanguageContent(1008);
            case 3:
                return BeanFactory.getLanguageContent(1009);
            case 4:
                return BeanFactory.getLanguageContent(1010);
            case 5:
                return BeanFactory.getLanguageContent(1011);
            case 6:
                return BeanFactory.getLanguageContent(1012);
            case 7:
                return BeanFactory.getLanguageContent(1013);
            default:
                return BeanFactory.getLanguageContent(1013);
               
        }
    }

    //好友页签是否有未阅读邮件
    public bool getFriendMaillListIsRead()
    {
        foreach (MailInfo mail in mailList)
        {
            // Returns true as soon as one unread friend-type mail is found, that is, when unread
            // friend mail exists.
            if (mail.mailType == (int)MailTag.FRIEND_MAIL && mail.isRead == false)
            {
                return true;
            }

        }
        return false;
    }

    //系统页签是否有未阅读邮件
    public bool getSystemMaillListIsRead()
    {
        foreach (MailInfo mail in mailList)
        {
            // Returns true when any system-type mail is still unread.
            if (mail.mailType == (int)MailTag.SYSTEM_MAIL && mail.isRead == false)
            {
                return true;
            }

        }
        return false;
    }

    //所有页签是否有未阅读邮件
    public bool getAllMailIsRead()
    {
        foreach (MailInfo mail in mailList)
        {
            // Returns true when any mail of any type is unread, and false for an empty list.
            if (mail.isRead == false)
            {
                return true;
            }

        }
        return false;
    }
}
