// Game server stand-in: one handler per request the client sends (the methods of its
// PacketSend/SendPacketProcess.cs that the game calls; any other opcode is logged as unknown).
// Each reads the request's fields in order and writes the answer the matching
// PacketRecv/Answer*.cs reads, field for field (per ack branch). Runs under State.Sync.
//
// request (opcode)                  -> answer (opcode)            client handler registered?
//  0 PlayerJoin                     ->  1 PlayerJoin                 yes
//  1 PlayerJoinIdCheckSum           ->  2                            yes
//  3 PlayerJoinNickNameCheckSum     ->  4                            yes
//  4 PlayerLogin                    ->  5                            yes
//  5 PlayerLogout                   ->  6                            yes
// 12 BuyItemInfoToGuid              -> 13                            yes
// 13 UsingItemInfoToGuid            -> 14 (+ push 45 UsingBallItemInfo) yes
// 19 TodayAttendanceCheckToGuid     -> 20                            yes
// 20 TodayAttendanceToGuid          -> 21                            yes
// 21 TodayExamSuccessInfoToGuid     -> 22                            yes
// 22 TodayMissionSuccessInfoToGuid  -> 23                            yes
// 23 AttendRegularlyInfoToGuid      -> 24                            yes
// 27 UserBuyingCourseInfoToGuid     -> 28                            yes
// 30 TodayExamJoinInfo              -> 32                            yes
// 31 TodayMissionJoinInfo           -> 33                            yes
// 32 PayloadInfo                    -> 34                            yes
// 33 AlreadyLoginUserLogout         -> 37 (+ push 46 to the old session) yes
// 34 ChangeLoginPassword            -> 38                            yes
// 35 RetweetConfirmEmail            -> 39                            yes
// 37 BuyMembershipInfo              -> 41                            yes
// 39 UserHaveItemList               -> 44                            yes
// 40 ReconnectLogin                 -> 47                            yes
// 41 UserPasswordFindInfo           -> 48                            yes
// 42 RegisterCoupon                 -> 49                            yes
// 43 StartGame                      -> 50                            yes
// 44 MemberLeaveInfo                -> 51                            yes
// 46 BuyPackageInfo                 -> 54                            yes
// 48 FailedReceiptVerify            -> 56                            yes
// 50 TrophyAwardSuccess             -> 58                            yes
// 51 UserTotalTrophyList            -> 59                            yes
// 52 WeChatCode                     -> 60                            yes
// 53 ChinaBuyItemInfo               -> 61                            yes
// 54 ChinaBuyMembershipInfo         -> 62                            yes
// 55 ChinaBuyPackageInfo            -> 63                            yes
// Pushed without a request: 29 CoursePatchPathInfo, 35 AppUiVersion, 30 CourseInfoList,
// 43 InappItemInfoList, 57 TrophyBasicInfo (on connect), 45, 46, 53 ServerUserLogout
// (Server.ServerLogout). Never sent: 0 KeepAlive, 36 UserJoinFreeItem (the join gift rides on
// the login answer).
using System;
using System.Collections.Generic;
using Lidgren.Network;

