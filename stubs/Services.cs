// Plain stand-ins for two services: Social as Game Center (reported scores and achievements are
// kept; the leaderboard is shown on the text screen until the next key) and ChartBoostManager, the
// ad plugin (nothing is fetched or shown).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public static class Social
    {
        public static readonly List<(string board, long score)> scores = new List<(string, long)>();
        public static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        internal static bool showing;

        internal static void Reset() { scores.Clear(); achievements.Clear(); showing = false; }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            scores.Add((board, score));
            callback?.Invoke(true);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            achievements[achievementID] = progress;
            callback?.Invoke(true);
        }

        public static void ShowLeaderboardUI() => showing = true;

        internal static void Show(StringBuilder sb)
        {
            if (!showing) return;
            sb.AppendLine("Game Center leaderboard");
            foreach (var s in scores.OrderByDescending(s => s.score).Take(5)) sb.AppendLine($"  {s.board}: {s.score}");
        }
    }
}

public class ChartBoostManager : UnityEngine.MonoBehaviour
{
    public void cacheInterstitial() { }
    public void showInterstitial() { }
}
