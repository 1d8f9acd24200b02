// Game server stand-in: the server's in-memory state (members, catalogue, coupons, receipts).
// Everything here is guarded by Sync; the public methods take it themselves. Tests that read
// fields of a Member while the server runs should lock Sync too.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public sealed class Member
    {
        public ulong Guid;
        public string Id;              // an e-mail for login type 0, the provider's user id otherwise
        public string Password;        // login type 0 only
        public string Nickname;
        public string Name;
        public int Gender;
        public string Language;
        public int LoginType;          // 0 QuaveVex (e-mail), 1 Google, 2 Facebook, 3 WeChat
        public string AccountCode;
        public string WebLoginToken = string.Empty;
        public bool EmailConfirmed = true;
        public int ConfirmMailsSent;
        public int PasswordMailsSent;

        public bool Blocked;
        public int BlockType;
        public DateTime BlockEnd;

        public bool JoinGiftPending = true;  // told (and granted) at the first login
        public readonly Dictionary<int, int> Items = new Dictionary<int, int>(); // item type -> count (0 = balls)
        public readonly List<int> Memberships = new List<int>();                  // membership indexes
        public readonly List<int> Packages = new List<int>();                     // package indexes bought
        public readonly List<int> StartedGames = new List<int>();                 // course index of each game started
        public readonly Dictionary<short, short> Trophies = new Dictionary<short, short>();
        public readonly HashSet<string> UsedCoupons = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        // Attendance.
        public DateTime LastAttendance = DateTime.MinValue;  // date only
        public int AttendanceStreak;                         // consecutive days, 1 after the first
        public int AttendanceTotal;

        // Today's practice (exam, event types 2..5) and missions (6..8); reset when Day changes.
        public DateTime Day = DateTime.MinValue;
        public readonly bool[] ExamJoined = new bool[4];
        public readonly bool[] ExamDone = new bool[4];
        public readonly int[] ExamCount = new int[4];
        public readonly bool[] MissionJoined = new bool[3];
        public readonly bool[] MissionDone = new bool[3];

        public int Balls
        {
            get { int n; return Items.TryGetValue(0, out n) ? n : 0; }
            set { Items[0] = value; }
        }

        public override string ToString()
        {
            return "[Member " + Guid + " " + Id + " (" + Nickname + ")]";
        }
    }

    public sealed class CourseInfo
    {
        public int Index;
        public string NameKor, NameEng, NameJap, NameChn;
        public int DataVersion = 1;
        public byte Level;
        public byte GreenLevel;
        public float TotalDistance;
        public string NationalName = "KOR";
        public string AreaKor, AreaEng, AreaJap, AreaChn;
    }

    /// <summary>Shop text shared by every product kind (the "additional info" of the item list).</summary>
    public abstract class Product
    {
        public int Index;              // the server item id the client sends back when buying
        public string ProductId;       // store product id
        public int ProductType;        // 0 consumable, 1 non-consumable, 2 subscription
        public short Available = 1;    // 1 = can be bought
        public string Title, Description, PriceText;
        public float Price;
    }

    public sealed class BallProduct : Product
    {
        public int ItemType;           // 0 = balls
        public short Count;
    }

    public sealed class MembershipProduct : Product
    {
        public string Flag = "KOR";
        public short FreeBalls;
        public List<short> Courses = new List<short>();   // course indexes it opens
    }

    public sealed class PackageProduct : Product
    {
        public short FreeBalls;
        public List<int> Memberships = new List<int>();
    }

    public sealed class TrophyInfo
    {
        public short Index;            // GameModeMana.TROPHY_TYPE value
        public short ItemType;         // reward at each award (0 = balls)
        public short ItemCount;
        public short AccumulateCount;  // every Nth award also gives the accumulate reward
        public short AccumulateItemType;
        public short AccumulateItemCount;
    }

    public sealed class Coupon
    {
        public string Code;
        public int Type;               // 1 balls, 2 membership, 3 package (client's eCouponType)
        public int ItemIndex;          // ball product, membership or package index
        public int Balls;              // balls given (also the free balls of a membership/package)
    }

    public sealed class Payload
    {
        public ulong Guid;
        public string ProductId;
        public string Value;
    }

    public enum ReceiptCheck { NotPaid, Paid, Already }

    public sealed class GameState
    {
        public readonly object Sync = new object();

        /// <summary>Current time; tests may replace it (e.g. to move to the next day).</summary>
        public Func<DateTime> Clock = () => DateTime.Now;

        // Rules a test may change.
        public bool NewMembersEmailConfirmed = true;
        public int JoinGiftBalls = 100;
        public int AttendanceRewardBalls = 10;
        public int Attendance7RewardBalls = 50;
        public int ExamRewardBalls = 5;
        public int MissionRewardBalls = 5;
        public string WeChatSecret = "wechat-secret-standin";

        public readonly List<Member> Members = new List<Member>();
        public readonly List<CourseInfo> Courses = new List<CourseInfo>();
        public readonly List<BallProduct> Balls = new List<BallProduct>();
        public readonly List<MembershipProduct> Memberships = new List<MembershipProduct>();
        public readonly List<PackageProduct> Packages = new List<PackageProduct>();
        public readonly List<TrophyInfo> Trophies = new List<TrophyInfo>();
        public readonly Dictionary<string, Coupon> Coupons = new Dictionary<string, Coupon>(StringComparer.OrdinalIgnoreCase);
        public readonly List<Payload> Payloads = new List<Payload>();
        public readonly HashSet<string> PaidReceipts = new HashSet<string>();
        public readonly HashSet<string> UsedReceipts = new HashSet<string>();

        private ulong m_nextGuid = 1000001;
        private int m_nextPayload = 1;

        public GameState()
        {
            AddDefaultCatalogue();
        }

        public DateTime Today { get { return Clock().Date; } }

        // ---------------- test API ----------------

        /// <summary>Adds a member as a join would (social types too). Returns the new member.</summary>
        public Member AddMember(string id, string password, string nickname, int loginType = 0, bool emailConfirmed = true)
        {
            lock (Sync)
            {
                Member m = new Member
                {
                    Guid = m_nextGuid++,
                    Id = id,
                    Password = password ?? string.Empty,
                    Nickname = nickname,
                    Name = nickname,
                    LoginType = loginType,
                    EmailConfirmed = emailConfirmed,
                    Language = "English",
                };
                m.AccountCode = "QV" + m.Guid.ToString("D8");
                m.Balls = 0;
                Members.Add(m);
                return m;
            }
        }

        /// <summary>
        /// Member by id (ids compare case-insensitively) and login type (-1 = any type), or null.
        /// </summary>
        public Member FindMember(string id, int loginType = -1)
        {
            lock (Sync)
            {
                if (string.IsNullOrEmpty(id)) return null;
                return Members.Find(m => (loginType < 0 || m.LoginType == loginType) && string.Equals(m.Id, id, StringComparison.OrdinalIgnoreCase));
            }
        }

        public Member FindMember(ulong guid)
        {
            lock (Sync)
            {
                return Members.Find(m => m.Guid == guid);
            }
        }

        public Member FindByNickname(string nickname)
        {
            lock (Sync)
            {
                if (string.IsNullOrEmpty(nickname)) return null;
                return Members.Find(m => string.Equals(m.Nickname, nickname, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>Gives the server a coupon code. type: 1 balls, 2 membership, 3 package.</summary>
        public Coupon AddCoupon(string code, int type, int itemIndex, int balls)
        {
            lock (Sync)
            {
                Coupon c = new Coupon { Code = code, Type = type, ItemIndex = itemIndex, Balls = balls };
                Coupons[code] = c;
                return c;
            }
        }

        /// <summary>
        /// Marks a store receipt as verified-paid. The key is any one of the receipt's order id,
        /// transaction id, purchase token or payload (for China purchases: tid or payload).
        /// </summary>
        public void MarkPaid(string receiptKey)
        {
            lock (Sync)
            {
                if (!string.IsNullOrEmpty(receiptKey)) PaidReceipts.Add(receiptKey);
            }
        }

        public void Block(ulong guid, int blockType, DateTime until)
        {
            lock (Sync)
            {
                Member m = FindMember(guid);
                if (m == null) return;
                m.Blocked = true;
                m.BlockType = blockType;
                m.BlockEnd = until;
            }
        }

        // ---------------- rules used by the handlers ----------------

        internal Payload NewPayload(ulong guid, string productId)
        {
            Payload p = new Payload { Guid = guid, ProductId = productId, Value = "payload-" + guid + "-" + (m_nextPayload++) };
            Payloads.Add(p);
            return p;
        }

        /// <summary>Checks a receipt by its keys; a paid one is marked used (granted once).</summary>
        internal ReceiptCheck CheckReceipt(params string[] keys)
        {
            foreach (string k in keys)
            {
                if (!string.IsNullOrEmpty(k) && UsedReceipts.Contains(k)) return ReceiptCheck.Already;
            }
            foreach (string k in keys)
            {
                if (!string.IsNullOrEmpty(k) && PaidReceipts.Contains(k))
                {
                    foreach (string used in keys)
                    {
                        if (!string.IsNullOrEmpty(used)) UsedReceipts.Add(used);
                    }
                    return ReceiptCheck.Paid;
                }
            }
            return ReceiptCheck.NotPaid;
        }

        internal bool IsBlocked(Member m)
        {
            if (m.Blocked && m.BlockEnd <= Clock()) m.Blocked = false;
            return m.Blocked;
        }

        /// <summary>Clears today's practice and mission state when the day changed.</summary>
        internal void RollDay(Member m)
        {
            if (m.Day == Today) return;
            m.Day = Today;
            Array.Clear(m.ExamJoined, 0, 4);
            Array.Clear(m.ExamDone, 0, 4);
            Array.Clear(m.ExamCount, 0, 4);
            Array.Clear(m.MissionJoined, 0, 3);
            Array.Clear(m.MissionDone, 0, 3);
        }

        internal bool AttendedToday(Member m)
        {
            return m.LastAttendance == Today;
        }

        /// <summary>Marks today's attendance. Returns false if already done today.</summary>
        internal bool Attend(Member m, out bool sevenDays)
        {
            sevenDays = false;
            if (AttendedToday(m)) return false;
            m.AttendanceStreak = m.LastAttendance == Today.AddDays(-1) ? m.AttendanceStreak + 1 : 1;
            m.AttendanceTotal++;
            m.LastAttendance = Today;
            m.Balls += AttendanceRewardBalls;
            if (m.AttendanceStreak % 7 == 0)
            {
                sevenDays = true;
                m.Balls += Attendance7RewardBalls;
            }
            return true;
        }

        internal MembershipProduct MembershipByIndex(int index) { return Memberships.Find(p => p.Index == index); }
        internal PackageProduct PackageByIndex(int index) { return Packages.Find(p => p.Index == index); }
        internal BallProduct BallByIndex(int index) { return Balls.Find(p => p.Index == index); }
        internal CourseInfo CourseByIndex(int index) { return Courses.Find(c => c.Index == index); }
        internal TrophyInfo TrophyByIndex(short index) { return Trophies.Find(t => t.Index == index); }

        /// <summary>Course indexes a member may play: those of its memberships.</summary>
        internal List<int> OwnedCourses(Member m)
        {
            List<int> result = new List<int>();
            foreach (int index in m.Memberships)
            {
                MembershipProduct p = MembershipByIndex(index);
                if (p == null) continue;
                foreach (short course in p.Courses)
                {
                    if (!result.Contains(course)) result.Add(course);
                }
            }
            result.Sort();
            return result;
        }

        /// <summary>Adds the memberships not yet owned; returns those added.</summary>
        internal List<int> GrantMemberships(Member m, IEnumerable<int> indexes)
        {
            List<int> added = new List<int>();
            foreach (int index in indexes)
            {
                if (!m.Memberships.Contains(index))
                {
                    m.Memberships.Add(index);
                    added.Add(index);
                }
            }
            return added;
        }

        // ---------------- catalogue ----------------

        private void AddDefaultCatalogue()
        {
            Courses.Add(new CourseInfo { Index = 1, NameKor = "레이크 힐스", NameEng = "Lake Hills", NameJap = "レイクヒルズ", NameChn = "湖山", Level = 2, GreenLevel = 2, TotalDistance = 6120f, AreaKor = "경기", AreaEng = "Gyeonggi", AreaJap = "京畿", AreaChn = "京畿" });
            Courses.Add(new CourseInfo { Index = 2, NameKor = "오션 뷰", NameEng = "Ocean View", NameJap = "オーシャンビュー", NameChn = "海景", Level = 3, GreenLevel = 3, TotalDistance = 6480f, AreaKor = "제주", AreaEng = "Jeju", AreaJap = "済州", AreaChn = "济州" });
            Courses.Add(new CourseInfo { Index = 3, NameKor = "마운틴 릿지", NameEng = "Mountain Ridge", NameJap = "マウンテンリッジ", NameChn = "山脊", Level = 4, GreenLevel = 4, TotalDistance = 6830f, AreaKor = "강원", AreaEng = "Gangwon", AreaJap = "江原", AreaChn = "江原" });

            // Ball packs: index = PublicClass.eItemID, product ids from ObnoTro.ItemConst.
            Balls.Add(new BallProduct { Index = 0, ProductId = "item_ball_count_100", ProductType = 0, ItemType = 0, Count = 100, Title = "Ball 100", Description = "100 golf balls", PriceText = "$0.99", Price = 0.99f });
            Balls.Add(new BallProduct { Index = 1, ProductId = "item_ball_count_300", ProductType = 0, ItemType = 0, Count = 300, Title = "Ball 300", Description = "300 golf balls", PriceText = "$2.49", Price = 2.49f });
            Balls.Add(new BallProduct { Index = 2, ProductId = "item_ball_count_500", ProductType = 0, ItemType = 0, Count = 500, Title = "Ball 500", Description = "500 golf balls", PriceText = "$3.99", Price = 3.99f });
            Balls.Add(new BallProduct { Index = 3, ProductId = "item_ball_count_1000", ProductType = 0, ItemType = 0, Count = 1000, Title = "Ball 1000", Description = "1000 golf balls", PriceText = "$6.99", Price = 6.99f });

            // Memberships: index = PublicClass.eMemberShipID; each opens one course (1-based course index).
            Memberships.Add(new MembershipProduct { Index = 0, ProductId = "item_cc_membership_normal", ProductType = 1, FreeBalls = 0, Courses = { 1 }, Title = "Lake Hills membership", Description = "Play Lake Hills", PriceText = "$1.99", Price = 1.99f });
            Memberships.Add(new MembershipProduct { Index = 1, ProductId = "item_cc_membership_k_1", ProductType = 1, FreeBalls = 100, Courses = { 2 }, Title = "Ocean View membership", Description = "Play Ocean View", PriceText = "$2.99", Price = 2.99f });
            Memberships.Add(new MembershipProduct { Index = 2, ProductId = "item_cc_membership_k_2", ProductType = 1, FreeBalls = 100, Courses = { 3 }, Title = "Mountain Ridge membership", Description = "Play Mountain Ridge", PriceText = "$2.99", Price = 2.99f });

            Packages.Add(new PackageProduct { Index = 1, ProductId = "item_package_01", ProductType = 1, FreeBalls = 300, Memberships = { 1, 2 }, Title = "Course package", Description = "Ocean View and Mountain Ridge", PriceText = "$4.99", Price = 4.99f });

            // Trophies: the normal-game ones (GameModeMana.TROPHY_TYPE 7..16); the client only
            // downloads the normal trophy bundle, and its trophy cabinet stops at the first type
            // whose bundle is missing.
            for (short i = 7; i <= 16; i++)
            {
                Trophies.Add(new TrophyInfo { Index = i, ItemType = 0, ItemCount = 10, AccumulateCount = 5, AccumulateItemType = 0, AccumulateItemCount = 50 });
            }
        }
    }
}