namespace GameServer
{
    public sealed partial class Server
    {
        private void Dispatch(NetConnection c, NetIncomingMessage r)
        {
            int op = r.ReadInt32();
            switch (op)
            {
                case ClientOp.PlayerJoin: Join(c, r); break;
                case ClientOp.PlayerJoinIdCheckSum: AckOnly(c, ServerOp.PlayerJoinIdCheckSum, IdFree(r.ReadString()) ? Ack.Success : Ack.Failure); break;
                case ClientOp.PlayerJoinNickNameCheckSum: AckOnly(c, ServerOp.PlayerJoinNickNameCheckSum, NickFree(r.ReadString()) ? Ack.Success : Ack.Failure); break;
                case ClientOp.PlayerLogin: Login(c, r); break;
                case ClientOp.PlayerLogout: Logout(c, r); break;
                case ClientOp.BuyItemInfoToGuid: BuyItemInfoToGuid(c, r); break;
                case ClientOp.UsingItemInfoToGuid: UsingItemInfoToGuid(c, r); break;
                case ClientOp.TodayAttendanceCheckToGuid: AttendanceCheck(c, State.FindMember(r.ReadUInt64())); break;
                case ClientOp.TodayAttendanceToGuid: AttendanceToGuid(c, r); break;
                case ClientOp.TodayExamSuccessInfoToGuid: ExamSuccessToGuid(c, r); break;
                case ClientOp.TodayMissionSuccessInfoToGuid: MissionSuccessToGuid(c, r); break;
                case ClientOp.AttendRegularlyInfoToGuid: AttendRegularly(c, State.FindMember(r.ReadUInt64())); break;
                case ClientOp.UserBuyingCourseInfoToGuid: UserBuyingCourse(c, State.FindMember(r.ReadUInt64())); break;
                case ClientOp.TodayExamJoinInfo: ExamJoinInfo(c, r); break;
                case ClientOp.TodayMissionJoinInfo: MissionJoinInfo(c, r); break;
                case ClientOp.PayloadInfo: PayloadInfo(c, r); break;
                case ClientOp.AlreadyLoginUserLogout: AlreadyLoginUserLogout(c, r); break;
                case ClientOp.ChangeLoginPassword: ChangeLoginPassword(c, r); break;
                case ClientOp.RetweetConfirmEmail: RetweetConfirmEmail(c, r); break;
                case ClientOp.BuyMembershipInfo: BuyMembership(c, r); break;
                case ClientOp.UserHaveItemList: UserHaveItemList(c, r); break;
                case ClientOp.ReconnectLogin: ReconnectLogin(c, r); break;
                case ClientOp.UserPasswordFindInfo: PasswordFind(c, r); break;
                case ClientOp.RegisterCoupon: RegisterCoupon(c, r); break;
                case ClientOp.StartGame: StartGame(c, r); break;
                case ClientOp.MemberLeaveInfo: MemberLeave(c, r); break;
                case ClientOp.BuyPackageInfo: BuyPackage(c, r); break;
                case ClientOp.FailedReceiptVerify: FailedReceiptVerify(c, r); break;
                case ClientOp.TrophyAwardSuccess: TrophyAward(c, r); break;
                case ClientOp.UserTotalTrophyList: UserTotalTrophyList(c, r); break;
                case ClientOp.WeChatCode: { NetOutgoingMessage m = Begin(ServerOp.WeChatCode); m.Write(State.WeChatSecret); Send(c, m); break; }
                case ClientOp.ChinaBuyItemInfo: ChinaBuyItem(c, r); break;
                case ClientOp.ChinaBuyMembershipInfo: ChinaBuyMembership(c, r); break;
                case ClientOp.ChinaBuyPackageInfo: ChinaBuyPackage(c, r); break;
                default: Log("unknown request opcode " + op + " from " + c); break;
            }
        }

        // ---------------- helpers ----------------

        private void AckOnly(NetConnection c, int op, int ack)
        {
            NetOutgoingMessage m = Begin(op);
            m.Write(ack);
            Send(c, m);
        }

        private void AckGuid(NetConnection c, int op, int ack, ulong guid)
        {
            NetOutgoingMessage m = Begin(op);
            m.Write(ack);
            m.Write(guid);
            Send(c, m);
        }

        private bool IdFree(string id)
        {
            return !string.IsNullOrWhiteSpace(id) && State.FindMember(id, 0) == null;
        }

        private bool NickFree(string nickname)
        {
            return !string.IsNullOrWhiteSpace(nickname) && State.FindByNickname(nickname) == null;
        }

        private static int ExamSlot(int eventType) { return eventType >= 2 && eventType <= 5 ? eventType - 2 : -1; }

        private static int MissionSlot(int eventType) { return eventType >= 6 && eventType <= 8 ? eventType - 6 : -1; }

        // ---------------- account ----------------

        private void Join(NetConnection c, NetIncomingMessage r)
        {
            string id = r.ReadString();
            string pass = r.ReadString();
            string name = r.ReadString();
            string nick = r.ReadString();
            int gender = r.ReadInt32();
            string lang = r.ReadString();
            int ack;
            if (string.IsNullOrWhiteSpace(id) || string.IsNullOrEmpty(pass) || string.IsNullOrWhiteSpace(nick)) ack = Ack.Failure;
            else if (!IdFree(id)) ack = Ack.JoinIdOverlap;
            else if (!NickFree(nick)) ack = Ack.JoinNicknameOverlap;
            else
            {
                Member m = State.AddMember(id, pass, nick, 0, State.NewMembersEmailConfirmed);
                m.Name = string.IsNullOrEmpty(name) ? nick : name;
                m.Gender = gender;
                m.Language = lang;
                ack = Ack.Success;
                Log("joined " + m);
            }
            AckOnly(c, ServerOp.PlayerJoin, ack);
        }

