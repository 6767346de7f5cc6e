public enum MailTag
{
    SYSTEM_MAIL = 1,
    FRIEND_MAIL = 2,
}
