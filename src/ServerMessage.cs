/*
 * Holds incoming messages as an id plus raw bytes and reads them back into protobuf-net types.
 * After deserializing, deserialize runs the same required-property check that SMessage uses for
 * outgoing objects. That check logs and fills in missing required values in place instead of
 * throwing.
 */
using System;
using System.IO;
using System.Reflection;

using ProtoBuf;

public class RMessage
{
    public RMessage(int msgId, byte[] data)
    {
        MsgId = msgId;
        Content = data;
    }

    public int MsgId { get; private set; }

    public byte[] Content { get; private set; }
}

public static class RMessageExtension
{
    public static K deserialize<K>(this RMessage msg) where K : IExtensible
    {
        MemoryStream ms = new MemoryStream(msg.Content);
        K message = Serializer.Deserialize<K>(ms);

        checkRequiredProperty(message);

        return message;
    }

    /// <summary>
    /// Checks each public property carrying ProtoMember with IsRequired; only reference-type values
    /// can be null, so value-type properties always pass. At the first null it logs the id read
    /// from the static eMsgID field of a nested MsgID type. It then hands over to
    /// doCompleteMessage, which fills every required null property, not only the first.
    /// </summary>
    public static IExtensible checkRequiredProperty(this IExtensible proto)
    {
        System.Reflection.PropertyInfo[] pis = proto.GetType().GetProperties();
        for (int i = 0; i < pis.Length; ++i)
        {
            object[] attributes = pis[i].GetCustomAttributes(typeof(ProtoMemberAttribute), false);
            foreach (var item in attributes)
            {
                ProtoMemberAttribute pmattr = item as ProtoMemberAttribute;
                if (pmattr == null)
                {
                    continue;
                }
                if (pmattr.IsRequired)
                {
                    if (pis[i].GetValue(proto, null) == null)
                    {
                        Logger.err(String.Format("IsRequired miss id: {0}", (int)((Type)proto.GetType().GetMember("MsgID").GetValue(0)).GetField("eMsgID").GetValue(null)));
                        Logger.err("致命错误!!!消息中IsRequired未填写：\n" + proto.GetType().FullName + "." + pis[i].Name);
                        return doCompleteMessage(proto);
                    }
                }
            }
        }
        return proto;
    }

    /// <summary>
    /// Mutates and returns the same object: missing strings become empty, and other types get a new
    /// instance created from their full name through their assembly.
    /// </summary>
    public static IExtensible doCompleteMessage(this IExtensible proto)
    {
        System.Reflection.PropertyInfo[] pis = proto.GetType().GetProperties();
        for (int i = 0; i < pis.Length; ++i)
        {
            ProtoMemberAttribute pmattr = System.Attribute.GetCustomAttribute(pis[i], typeof(ProtoMemberAttribute)) as ProtoMemberAttribute;
            if (!pmattr.IsRequired)
            {
                continue;
            }
            if (pis[i].GetValue(proto, null) != null)
            {
                continue;
            }
            if (pis[i].PropertyType == typeof(string))
            {
                pis[i].SetValue(proto, String.Empty, null);
            }
            else if (pis[i].PropertyType.BaseType == typeof(IExtensible))
            {
                pis[i].SetValue(proto, (pis[i].GetValue(proto, null) as IExtensible).doCompleteMessage(), null);
            }
            else
            {
                pis[i].SetValue(proto, pis[i].PropertyType.Assembly.CreateInstance(pis[i].PropertyType.FullName), null);
            }
        }
        return proto;
    }
}