        private void Login(NetConnection c, NetIncomingMessage r)
        {
            int loginType = r.ReadInt32();
            string id = r.ReadString();
            string secret = r.ReadString();   // password (type 0) or the provider's user name
            NetOutgoingMessage m = Begin(ServerOp.PlayerLogin);
            Member member = null;
            int ack = Ack.LoginSuccess;
            if (string.IsNullOrEmpty(id) || loginType < 0 || loginType > 3) ack = Ack.LoginFailure;
            else if (loginType == 0)
            {
                member = State.FindMember(id, 0);
                if (member == null) ack = Ack.LoginInvalidId;
                else if (member.Password != secret) ack = Ack.LoginInvalidPass;
            }
            else
            {
                member = State.FindMember(id, loginType);
                if (member == null)
                {
                    // First social login creates the member, named after the provider's user name.
                    string nick = string.IsNullOrWhiteSpace(secret) ? "Player" : secret;
                    string unique = nick;
                    for (int i = 2; !NickFree(unique); i++) unique = nick + i;
                    member = State.AddMember(id, string.Empty, unique, loginType, true);
                    member.Name = secret;
                    Log("created " + member + " for login type " + loginType);
                }
            }
            if (ack == Ack.LoginSuccess && State.IsBlocked(member)) ack = Ack.LoginBlockUser;
            else if (ack == Ack.LoginSuccess && !member.EmailConfirmed) ack = Ack.LoginEmailConfirmFailure;
            else if (ack == Ack.LoginSuccess)
            {
                foreach (NetConnection other in SessionsOf(member.Guid))
                {
                    if (other != c) ack = Ack.LoginAlready;
                }
            }

            m.Write(ack);
            if (ack == Ack.LoginSuccess)
            {
                m_sessions[c] = member.Guid;
                bool gift = member.JoinGiftPending;
                if (gift)
                {
                    member.JoinGiftPending = false;
                    member.Balls += State.JoinGiftBalls;
                }
                member.WebLoginToken = System.Guid.NewGuid().ToString("N");
                m.Write(member.Guid);
                m.Write(member.Id);
                m.Write(member.Nickname);
                m.Write(gift);
                m.Write(0);                                 // gift item type: balls
                m.Write(gift ? State.JoinGiftBalls : 0);
                m.Write(member.LoginType);
                m.Write(member.AccountCode);
                m.Write(member.WebLoginToken);
                Log("login " + member);
            }
            else if (ack == Ack.LoginAlready)
            {
                m.Write(member.Guid);
            }
            else if (ack == Ack.LoginBlockUser)
            {
                DateTime end = member.BlockEnd;
                m.Write(member.BlockType);
                m.Write(end.Year);
                m.Write(end.Month);
                m.Write(end.Day);
                m.Write(end.Hour);
                m.Write(end.Minute);
                m.Write(end.Second);
            }
            Send(c, m);
        }

        private void Logout(NetConnection c, NetIncomingMessage r)
        {
            string id = r.ReadString();
            Member member = SessionMember(c);
            if (member == null || !string.Equals(member.Id, id, StringComparison.OrdinalIgnoreCase))
            {
                member = State.Members.Find(x => string.Equals(x.Id, id, StringComparison.OrdinalIgnoreCase) && m_sessions.ContainsValue(x.Guid));
            }
            if (member == null)
            {
                AckOnly(c, ServerOp.PlayerLogout, Ack.Failure);
                return;
            }
            foreach (NetConnection s in SessionsOf(member.Guid)) m_sessions.Remove(s);
            AckOnly(c, ServerOp.PlayerLogout, Ack.Success);
        }

        private void AlreadyLoginUserLogout(NetConnection c, NetIncomingMessage r)
        {
            ulong guid = r.ReadUInt64();
            Member member = State.FindMember(guid);
            if (member == null)
            {
                AckGuid(c, ServerOp.AlreadyLoginUserLogout, Ack.Failure, guid);
                return;
            }
            foreach (NetConnection other in SessionsOf(guid))
            {
                if (other == c) continue;
                m_sessions.Remove(other);
                NetOutgoingMessage push = Begin(ServerOp.AnotherMachineLogin);
                push.Write(member.Id);
                Send(other, push);
            }
            AckGuid(c, ServerOp.AlreadyLoginUserLogout, Ack.Success, guid);
        }

        private void ReconnectLogin(NetConnection c, NetIncomingMessage r)
        {
            ulong guid = r.ReadUInt64();
            Member member = State.FindMember(guid);
            if (member == null || State.IsBlocked(member))
            {
                AckOnly(c, ServerOp.ReconnectLogin, Ack.Failure);
                return;
            }
            foreach (NetConnection other in SessionsOf(guid)) m_sessions.Remove(other);
            m_sessions[c] = guid;
            AckOnly(c, ServerOp.ReconnectLogin, Ack.Success);
        }

        private void ChangeLoginPassword(NetConnection c, NetIncomingMessage r)
        {
            ulong guid = r.ReadUInt64();
            string oldPass = r.ReadString();
            string newPass = r.ReadString();
            Member member = State.FindMember(guid);
            int ack;
            if (member == null || member.LoginType != 0) ack = Ack.ChangePasswordInvalidUser;
            else if (member.Password != oldPass) ack = Ack.ChangePasswordInvalidPassword;
            else if (string.IsNullOrEmpty(newPass) || newPass.Length < 6) ack = Ack.Failure;
            else
            {
                member.Password = newPass;
                ack = Ack.Success;
            }
            AckGuid(c, ServerOp.ChangeLoginPassword, ack, guid);
        }

