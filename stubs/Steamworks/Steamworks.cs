// Stand-in for Steamworks.NET together with the Steam client: a local signed-in user, leaderboards,
// achievements and stats kept in memory for the run, and call results and callbacks delivered by
// RunCallbacks. No native library and no network.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Steamworks
{
    public delegate void SteamAPIWarningMessageHook_t(int nSeverity, StringBuilder pchDebugText);

    public struct AppId_t
    {
        public uint m_AppId;
        public AppId_t(uint value) { m_AppId = value; }
    }

    public struct SteamAPICall_t
    {
        public ulong m_SteamAPICall;
        public SteamAPICall_t(ulong value) { m_SteamAPICall = value; }
    }

    public struct CSteamID
    {
        public ulong m_SteamID;
        public CSteamID(ulong id) { m_SteamID = id; }
        public static bool operator ==(CSteamID a, CSteamID b) { return a.m_SteamID == b.m_SteamID; }
        public static bool operator !=(CSteamID a, CSteamID b) { return !(a == b); }
        public override bool Equals(object o) { return o is CSteamID && (CSteamID)o == this; }
        public override int GetHashCode() { return m_SteamID.GetHashCode(); }
        public override string ToString() { return m_SteamID.ToString(); }
    }

    public struct SteamLeaderboard_t
    {
        public ulong m_SteamLeaderboard;
        public SteamLeaderboard_t(ulong value) { m_SteamLeaderboard = value; }
        public override string ToString() { return m_SteamLeaderboard.ToString(); }
    }

    public struct SteamLeaderboardEntries_t
    {
        public ulong m_SteamLeaderboardEntries;
        public SteamLeaderboardEntries_t(ulong value) { m_SteamLeaderboardEntries = value; }
    }

    public struct LeaderboardEntry_t
    {
        public CSteamID m_steamIDUser;
        public int m_nGlobalRank;
        public int m_nScore;
    }

    public struct LeaderboardFindResult_t
    {
        public SteamLeaderboard_t m_hSteamLeaderboard;
        public byte m_bLeaderboardFound;
    }

    public struct LeaderboardScoreUploaded_t
    {
        public byte m_bSuccess;
        public byte m_bScoreChanged;
        public int m_nGlobalRankNew;
    }

    public struct LeaderboardScoresDownloaded_t
    {
        public SteamLeaderboardEntries_t m_hSteamLeaderboardEntries;
        public int m_cEntryCount;
    }

    public struct GameOverlayActivated_t
    {
        public byte m_bActive;
    }

    public struct PersonaStateChange_t
    {
        public ulong m_ulSteamID;
    }

    public enum ELeaderboardUploadScoreMethod
    {
        k_ELeaderboardUploadScoreMethodKeepBest = 1,
    }

    public enum ELeaderboardDataRequest
    {
        k_ELeaderboardDataRequestGlobalAroundUser = 1,
    }

    public static class Packsize
    {
        public static bool Test() { return true; }
    }

    public static class DllCheck
    {
        public static bool Test() { return true; }
    }

    // The client's side: results of calls and posted callbacks wait for RunCallbacks.
    internal static class Client
    {
        internal class Board
        {
            public string name;
            public Dictionary<ulong, int> scores = new Dictionary<ulong, int>();
        }

        internal static readonly List<Board> boards = new List<Board>();
        internal static readonly List<LeaderboardEntry_t[]> downloads = new List<LeaderboardEntry_t[]>();
        internal static readonly Dictionary<string, bool> achievements = new Dictionary<string, bool>();
        internal static readonly Dictionary<string, int> stats = new Dictionary<string, int>();
        internal static readonly List<KeyValuePair<ulong, object>> results = new List<KeyValuePair<ulong, object>>();
        internal static readonly List<object> posted = new List<object>();
        internal static readonly Dictionary<ulong, Action<object>> waiting = new Dictionary<ulong, Action<object>>();
        internal static readonly List<KeyValuePair<Type, Action<object>>> callbacks = new List<KeyValuePair<Type, Action<object>>>();
        internal static readonly CSteamID user = new CSteamID(76561197960265729UL);
        private static ulong nextCall = 1;

        internal static SteamAPICall_t Result(object result)
        {
            ulong id = nextCall++;
            results.Add(new KeyValuePair<ulong, object>(id, result));
            return new SteamAPICall_t(id);
        }

        // Lower scores rank first.
        internal static List<KeyValuePair<ulong, int>> Ranked(Board board)
        {
            return board.scores.OrderBy(s => s.Value).ToList();
        }

        internal static void Clear()
        {
            boards.Clear();
            downloads.Clear();
            achievements.Clear();
            stats.Clear();
            results.Clear();
            posted.Clear();
            waiting.Clear();
            callbacks.Clear();
        }
    }

    public static class SteamAPI
    {
        // A real app id asks for a relaunch through the client; the invalid id 0 does not.
        public static bool RestartAppIfNecessary(AppId_t unOwnAppID) { return unOwnAppID.m_AppId != 0; }

        /// <summary>
        /// Always true in this stub, unlike Steamworks, where Init returns false when the Steam
        /// client is not running.
        /// </summary>
        public static bool Init() { return true; }

        // Ends the client's session: what it held for the run is gone.
        public static void Shutdown() { Client.Clear(); }

        public static void RunCallbacks()
        {
            List<KeyValuePair<ulong, object>> results = Client.results.ToList();
            Client.results.Clear();
            foreach (KeyValuePair<ulong, object> r in results)
            {
                Action<object> handler;
                if (Client.waiting.TryGetValue(r.Key, out handler))
                {
                    Client.waiting.Remove(r.Key);
                    handler(r.Value);
                }
            }
            List<object> posted = Client.posted.ToList();
            Client.posted.Clear();
            foreach (object p in posted)
                foreach (KeyValuePair<Type, Action<object>> c in Client.callbacks.ToList())
                    if (c.Key == p.GetType()) c.Value(p);
        }
    }

    public static class SteamClient
    {
        /// <summary>
        /// The hook is never stored or called here, while Steamworks forwards its warning messages
        /// to it.
        /// </summary>
        public static void SetWarningMessageHook(SteamAPIWarningMessageHook_t pFunction) { }
    }

    public static class SteamUser
    {
        public static CSteamID GetSteamID() { return Client.user; }
    }

    public static class SteamFriends
    {
        // False: the local user is known already.
        public static bool RequestUserInformation(CSteamID steamIDUser, bool bRequireNameOnly) { return false; }

        public static string GetFriendPersonaName(CSteamID steamIDFriend)
        {
            // The local user gets the operating system account name instead of a Steam persona
            // name.
            return steamIDFriend == Client.user ? Environment.UserName : "";
        }

        public static void ActivateGameOverlay(string pchDialog)
        {
            // The dialog name is ignored and nothing opens here. Only an active event is posted,
            // with no later inactive one, whereas the Steam overlay posts both when opened and
            // closed.
            Client.posted.Add(new GameOverlayActivated_t { m_bActive = 1 });
        }
    }

    public static class SteamUserStats
    {
        // Finds the board by name, making it when new.
        public static SteamAPICall_t FindLeaderboard(string pchLeaderboardName)
        {
            int index = Client.boards.FindIndex(b => b.name == pchLeaderboardName);
            // Steamworks' FindLeaderboard reports a missing board as not found; only
            // FindOrCreateLeaderboard creates one.
            if (index < 0)
            {
                Client.boards.Add(new Client.Board { name = pchLeaderboardName });
                index = Client.boards.Count - 1;
            }
            return Client.Result(new LeaderboardFindResult_t { m_hSteamLeaderboard = new SteamLeaderboard_t((ulong)index + 1), m_bLeaderboardFound = 1 });
        }

        private static Client.Board Board(SteamLeaderboard_t handle)
        {
            ulong i = handle.m_SteamLeaderboard;
            return i >= 1 && i <= (ulong)Client.boards.Count ? Client.boards[(int)i - 1] : null;
        }

        public static string GetLeaderboardName(SteamLeaderboard_t hSteamLeaderboard)
        {
            Client.Board board = Board(hSteamLeaderboard);
            return board == null ? "" : board.name;
        }

        // KeepBest keeps the better (lower) score; the result says whether it changed and the new rank.
        public static SteamAPICall_t UploadLeaderboardScore(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardUploadScoreMethod eLeaderboardUploadScoreMethod, int nScore, int[] pScoreDetails, int cScoreDetailsCount)
        {
            Client.Board board = Board(hSteamLeaderboard);
            if (board == null) return Client.Result(new LeaderboardScoreUploaded_t { m_bSuccess = 0 });
            ulong id = Client.user.m_SteamID;
            int old;
            // The upload method and score details are ignored, and lower always counts as better,
            // while Steamworks' KeepBest follows the board's own sort order.
            bool change = !board.scores.TryGetValue(id, out old) || nScore < old;
            if (change) board.scores[id] = nScore;
            return Client.Result(new LeaderboardScoreUploaded_t
            {
                m_bSuccess = 1,
                m_bScoreChanged = (byte)(change ? 1 : 0),
                m_nGlobalRankNew = Client.Ranked(board).FindIndex(s => s.Key == id) + 1,
            });
        }

        // GlobalAroundUser: the entries from the user's rank plus nRangeStart to plus nRangeEnd.
        public static SteamAPICall_t DownloadLeaderboardEntries(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardDataRequest eLeaderboardDataRequest, int nRangeStart, int nRangeEnd)
        {
            Client.Board board = Board(hSteamLeaderboard);
            List<KeyValuePair<ulong, int>> ranked = board == null ? new List<KeyValuePair<ulong, int>>() : Client.Ranked(board);
            int userRank = ranked.FindIndex(s => s.Key == Client.user.m_SteamID) + 1;
            int from = userRank + nRangeStart, to = userRank + nRangeEnd;
            LeaderboardEntry_t[] entries = ranked.Select((s, i) => new LeaderboardEntry_t { m_steamIDUser = new CSteamID(s.Key), m_nGlobalRank = i + 1, m_nScore = s.Value })
                .Where(e => e.m_nGlobalRank >= from && e.m_nGlobalRank <= to).ToArray();
            Client.downloads.Add(entries);
            return Client.Result(new LeaderboardScoresDownloaded_t
            {
                m_hSteamLeaderboardEntries = new SteamLeaderboardEntries_t((ulong)Client.downloads.Count),
                m_cEntryCount = entries.Length,
            });
        }

        public static bool GetDownloadedLeaderboardEntry(SteamLeaderboardEntries_t hSteamLeaderboardEntries, int index, out LeaderboardEntry_t pLeaderboardEntry, int[] pDetails, int cDetailsMax)
        {
            pLeaderboardEntry = new LeaderboardEntry_t();
            ulong d = hSteamLeaderboardEntries.m_SteamLeaderboardEntries;
            if (d < 1 || d > (ulong)Client.downloads.Count || index < 0 || index >= Client.downloads[(int)d - 1].Length) return false;
            // Score details are never written to pDetails.
            pLeaderboardEntry = Client.downloads[(int)d - 1][index];
            return true;
        }

        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            // Returns true even for a name never defined, where Steamworks returns false.
            Client.achievements.TryGetValue(pchName, out pbAchieved);
            return true;
        }

        public static bool SetAchievement(string pchName)
        {
            Client.achievements[pchName] = true;
            return true;
        }

        public static bool GetStat(string pchName, out int pData)
        {
            return Client.stats.TryGetValue(pchName, out pData);
        }

        public static bool SetStat(string pchName, int nData)
        {
            Client.stats[pchName] = nData;
            return true;
        }

        /// <summary>
        /// Stores nothing and posts no stored-stats callback, unlike Steamworks.
        /// </summary>
        public static bool StoreStats() { return true; }
    }

    // Delivers the result of one call to its handler at RunCallbacks.
    public sealed class CallResult<T>
    {
        public delegate void APIDispatchDelegate(T param, bool bIOFailure);
        private readonly APIDispatchDelegate handler;

        private CallResult(APIDispatchDelegate func) { handler = func; }

        public static CallResult<T> Create(APIDispatchDelegate func = null) { return new CallResult<T>(func); }

        public void Set(SteamAPICall_t hAPICall)
        {
            // bIOFailure is always false here.
            Client.waiting[hAPICall.m_SteamAPICall] = r => handler((T)r, false);
        }
    }

    // Delivers every posted callback of its type at RunCallbacks.
    public sealed class Callback<T>
    {
        public delegate void DispatchDelegate(T param);

        public Callback(DispatchDelegate func)
        {
            Client.callbacks.Add(new KeyValuePair<Type, Action<object>>(typeof(T), p => func((T)p)));
        }

        public static Callback<T> Create(DispatchDelegate func) { return new Callback<T>(func); }
    }
}
