/*
 * Checks that a share earns the shareChip bind as chips only when App.isPostBoost is set, the
 * reply is "OK" and the share limit is not passed. It also checks that every reply, cancelled or
 * not, clears the flag.
 */
using SylaRiaFramework;
using UnityEngine;
using Xunit;

public class SNSManagerTests
{
    public SNSManagerTests()
    {
        if (SNSManager.Instance == null)
        {
            new GameObject("SNS").AddComponent<SNSManager>();
        }
        ServerManager.instance = new ServerManager();
        ReviewManager.instance = new ReviewManager();
        Server.binds["shareChip"] = "10";
    }

    [Fact]
    public void AShareWithTheBonusEarnsChipsWithinTheLimit()
    {
        Assert.Equal("SNSManager", SNSManager.Instance.gameObject.name);
        App.isPostBoost = true;
        SNSManager.Instance.OnPostTwitter("OK");
        Assert.Equal(10, ServerManager.instance.chip);
        Assert.Equal(1, ReviewManager.instance.shareCheckPoints);
        Assert.False(App.isPostBoost);

        App.isPostBoost = true;
        SNSManager.Instance.OnPostTwitter("OK");
        // The limit is one share, so this second "OK" share is expected to earn nothing.
        Assert.Equal(10, ServerManager.instance.chip);
        Assert.False(App.isPostBoost);

        App.isPostBoost = true;
        SNSManager.Instance.OnPostFacebook("Cancel");
        Assert.False(App.isPostBoost);

        // Resetting the count puts the next share back within the limit.
        ServerManager.instance.shareCount = 0;
        App.isPostBoost = true;
        SNSManager.Instance.OnPostFacebook("OK");
        Assert.Equal(20, ServerManager.instance.chip);
    }

    [Fact]
    public void AShareEarnsNothingWithoutTheBonusOrItsBind()
    {
        App.isPostBoost = false;
        SNSManager.Instance.OnPostTwitter("OK");
        // With the bind removed, the expected chips stay 0 even with the flag set.
        Server.binds.Remove("shareChip");
        ServerManager.instance.shareCount = 0;
        App.isPostBoost = true;
        SNSManager.Instance.OnPostFacebook("OK");
        Assert.Equal(0, ServerManager.instance.chip);
        Assert.Equal(0, ReviewManager.instance.shareCheckPoints);
        Assert.False(App.isPostBoost);
    }
}