        private void RetweetConfirmEmail(NetConnection c, NetIncomingMessage r)
        {
            string id = r.ReadString();
            string lang = r.ReadString();
            Member member = State.FindMember(id, 0);
            int ack;
            if (member == null) ack = Ack.RetweetConfirmEmailInvalidId;
            else if (member.EmailConfirmed) ack = Ack.RetweetConfirmEmailAlreadyConfirm;
            else
            {
                member.ConfirmMailsSent++;   // the mail is "sent"; confirming it is the test's part
                ack = Ack.Success;
            }
            AckOnly(c, ServerOp.RetweetConfirmEmail, ack);
        }

        private void PasswordFind(NetConnection c, NetIncomingMessage r)
        {
            string id = r.ReadString();
            string nick = r.ReadString();
            string lang = r.ReadString();
            Member member = State.FindMember(id, 0);
            int ack;
            if (member == null || !string.Equals(member.Nickname, nick, StringComparison.OrdinalIgnoreCase)) ack = Ack.PasswordFindInvalidUser;
            else if (m_sessions.ContainsValue(member.Guid)) ack = Ack.LoginAlready;
            else
            {
                member.PasswordMailsSent++;
                ack = Ack.Success;
            }
            AckOnly(c, ServerOp.UserPasswordFindInfo, ack);
        }

        private void MemberLeave(NetConnection c, NetIncomingMessage r)
        {
            ulong guid = r.ReadUInt64();
            Member member = State.FindMember(guid);
            if (member == null)
            {
                AckOnly(c, ServerOp.MemberLeaveInfo, Ack.Failure);
                return;
            }
            foreach (NetConnection s in SessionsOf(guid)) m_sessions.Remove(s);
            State.Members.Remove(member);
            Log("left " + member);
            AckGuid(c, ServerOp.MemberLeaveInfo, Ack.Success, guid);
        }

        // ---------------- items ----------------

        /// <summary>Takes count items of a type; false if the member lacks them.</summary>
        private static bool UseItems(Member member, int itemType, int count)
        {
            int have;
            member.Items.TryGetValue(itemType, out have);
            if (count <= 0 || have < count) return false;
            member.Items[itemType] = have - count;
            return true;
        }

        private void UsingItemInfoToGuid(NetConnection c, NetIncomingMessage r)
        {
            ulong guid = r.ReadUInt64();
            int itemType = r.ReadInt32();
            int count = r.ReadInt32();
            Member member = State.FindMember(guid);
            if (member == null || !UseItems(member, itemType, count))
            {
                AckGuid(c, ServerOp.UsingItemInfoToGuid, Ack.Failure, guid);
                return;
            }
            AckGuid(c, ServerOp.UsingItemInfoToGuid, Ack.Success, guid);
            if (itemType == 0)
            {
                NetOutgoingMessage push = Begin(ServerOp.UsingBallItemInfo);
                push.Write(Ack.Success);
                push.Write(guid);
                push.Write(member.Balls);           // balls left
                Send(c, push);
            }
        }

        private void UserHaveItemList(NetConnection c, NetIncomingMessage r)
        {
            ulong guid = r.ReadUInt64();
            Member member = State.FindMember(guid);
            NetOutgoingMessage m = Begin(ServerOp.UserHaveItemList);
            m.Write(member != null ? Ack.Success : Ack.Failure);
            m.Write(guid);
            if (member != null)
            {
                m.Write(member.Balls);
                m.Write(member.Memberships.Count);
                foreach (int index in member.Memberships) m.Write(index);
            }
            Send(c, m);
        }

        private void StartGame(NetConnection c, NetIncomingMessage r)
        {
            ulong guid = r.ReadUInt64();
            int gameType = r.ReadInt32();
            int courseIndex = r.ReadInt32();
            Member member = State.FindMember(guid);
            bool ok = member != null && State.CourseByIndex(courseIndex) != null && State.OwnedCourses(member).Contains(courseIndex);
            if (ok) member.StartedGames.Add(courseIndex);
            if (ok) AckGuid(c, ServerOp.StartGame, Ack.Success, guid);
            else AckOnly(c, ServerOp.StartGame, Ack.Failure);
        }

