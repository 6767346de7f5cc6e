/// <summary>
/// Two mail kinds, numbered from 0: system mail and friend mail.
/// </summary>
public enum MailTag
{
    SYSTEM_MAIL = 0,
    FRIEND_MAIL = 1,
}
