using UnityEngine;

namespace PublicClass
{
	enum eGameType
	{
		GAME_TYPE_STROKE			= 0,
	}

	enum eLoginType
	{
		LOGIN_TYPE_FUN				= 0,
		LOGIN_TYPE_GOOGLE			= 1,
		LOGIN_TYPE_FACEBOOK			= 2,
		LOGIN_TYPE_WE_CHAT			= 3,
	}

	/// <summary>
	/// Ball packs take 0–6, 9-hole tickets 7–11 and 18-hole tickets 12–16, so each category is one
	/// contiguous range.
	/// </summary>
	public enum eItemID
	{
		ITEM_BALL_100				= 0,
		ITEM_BALL_300				= 1,
		ITEM_BALL_500				= 2,
		ITEM_BALL_1000				= 3,
		ITEM_BALL_3000				= 4,
		ITEM_BALL_5000				= 5,
		ITEM_BALL_10000				= 6,
		ITEM_CC_9HOLE_TICKET_2		= 7,
		ITEM_CC_9HOLE_TICKET_5		= 8,
		ITEM_CC_9HOLE_TICKET_10		= 9,
		ITEM_CC_9HOLE_TICKET_20		= 10,
		ITEM_CC_9HOLE_TICKET_30		= 11,
		ITEM_CC_18HOLE_TICKET_1		= 12,
		ITEM_CC_18HOLE_TICKET_3		= 13,
		ITEM_CC_18HOLE_TICKET_5		= 14,
		ITEM_CC_18HOLE_TICKET_10	= 15,
		ITEM_CC_18HOLE_TICKET_30	= 16,
	}

	/// <summary>
	/// Each value is explicit, so a new member appended at 16 leaves existing numbers unchanged.
	/// </summary>
	enum eItemEventType
	{
		ITEM_EVENT_TYPE_ATTENDANCE				= 0,	// 매일 출석체크 이벤트
		ITEM_EVENT_TYPE_ATTENDANCE_7			= 1,	// 7일 연속 출석체크 이벤트
		ITEM_EVENT_TYPE_TODAY_EXAM_DRIVER		= 2,	// 오늘의 시험(드라이버)
		ITEM_EVENT_TYPE_TODAY_EXAM_IRON			= 3,	// 오늘의 시험(아이언)
		ITEM_EVENT_TYPE_TODAY_EXAM_SHOT_GAME	= 4,	// 오늘의 시험(그린주변 쇼트 게임)
		ITEM_EVENT_TYPE_TODAY_EXAM_PUTTING		= 5,	// 오늘의 시험(퍼팅)
		ITEM_EVENT_TYPE_TODAY_MISSION_TARGET_GOLF	= 6,// 오늘의 미션(타겟 골프)
		ITEM_EVENT_TYPE_TODAY_MISSION_PUTTING_BULLS_EYE	= 7,// 오늘의 미션(퍼팅, 불스아이)
		ITEM_EVENT_TYPE_TODAY_MISSION_GOLF_DART			= 8,// 오늘의 미션(아이언, 갤포드)
		ITEM_EVENT_TYPE_USER_JOIN_FREE_ITEM				= 9,// 신규 유저 가입
		ITEM_EVENT_TYPE_CHALLENGE_LONGEST		= 10,	// 잉글리시 로난스 롱기스트 챌린지
		ITEM_EVENT_TYPE_CHALLENGE_NEARPIN		= 11,	// 잉글리시 로난스 니어핀 챌린지
		ITEM_EVENT_TYPE_CHALLENGE_PUTTING		= 12,	// 퍼팅 챌린지
		ITEM_EVENT_TYPE_CHALLENGE_RANKING_MATCH	= 13,	// 잉글리시 로난스 랭킹 매치 챌린지
		ITEM_EVENT_TYPE_CHALLENGE_WORLD_TOUR	= 14,
		ITEM_EVENT_TYPE_CHALLENGE_3HOLE_PVP		= 15,	// 3홀 스코어 PVP
	}
	
	/// <summary>
	/// Numbering starts at 1, so default(eCouponType), which is 0, matches no named member.
	/// </summary>
	enum eCouponType
	{
		COUPON_TYPE_BALL			= 1,
		COUPON_TYPE_MEMBERSHIP		= 2,
		COUPON_TYPE_PACKAGE			= 3
	}

	/// <summary>
	/// Zero is ITEM_TYPE_BALL, so an unset eItemType reads as ball.
	/// </summary>
	enum eItemType
	{
		ITEM_TYPE_BALL				= 0,
		ITEM_TYPE_9HOLE				= 1,
		ITEM_TYPE_18HOLE			= 2,
		ITEM_TYPE_MEMBERSHIP		= 3
	}
}
