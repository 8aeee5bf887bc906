// Part of the plain stand-in for Unity's engine API: Local, the social platform of the editor. It keeps what is
// reported in memory, and counts the screens it was asked to show; the host's part reads them.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms.Impl;

namespace UnityEngine.SocialPlatforms
{
    public class Local : ISocialPlatform
    {
        readonly LocalUser m_LocalUser = new LocalUser();
        readonly Dictionary<string, double> m_Progress = new Dictionary<string, double>();

        public ILocalUser localUser => m_LocalUser;

        // The last score reported to each leaderboard.
        public Dictionary<string, long> scores { get; } = new Dictionary<string, long>();

        public int achievementsUIShown { get; private set; }

        public int leaderboardUIShown { get; private set; }

        // Reports need an authenticated user; otherwise the callback gets false.
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (m_LocalUser.authenticated) m_Progress[achievementID] = progress;
            callback?.Invoke(m_LocalUser.authenticated);
        }

        public void LoadAchievements(Action<IAchievement[]> callback)
        {
            var achievements = new List<IAchievement>();
            foreach (KeyValuePair<string, double> progress in m_Progress) achievements.Add(new Achievement(progress.Key, progress.Value));
            callback?.Invoke(achievements.ToArray());
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (m_LocalUser.authenticated) scores[board] = score;
            callback?.Invoke(m_LocalUser.authenticated);
        }

        public void ShowAchievementsUI() => achievementsUIShown++;

        public void ShowLeaderboardUI() => leaderboardUIShown++;
    }
}
