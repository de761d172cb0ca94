// A plain stand-in for the game's Android notification service, a device's part that can't be had
// here: it keeps the state handed over on pause and hands it back on resume.
using System;

namespace com.ikusei.androidnotification
{
    public class IkuseiNotification
    {
        int[] have;
        double prod;
        double maxprod;
        float energy;
        DateTime started;

        public void startService(int[] have, int interval, double maxprod, double speed, double prod, float energy, float damage, bool isTwoParamater, string[] enemyInfo, string[] message)
        {
            this.have = have;
            this.prod = prod;
            this.maxprod = maxprod;
            this.energy = energy;
            started = DateTime.UtcNow;
        }

        /// <summary>
        /// "interval,h|h|…,prod,sumprod,maxprod,energy": no game is played while paused, so sumprod
        /// is 0 and there are no log entries.
        /// </summary>
        public string stopService()
        {
            int interval = (int)(DateTime.UtcNow - started).TotalSeconds;
            return FormattableString.Invariant($"{interval},{string.Join("|", have)},{prod},0,{maxprod},{energy}");
        }
    }
}