        private void RegisterCoupon(NetConnection c, NetIncomingMessage r)
        {
            ulong guid = r.ReadUInt64();
            string code = r.ReadString();
            bool partGive = r.ReadBoolean();
            Member member = State.FindMember(guid);
            Coupon coupon;
            if (member == null)
            {
                AckOnly(c, ServerOp.RegisterCoupon, Ack.Failure);
                return;
            }
            if (string.IsNullOrEmpty(code) || !State.Coupons.TryGetValue(code, out coupon))
            {
                AckOnly(c, ServerOp.RegisterCoupon, Ack.RegisterCouponInvalid);
                return;
            }
            List<int> memberships = new List<int>();
            if (coupon.Type == 2) memberships.Add(coupon.ItemIndex);
            if (coupon.Type == 3)
            {
                PackageProduct package = State.PackageByIndex(coupon.ItemIndex);
                if (package != null) memberships.AddRange(package.Memberships);
            }
            int owned = memberships.FindAll(member.Memberships.Contains).Count;

            int ack;
            if (member.UsedCoupons.Contains(coupon.Code)) ack = Ack.RegisterCouponAlreadyUsing;
            else if (coupon.Type < 1 || coupon.Type > 3) ack = Ack.RegisterCouponInvalid;
            else if (memberships.Count > 0 && owned == memberships.Count) ack = Ack.RegisterCouponAlreadyHaveMembership;
            else if (owned > 0 && !partGive) ack = Ack.RegisterCouponAlreadyHaveSomeMembership;
            else ack = Ack.Success;

            NetOutgoingMessage m = Begin(ServerOp.RegisterCoupon);
            m.Write(ack);
            if (ack == Ack.RegisterCouponInvalid)
            {
                Send(c, m);
                return;
            }
            List<int> list = memberships;
            if (ack == Ack.Success)
            {
                member.UsedCoupons.Add(coupon.Code);
                member.Balls += coupon.Balls;
                list = State.GrantMemberships(member, memberships);
                if (coupon.Type == 3 && !member.Packages.Contains(coupon.ItemIndex)) member.Packages.Add(coupon.ItemIndex);
            }
            m.Write(guid);
            m.Write(coupon.Type);
            m.Write(coupon.ItemIndex);
            m.Write(coupon.Balls);
            if (coupon.Type == 3)
            {
                m.Write(list.Count);
                foreach (int index in list) m.Write(index);
            }
            Send(c, m);
        }

        // ---------------- attendance, practice, missions ----------------

        private void AttendanceCheck(NetConnection c, Member member)
        {
            if (member == null)
            {
                AckOnly(c, ServerOp.TodayAttendanceCheckToGuid, Ack.Failure);
                return;
            }
            NetOutgoingMessage m = Begin(ServerOp.TodayAttendanceCheckToGuid);
            m.Write(Ack.Success);
            m.Write(member.Guid);
            m.Write(State.AttendedToday(member));
            Send(c, m);
        }

        private void AttendanceToGuid(NetConnection c, NetIncomingMessage r)
        {
            Member member = State.FindMember(r.ReadUInt64());
            if (member == null)
            {
                AckOnly(c, ServerOp.TodayAttendanceToGuid, Ack.Failure);
                return;
            }
            bool sevenDays;
            bool attended = State.Attend(member, out sevenDays);
            NetOutgoingMessage m = Begin(ServerOp.TodayAttendanceToGuid);
            m.Write(Ack.Success);
            m.Write(member.Guid);
            m.Write(attended);
            m.Write(0);                                                    // reward item type: balls
            m.Write(attended ? State.AttendanceRewardBalls : 0);
            m.Write(sevenDays);
            m.Write(0);
            m.Write(sevenDays ? State.Attendance7RewardBalls : 0);
            Send(c, m);
        }

        private void AttendRegularly(NetConnection c, Member member)
        {
            if (member == null)
            {
                AckOnly(c, ServerOp.AttendRegularlyInfoToGuid, Ack.Failure);
                return;
            }
            // The streak counts only while it is unbroken (today or yesterday attended).
            int streak = member.LastAttendance >= State.Today.AddDays(-1) ? member.AttendanceStreak : 0;
            NetOutgoingMessage m = Begin(ServerOp.AttendRegularlyInfoToGuid);
            m.Write(Ack.Success);
            m.Write(member.Guid);
            m.Write(streak);
            Send(c, m);
        }

        private void ExamJoinInfo(NetConnection c, NetIncomingMessage r)
        {
            Member member = State.FindMember(r.ReadUInt64());
            if (member == null)
            {
                AckOnly(c, ServerOp.TodayExamJoinInfo, Ack.Failure);
                return;
            }
            State.RollDay(member);
            NetOutgoingMessage m = Begin(ServerOp.TodayExamJoinInfo);
            m.Write(Ack.Success);
            m.Write(member.Guid);
            m.Write(4);
            for (int i = 0; i < 4; i++)
            {
                m.Write(i + 2);
                m.Write(member.ExamJoined[i]);
                m.Write(member.ExamDone[i]);
                m.Write(member.ExamCount[i]);
            }
            Send(c, m);
        }

