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
}
