using System.Globalization;
using UnityEngine;
using Xunit;

public class NotificationManagerTests
{
    [Fact]
    public void HandsTheStateOverOnPauseAndReadsItBackOnResume()
    {
        NotificationManager manager = new GameObject("NotificationManager").AddComponent<NotificationManager>();
        manager.h = new int[3];
        manager.StartPause(true, new int[] { 7, 0, 12 }, 60, 5000m, 1.5m, 1234.56m, 80.5f, 10f, true, new string[0], new string[] { "Come back!" });
        manager.StartPause(false, null, 0, 0m, 0m, 0m, 0f, 0f, false, null, null);

        Assert.Equal(new int[] { 7, 0, 12 }, manager.h);
        Assert.Equal(1234.6m, manager._prod);
        Assert.Equal(0m, manager._sumprod);
        Assert.Equal(5000m, manager._maxprod);
        Assert.Equal(80.5f, manager._energy);
        Assert.True(manager.background_interval >= 0);
        Assert.Empty(manager.log);
        Assert.True(manager.isSetBackParamater);
    }

    [Fact]
    public void ReadsTheDotDecimalReplyUnderACommaDecimalLocale()
    {
        CultureInfo before = CultureInfo.CurrentCulture;
        // Under de-DE a comma is the decimal mark, yet the reply uses commas as field separators
        // and dots as decimals. The expected values hold only if the reply is parsed without the
        // current culture.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            NotificationManager manager = new GameObject("NotificationManager").AddComponent<NotificationManager>();
            manager.h = new int[1];
            manager.StartPause(true, new int[] { 1 }, 60, 5000m, 1.5m, 1234.56m, 80.5f, 10f, false, new string[0], new string[0]);
            manager.StartPause(false, null, 0, 0m, 0m, 0m, 0f, 0f, false, null, null);

            Assert.Equal(1234.6m, manager._prod);
            Assert.Equal(80.5f, manager._energy);
        }
        finally
        {
            // Restoring the culture keeps it from leaking into later tests on this thread.
            CultureInfo.CurrentCulture = before;
        }
    }
}