        private void MissionJoinInfo(NetConnection c, NetIncomingMessage r)
        {
            Member member = State.FindMember(r.ReadUInt64());
            if (member == null)
            {
                AckOnly(c, ServerOp.TodayMissionJoinInfo, Ack.Failure);
                return;
            }
            State.RollDay(member);
            NetOutgoingMessage m = Begin(ServerOp.TodayMissionJoinInfo);
            m.Write(Ack.Success);
            m.Write(member.Guid);
            m.Write(3);
            for (int i = 0; i < 3; i++)
            {
                m.Write(i + 6);
                m.Write(member.MissionJoined[i]);
                m.Write(member.MissionDone[i]);
            }
            Send(c, m);
        }

        /// <summary>Records a practice shot report; true when this report completes today's practice.</summary>
        private bool ReportExam(Member member, int slot, bool success, int count)
        {
            State.RollDay(member);
            member.ExamJoined[slot] = true;
            if (count > member.ExamCount[slot]) member.ExamCount[slot] = count;
            if (!success || member.ExamDone[slot]) return false;
            member.ExamDone[slot] = true;
            member.Balls += State.ExamRewardBalls;
            return true;
        }

        private bool ReportMission(Member member, int slot, bool success)
        {
            State.RollDay(member);
            member.MissionJoined[slot] = true;
            if (!success || member.MissionDone[slot]) return false;
            member.MissionDone[slot] = true;
            member.Balls += State.MissionRewardBalls;
            return true;
        }

        private void ExamSuccessToGuid(NetConnection c, NetIncomingMessage r)
        {
            Member member = State.FindMember(r.ReadUInt64());
            int eventType = r.ReadInt32();
            bool success = r.ReadBoolean();
            int count = r.ReadInt32();
            int slot = ExamSlot(eventType);
            if (member == null || slot < 0)
            {
                AckOnly(c, ServerOp.TodayExamSuccessInfoToGuid, Ack.Failure);
                return;
            }
            bool rewarded = ReportExam(member, slot, success, count);
            NetOutgoingMessage m = Begin(ServerOp.TodayExamSuccessInfoToGuid);
            m.Write(Ack.Success);
            m.Write(member.Guid);
            m.Write(rewarded);
            m.Write(eventType);
            m.Write(member.ExamCount[slot]);
            if (rewarded)
            {
                m.Write(0);                           // reward item type: balls
                m.Write(State.ExamRewardBalls);
            }
            Send(c, m);
        }

        private void MissionSuccessToGuid(NetConnection c, NetIncomingMessage r)
        {
            Member member = State.FindMember(r.ReadUInt64());
            int eventType = r.ReadInt32();
            bool success = r.ReadBoolean();
            int slot = MissionSlot(eventType);
            if (member == null || slot < 0)
            {
                AckOnly(c, ServerOp.TodayMissionSuccessInfoToGuid, Ack.Failure);
                return;
            }
            bool rewarded = ReportMission(member, slot, success);
            NetOutgoingMessage m = Begin(ServerOp.TodayMissionSuccessInfoToGuid);
            m.Write(Ack.Success);
            m.Write(member.Guid);
            m.Write(rewarded);
            m.Write(eventType);
            m.Write(0);                                   // reward item type: balls
            m.Write(rewarded ? State.MissionRewardBalls : 0);
            Send(c, m);
        }

        // ---------------- courses ----------------

        private void UserBuyingCourse(NetConnection c, Member member)
        {
            if (member == null)
            {
                AckOnly(c, ServerOp.UserBuyingCourseInfoToGuid, Ack.Failure);
                return;
            }
            List<int> courses = State.OwnedCourses(member);
            NetOutgoingMessage m = Begin(ServerOp.UserBuyingCourseInfoToGuid);
            m.Write(Ack.Success);
            m.Write(member.Guid);
            m.Write(courses.Count);
            foreach (int index in courses) m.Write(index);
            Send(c, m);
        }

        // ---------------- purchases ----------------

        private void PayloadInfo(NetConnection c, NetIncomingMessage r)
        {
            ulong guid = r.ReadUInt64();
            string productId = r.ReadString();
            Member member = State.FindMember(guid);
            MembershipProduct membership = State.Memberships.Find(p => p.ProductId == productId);
            bool known = membership != null || State.Balls.Exists(p => p.ProductId == productId) || State.Packages.Exists(p => p.ProductId == productId);
            if (member == null || !known)
            {
                AckOnly(c, ServerOp.PayloadInfo, Ack.Failure);
                return;
            }
            if (membership != null && member.Memberships.Contains(membership.Index))
            {
                AckOnly(c, ServerOp.PayloadInfo, Ack.PayloadAlreadyMembership);
                return;
            }
            Payload payload = State.NewPayload(guid, productId);
            NetOutgoingMessage m = Begin(ServerOp.PayloadInfo);
            m.Write(Ack.Success);
            m.Write(guid);
            m.Write(productId);
            m.Write(payload.Value);
            Send(c, m);
        }

        private struct Receipt
        {
            public ulong Guid;
            public int Index;
            public string Payload, Token, Package, Transaction, Signature, Order;

