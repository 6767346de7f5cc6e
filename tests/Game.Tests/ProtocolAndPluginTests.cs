using System.Linq;
using System.Text;
using Message;
using Xunit;

public class ProtocolAndPluginTests
{
    [Fact]
    public void DeserializeFillsMissingRequiredMembers()
    {
        ResChangePlayerName named = new RMessage((int)ResChangePlayerName.MsgID.eMsgID, new byte[0]).deserialize<ResChangePlayerName>();
        Assert.Equal("", named.name);
        ResTeamInvite invite = new RMessage((int)ResTeamInvite.MsgID.eMsgID, new byte[0]).deserialize<ResTeamInvite>();
        Assert.NotNull(invite.inviter);
    }

    [Fact]
    public void GZipRoundTripsMoreThanOneReadChunk()
    {
        byte[] data = Encoding.UTF8.GetBytes(new string('a', 6000) + "end");
        byte[] zipped = GZip.zip(data);
        Assert.True(zipped.Length < data.Length);
        Assert.Equal(data, GZip.unzip(zipped));
    }

    [Fact]
    public void RandNameJoinsSurnameWithBoyOrGirlName()
    {
        string[] sur = { "李", "王", "张", "刘", "陈" };
        string[] boys = { "伟", "强", "磊", "军", "洋" };
        string[] girls = { "芳", "娜", "敏", "静", "丽" };
        for (int i = 0; i < 20; i++)
        {
            string b = RandName.Singleton.GetRandomBoyName(), g = RandName.Singleton.GetRandomGirlName();
            Assert.True(sur.Contains(b.Substring(0, 1)) && boys.Contains(b.Substring(1)), b);
            Assert.True(sur.Contains(g.Substring(0, 1)) && girls.Contains(g.Substring(1)), g);
        }
    }
}
