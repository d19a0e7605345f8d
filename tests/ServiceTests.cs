/*
 * Tests the profile store, local and ad settings, the rules for showing ads, and the ad listener
 * managers. Settings are static DataField values shared across tests, so Restoring snapshots the
 * given fields and writes them back in finally. Shown counts interstitials by the marker text
 * printed to Output. Time rules are driven by writing the last-show time into PlayerPrefs or by
 * sleeping past the background minimum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BiHub.Data;
using ServiceManager;
using UnityEngine;
using Xunit;

public class ServiceTests : SceneTest
{
    /// <summary>
    /// Implements both listener interfaces and appends "name event args" to a shared log, so the
    /// call order across several listeners can be compared as one list.
    /// </summary>
    private class Recorder(string name, List<string> log) : IAdsListener, VAdsListener
    {
        private void Log(params object[] parts)
        {
            log.Add(name + " " + string.Join(" ", parts));
        }

        public void OnInit(IAdsType type, bool success) { Log("init", type, success); }
        public void OnAdFailedToLoad(IAdsType type, string message) { Log("failed", type, message); }
        public void OnClosed(IAdsType type) { Log("closed", type); }
        public void OnOpened(IAdsType type) { Log("opened", type); }
        public void OnVideoFinished(VAdsType type, bool finish, bool hasReward) { Log("finished", type, finish, hasReward); }
        public void OnVideoStarted(VAdsType type, bool hasReward) { Log("started", type, hasReward); }
    }

    private static void Restoring(DataField[] fields, Action body)
    {
        // Values are read before the body and written back even when an assertion throws, so later
        // tests see the original settings.
        object[] saved = fields.Select(f => f.Value).ToArray();
        try
        {
            body();
        }
        finally
        {
            for (int i = 0; i < fields.Length; i++)
                fields[i].Value = saved[i];
        }
    }

    private int Shown()
    {
        // Splitting on the marker yields one more piece than there are occurrences. Two shown ads
        // give three pieces, which counts as 2.
        return Output.ToString().Split("(ad: interstitial shown)").Length - 1;
    }

    [Fact]
    public void ProfileKeepsScoreCupsAndTournamentIdsAfterRestart()
    {
        StartScene();
        Profile profile = ProfileManager.Instance.CurProfile;
        List<Tournament> all = ControlCenter.Instance.MyTournamentManager.AllTournaments;
        profile.Score = 30;
        profile.SaveScore();
        profile.Cup = 2;
        profile.SaveCup();

        // With score 30 and 2 cups, all[2] is refused and all[1] is accepted. Unlocking all[1] a
        // second time still returns true.
        Assert.False(profile.UnlockTournament(all[2]));
        Assert.True(profile.UnlockTournament(all[1]));
        Assert.True(profile.UnlockTournament(all[1]));
        profile.AchieveTournament(all[1]);
        profile.AchieveTournament(all[0]);
        var copa = new Tournament { Id = "copa" };
        Assert.True(profile.UnlockTournament(copa));
        profile.AchieveTournament(copa);

        Restart();
        Profile reopened = new Profile();
        Assert.Equal(30, reopened.Score);
        Assert.Equal(2, reopened.Cup);
        // Stored as "/a/b", each id once.
        Assert.Equal(new[] { "", "copa-america-2016", "copa" }, reopened.UnlockedTournamentsIds);
        // Achieved ids keep the order of the calls: all[1], then all[0], then copa.
        Assert.Equal(new[] { "", "copa-america-2016", "euro-2016", "copa" }, reopened.AchievedTournamentsIds);
    }

    [Fact]
    public void ReceivedLocalSettingsFillOnlyTheLocalFieldsAndAreKept()
    {
        StartScene();
        // After restart, 42 reads back as the string "42" and property2 reads "", although "b" was
        // sent.
        LocalSettingUtil.StoreSettings(new Hashtable { { "property1", 42 }, { "property2", "b" } });

        Restart();
        Assert.Equal("42", Settings.Property1.Value);
        Assert.Equal("", Settings.Property2.Value);
    }

    [Fact]
    public void AdTablesHoldEveryFieldAndReceivedSettingsAreStored()
    {
        StartScene();
        // Each table has exactly one entry per data or settings field of the video and
        // interstitial groups, under the field's key and with its value.
        Hashtable data = AdsUtil.GetAdsData();
        DataField[] counters = VAdsData.DataFileds.Concat(IAdsData.DataFileds).ToArray();
        Assert.Equal(counters.Length, data.Count);
        Assert.All(counters, f => Assert.Equal(f.Value, data[f.Key]));
        Assert.True(data.ContainsKey("normal_vungle"));
        Hashtable settings = AdsUtil.GetAdsSettings();
        DataField[] fields = VAdsSettings.SettingsField.Concat(IAdsSettings.SettingsField).ToArray();
        Assert.Equal(fields.Length, settings.Count);
        Assert.All(fields, f => Assert.Equal(f.Value, settings[f.Key]));

        Restoring(new[] { IAdsSettings.PrioIAdmob, VAdsSettings.IsVAdsEnable }, () =>
        {
            // "0" is stored as 0, and both 0 and "False" become false. The null and empty tables
            // that follow change nothing, and an absent key such as the time limit keeps 10.
            AdsUtil.StoreAdSettings(new Hashtable
            {
                { "prio_iadmob", "0" }, { "is_vads_enable", 0 }, { "is_bads_enable", "False" }
            });
            AdsUtil.StoreAdSettings(null);
            AdsUtil.StoreAdSettings(new Hashtable());

            Assert.Equal(0, IAdsSettings.PrioIAdmob.Value);
            Assert.Equal(false, VAdsSettings.IsVAdsEnable.Value);
            Assert.Equal(false, BAdsSettings.IsBAdsEnable.Value);
            Assert.Equal(10, IAdsSettings.LimitIAdsTime.Value);
        });
    }

    [Fact]
    public void EndMatchShowsAtMostOneAdPerTenSecondsAndCountsEveryPlay()
    {
        StartScene();
        Assert.Contains("(ad: banner requested)", Output.ToString());
        // A second object with the same managers compares equal to null after one frame, meaning
        // it was destroyed and the first instance stays.
        var second = new GameObject("Services");
        second.AddComponent<LoadService>();
        second.AddComponent<AdsManager>();
        Host.Step(0.02f);
        Assert.True(second == null);
        // Two match ends in a row show one ad because of the 10 s limit, but both raise the play
        // count, to 2.
        EventManager.EndMatch();
        EventManager.EndMatch();
        Assert.Equal(1, Shown());
        Assert.Equal(2, AdsUtil.showAdsPlayCount.Value);

        // Moving the last-show time back 11 s clears the limit, so the next end shows an ad. The
        // same setup with ads removed shows none.
        PlayerPrefs.SetInt("key_last_show_iv_ads_time", AdsUtil.GetCurrentSecondTime() - 11);
        EventManager.EndMatch();
        Assert.Equal(2, Shown());

        UserData.IsRemoveAds.Value = true;
        PlayerPrefs.SetInt("key_last_show_iv_ads_time", AdsUtil.GetCurrentSecondTime() - 11);
        EventManager.EndMatch();
        Assert.Equal(2, Shown());
    }

    [Fact]
    public void ReturnFromBackgroundShowsAnAdOnlyAfterTheMinimumTimeAway()
    {
        StartScene();
        // With a 1 s minimum, an immediate return shows nothing. After 2.1 s away, remove-ads
        // blocks the first resume, a second resume shows one ad, and a further resume with a 0
        // minimum adds none.
        BaseSettings.BackroundMinimumTime.Value = 1;
        Host.Broadcast("OnApplicationPause", true);
        Host.Broadcast("OnApplicationPause", false);
        Assert.Equal(0, Shown());

        Host.Broadcast("OnApplicationPause", true);
        Thread.Sleep(2100);
        UserData.IsRemoveAds.Value = true;
        Host.Broadcast("OnApplicationPause", false);
        Assert.Equal(0, Shown());
        UserData.IsRemoveAds.Value = false;
        Host.Broadcast("OnApplicationPause", false);
        Assert.Equal(1, Shown());
        BaseSettings.BackroundMinimumTime.Value = 0;
        Host.Broadcast("OnApplicationPause", false);
        Assert.Equal(1, Shown());
    }

    [Theory]
    [InlineData("All", "", true)]
    [InlineData("1.1.1.1,all", "", false)]
    [InlineData("1.1.1.1,2.2.2.2", "2.2.2.2", true)]
    [InlineData("1.1.1.1", "2.2.2.2", false)]
    public void IgnoredIpsTurnEveryAdKindOff(string ips, string localIp, bool ignored)
    {
        StartScene();
        BaseSettings.ListIgnoreIPs.Value = ips;
        BaseUserData.LocalIP.Value = localIp;
        EventManager.EndMatch();
        Assert.Equal(ignored ? 0 : 1, Shown());
        Assert.Equal(!ignored, AdsUtil.IsShowBAds());
    }

    [Fact]
    public void EachEnableFlagTurnsOnlyItsAdKindOff()
    {
        // Each flag is switched off in turn, and only the check at the same index answers false,
        // even for EnableAds. The flags are set back to true afterwards.
        DataField[] flags = { BaseSettings.EnableAds, IAdsSettings.IsIAdsEnable, BAdsSettings.IsBAdsEnable, VAdsSettings.IsVAdsEnable };
        Func<bool>[] answers = { AdsUtil.AdsEnable, AdsUtil.IsShowIAds, AdsUtil.IsShowBAds, AdsUtil.IsShowVAds };
        Restoring(flags, () =>
        {
            for (int i = 0; i < flags.Length; i++)
            {
                flags[i].Value = false;
                Assert.Equal(answers.Select((answer, j) => j != i), answers.Select(answer => answer()));
                flags[i].Value = true;
            }
        });
    }

    [Fact]
    public void InterstitialHelpersCountPerNetworkAndOrderByPriority()
    {
        StartScene();
        DataField admob = IAdsSettings.PrioIAdmob, chartBoost = IAdsSettings.PrioIChartBoost;
        Restoring(new[] { IAdsData.IAdmobCount, IAdsData.IChartBoostCount, admob, chartBoost }, () =>
        {
            // Both counts start at 0. Two ChartBoost increments and one AdMob increment are
            // counted per network.
            IAdsData.IAdmobCount.Value = IAdsData.IChartBoostCount.Value = 0;
            IAdsUtil.IncreaseIAdsCount(IAdsType.IChartBoost);
            IAdsUtil.IncreaseIAdsCount(IAdsType.IChartBoost);
            IAdsUtil.IncreaseIAdsCount(IAdsType.IAdMob);
            Assert.Equal(1, IAdsData.IAdmobCount.Value);
            Assert.Equal(2, IAdsData.IChartBoostCount.Value);

            // ListAds orders the priority fields from low to high, so raising AdMob to 3 moves it
            // after ChartBoost. Priorities of 0 or below drop out, which leaves the list empty.
            Assert.Equal(new[] { admob, chartBoost }, IAdsUtil.ListAds);
            admob.Value = 3;
            Assert.Equal(new[] { chartBoost, admob }, IAdsUtil.ListAds);
            chartBoost.Value = 0;
            admob.Value = -1;
            Assert.Empty(IAdsUtil.ListAds);
            // The returned fields are the type fields followed by the other interstitial settings.
            Assert.Equal(IAdsSettings.IAdsTypeField.Concat(IAdsSettings.SettingsField), IAdsUtil.GetAdsSettingsField());
        });
    }

    [Fact]
    public void AdListenersAreAddedOnceAndGetEachEventInOrder()
    {
        var log = new List<string>();
        var a = new Recorder("a", log);
        var iAds = new IAdsListenerManager();
        var vAds = new VAdsListenerManager();
        // AddListener returns true for a new listener and false for one already added.
        Assert.True(iAds.AddListener(a) && vAds.AddListener(a));
        var b = new Recorder("b", log);
        Assert.True(iAds.AddListener(b) && vAds.AddListener(b));
        Assert.False(iAds.AddListener(a) || vAds.AddListener(a));
        // Each event reaches the listeners in the order they were added, a before b.
        iAds.OnInit(IAdsType.IAdMob, true);
        iAds.OnAdFailedToLoad(IAdsType.IChartBoost, "x");
        iAds.OnOpened(IAdsType.IAdMob);
        iAds.OnClosed(IAdsType.IAdMob);
        vAds.OnVideoStarted(VAdsType.Vungle, true);
        vAds.OnVideoFinished(VAdsType.Vungle, true, false);
        Assert.Equal(new[]
        {
            "a init IAdMob True", "b init IAdMob True", "a failed IChartBoost x", "b failed IChartBoost x",
            "a opened IAdMob", "b opened IAdMob", "a closed IAdMob", "b closed IAdMob",
            "a started Vungle True", "b started Vungle True", "a finished Vungle True False", "b finished Vungle True False"
        }, log);

        log.Clear();
        // A second removal returns false. After ClearListener, events reach no listener, so only
        // b's two earlier events are logged.
        Assert.True(iAds.RemoveListener(a) && vAds.RemoveListener(a));
        Assert.False(iAds.RemoveListener(a) || vAds.RemoveListener(a));
        iAds.OnClosed(IAdsType.IChartBoost);
        vAds.OnVideoStarted(VAdsType.UnityAds, false);
        iAds.ClearListener();
        vAds.ClearListener();
        iAds.OnOpened(IAdsType.IAdMob);
        vAds.OnVideoStarted(VAdsType.AdColony, true);
        Assert.Equal(new[] { "b closed IChartBoost", "b started UnityAds False" }, log);
    }
}