            public static Receipt Read(NetIncomingMessage r)
            {
                Receipt x = new Receipt();
                x.Guid = r.ReadUInt64();
                x.Index = r.ReadInt32();
                x.Payload = r.ReadString();
                x.Token = r.ReadString();
                x.Package = r.ReadString();
                x.Transaction = r.ReadString();
                x.Signature = r.ReadString();
                x.Order = r.ReadString();
                return x;
            }
        }

        /// <summary>Common receipt rules: 19 no member, 20 unknown item, 18 used, 14 not paid, 1 paid.</summary>
        private int CheckStoreReceipt(Receipt x, Member member, bool itemKnown)
        {
            if (member == null) return Ack.AndroidReceiptFailureUser;
            if (!itemKnown) return Ack.AndroidReceiptFailureInappId;
            ReceiptCheck check = State.CheckReceipt(x.Order, x.Transaction, x.Token, x.Payload);
            if (check == ReceiptCheck.Already) return Ack.AndroidReceiptAlready;
            if (check == ReceiptCheck.NotPaid) return Ack.AndroidReceiptFailure;
            return Ack.Success;
        }

        private void BuyItemInfoToGuid(NetConnection c, NetIncomingMessage r)
        {
            Receipt x = Receipt.Read(r);
            Member member = State.FindMember(x.Guid);
            BallProduct product = State.BallByIndex(x.Index);
            int ack = CheckStoreReceipt(x, member, product != null);
            if (ack == Ack.Success) member.Items[product.ItemType] = (member.Items.ContainsKey(product.ItemType) ? member.Items[product.ItemType] : 0) + product.Count;
            NetOutgoingMessage m = Begin(ServerOp.BuyItemInfoToGuid);
            m.Write(ack);
            m.Write(x.Guid);
            if (ack == Ack.Success || ack == Ack.AndroidReceiptAlready)
            {
                m.Write(product.ItemType);
                m.Write((int)product.Count);
            }
            Send(c, m);
        }

        private void BuyMembership(NetConnection c, NetIncomingMessage r)
        {
            Receipt x = Receipt.Read(r);
            Member member = State.FindMember(x.Guid);
            MembershipProduct product = State.MembershipByIndex(x.Index);
            int ack = CheckStoreReceipt(x, member, product != null);
            if (ack == Ack.Success)
            {
                State.GrantMemberships(member, new[] { product.Index });
                member.Balls += product.FreeBalls;
            }
            NetOutgoingMessage m = Begin(ServerOp.BuyMembershipInfo);
            m.Write(ack);
            m.Write(x.Guid);
            if (ack == Ack.Success || ack == Ack.AndroidReceiptAlready)
            {
                m.Write(product.Index);
                if (ack == Ack.Success) m.Write(product.FreeBalls);
            }
            Send(c, m);
        }

        private void BuyPackage(NetConnection c, NetIncomingMessage r)
        {
            Receipt x = Receipt.Read(r);
            Member member = State.FindMember(x.Guid);
            PackageProduct product = State.PackageByIndex(x.Index);
            int ack = CheckStoreReceipt(x, member, product != null);
            List<int> list = product != null ? product.Memberships : null;
            if (ack == Ack.Success)
            {
                list = State.GrantMemberships(member, product.Memberships);
                member.Balls += product.FreeBalls;
                if (!member.Packages.Contains(product.Index)) member.Packages.Add(product.Index);
            }
            NetOutgoingMessage m = Begin(ServerOp.BuyPackageInfo);
            m.Write(ack);
            // The client's handler reads a guid for 0, 1, 14..18, and nothing more for 19/20.
            if (ack != Ack.AndroidReceiptFailureUser && ack != Ack.AndroidReceiptFailureInappId) m.Write(x.Guid);
            if (ack == Ack.Success || ack == Ack.AndroidReceiptAlready)
            {
                m.Write(product.Index);
                if (ack == Ack.Success) m.Write(product.FreeBalls);
                m.Write(list.Count);
                foreach (int index in list) m.Write(index);
            }
            Send(c, m);
        }

        private void FailedReceiptVerify(NetConnection c, NetIncomingMessage r)
        {
            ulong guid = r.ReadUInt64();
            string payload = r.ReadString();
            string token = r.ReadString();
            string package = r.ReadString();
            string transaction = r.ReadString();
            string signature = r.ReadString();
            string order = r.ReadString();
            int storeAck = r.ReadInt32();
            string productId = r.ReadString();
            long time = r.ReadInt64();
            int purchaseState = r.ReadInt32();
            Member member = State.FindMember(guid);
            AckGuid(c, ServerOp.FailedReceiptVerify, member != null ? Ack.Success : Ack.Failure, guid);
        }

        // China (INIpay) purchases: granted only when the tid or payload was marked paid.
        private void ChinaBuyItem(NetConnection c, NetIncomingMessage r)
        {
            ulong guid = r.ReadUInt64();
            int index = r.ReadInt32();
            string tid = r.ReadString();
            string payload = r.ReadString();
            Member member = State.FindMember(guid);
            BallProduct product = State.BallByIndex(index);
            bool ok = member != null && product != null && State.CheckReceipt(tid, payload) == ReceiptCheck.Paid;
            NetOutgoingMessage m = Begin(ServerOp.ChinaBuyItemInfo);
            m.Write(ok ? Ack.Success : Ack.Failure);
            m.Write(guid);
            if (ok)
            {
                member.Items[product.ItemType] = (member.Items.ContainsKey(product.ItemType) ? member.Items[product.ItemType] : 0) + product.Count;
                m.Write(product.ItemType);
                m.Write((int)product.Count);
            }
            Send(c, m);
        }

        private void ChinaBuyMembership(NetConnection c, NetIncomingMessage r)
        {
            ulong guid = r.ReadUInt64();
            int index = r.ReadInt32();
            string tid = r.ReadString();
            string payload = r.ReadString();
            Member member = State.FindMember(guid);
            MembershipProduct product = State.MembershipByIndex(index);
            bool ok = member != null && product != null && !member.Memberships.Contains(index) && State.CheckReceipt(tid, payload) == ReceiptCheck.Paid;
            NetOutgoingMessage m = Begin(ServerOp.ChinaBuyMembershipInfo);
            m.Write(ok ? Ack.Success : Ack.Failure);
            m.Write(guid);
            if (ok)
            {
                State.GrantMemberships(member, new[] { index });
                member.Balls += product.FreeBalls;
                m.Write(index);
                m.Write(product.FreeBalls);
            }
            Send(c, m);
        }

        private void ChinaBuyPackage(NetConnection c, NetIncomingMessage r)
        {
            ulong guid = r.ReadUInt64();
            int index = r.ReadInt32();
            string tid = r.ReadString();
            string payload = r.ReadString();
            Member member = State.FindMember(guid);
            PackageProduct product = State.PackageByIndex(index);
            bool ok = member != null && product != null && State.CheckReceipt(tid, payload) == ReceiptCheck.Paid;
            NetOutgoingMessage m = Begin(ServerOp.ChinaBuyPackageInfo);
            m.Write(ok ? Ack.Success : Ack.Failure);
            m.Write(guid);
            if (ok)
            {
                List<int> list = State.GrantMemberships(member, product.Memberships);
                member.Balls += product.FreeBalls;
                if (!member.Packages.Contains(index)) member.Packages.Add(index);
                m.Write(index);
                m.Write(product.FreeBalls);
                m.Write(list.Count);
                foreach (int i in list) m.Write(i);
            }
            Send(c, m);
        }

        // ---------------- trophies ----------------

        private void TrophyAward(NetConnection c, NetIncomingMessage r)
        {
            ulong guid = r.ReadUInt64();
            short index = r.ReadInt16();
            Member member = State.FindMember(guid);
            TrophyInfo trophy = State.TrophyByIndex(index);
            if (member == null || trophy == null)
            {
                AckGuid(c, ServerOp.TrophyAwardSuccess, Ack.Failure, guid);
                return;
            }
            short total;
            member.Trophies.TryGetValue(index, out total);
            total++;
            member.Trophies[index] = total;
            bool accumulate = trophy.AccumulateCount > 0 && total % trophy.AccumulateCount == 0;
            if (trophy.ItemType == 0) member.Balls += trophy.ItemCount;
            if (accumulate && trophy.AccumulateItemType == 0) member.Balls += trophy.AccumulateItemCount;

            NetOutgoingMessage m = Begin(ServerOp.TrophyAwardSuccess);
            m.Write(Ack.Success);
            m.Write(guid);
            m.Write(index);
            m.Write(total);
            m.Write(trophy.ItemType);
            m.Write(trophy.ItemCount);
            m.Write(accumulate);
            m.Write(trophy.AccumulateCount);
            m.Write(trophy.AccumulateItemType);
            m.Write(trophy.AccumulateItemCount);
            Send(c, m);
        }

        private void UserTotalTrophyList(NetConnection c, NetIncomingMessage r)
        {
            ulong guid = r.ReadUInt64();
            Member member = State.FindMember(guid);
            NetOutgoingMessage m = Begin(ServerOp.UserTotalTrophyList);
            m.Write(member != null ? Ack.Success : Ack.Failure);
            m.Write(guid);
            if (member != null)
            {
                m.Write(member.Trophies.Count);
                foreach (KeyValuePair<short, short> t in member.Trophies)
                {
                    m.Write(t.Key);
                    m.Write(t.Value);
                }
            }
            Send(c, m);
        }
    }
}
