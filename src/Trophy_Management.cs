/*
 * Presents trophy awards at the end of a game. Awake caches the GameProcess and hides the particle
 * effect, and Init pulls the scene object named TrophyBundleRoot under this object.
 * ShowTrophyPopupWindow takes the list of earned trophy types and maps each type range to one of
 * five category holders fetched from GameModeMana. For each trophy it borrows the matching image,
 * fills texts from the string table, takes the reward step from the trophy base info and queues an
 * entry in a fresh Trophy_PopupWindow. It then shows the first entry with the particle effect, and
 * the popup's OK handler calls back into OnClick_OK here.
 */
using UnityEngine;
using UnityEngine.UI;
using ObnoTro;
using com.kleberswf.lib.core;
using System.Collections.Generic;


public class Trophy_Management : MonoBehaviour
{
	/// <summary>
	/// Found by object name in Awake and handed to each popup, so its OK handler can return to the
	/// main canvas.
	/// </summary>
	private GameProcess			clsGameProcess;
	/// <summary>
	/// Prefab instantiated anew on every ShowTrophyPopupWindow call; if it or comResultTrophyRoot
	/// is unset, that call returns false before creating anything.
	/// </summary>
	public GameObject			comTrophyPopupWindow;
	/// <summary>
	/// Parent that each new popup is attached under and stretched over.
	/// </summary>
	public GameObject			comResultTrophyRoot;
	/// <summary>
	/// The five category holders are overwritten from GameModeMana at the start of each
	/// ShowTrophyPopupWindow call, so values stored through the setters below last only until the
	/// next call.
	/// </summary>
	private GameObject			comTrophyNetworkGame;
	private GameObject			comTrophyNormalGame;
	private GameObject			comTrophySpecialGame;
	private GameObject			comTrophyWorldChampionshipGame;
	private GameObject			comTrophyClubChampionshipGame;
	/// <summary>
	/// Gates the whole display: without it the popup is never parented or filled, nothing is shown
	/// and the popup is closed at once.
	/// </summary>
	public GameObject			comTrophyParticleEffect;
	public ParticleSystem[]		comParticle;




	// Use this for initialization

	void Awake()

	{

		// GameObject.Find returns null when no active object has this name, and GetComponent on
		// that null then throws, so such an object must exist before this component wakes.
		clsGameProcess	= GameObject.Find("GameProcess").GetComponent<GameProcess>();

		if(comTrophyParticleEffect)

			comTrophyParticleEffect.SetActive(false);



		// Render queue 3010 sits just above Unity's default transparent queue of 3000, so these
		// particles draw after ordinary transparent materials.
		for (int i = 0; i < comParticle.Length; i++)

		{

			ParticleSystemRenderer renderer = comParticle[i].GetComponent<ParticleSystemRenderer>();

			if(renderer)

				renderer.material.renderQueue = 3010;

		}

	}



	public void	Init()

	{

		// Looked up by name; if nothing is found, Init does nothing.
		GameObject	comTrophyBundleRoot= GameObject.Find("TrophyBundleRoot");

		if(comTrophyBundleRoot)

		{

			// Reparents under this object, then stretches it: anchors at 0 and 1 with zero offsets
			// make its rect match the parent's, and zero local position with unit scale reset its
			// previous transform.
			comTrophyBundleRoot.transform.SetParent(gameObject.transform);



			RectTransform offsetRectTransform = comTrophyBundleRoot.GetComponent<RectTransform>();

			if(offsetRectTransform)

			{

				offsetRectTransform.offsetMin = new Vector2(0,0);

				offsetRectTransform.offsetMax = new Vector2(0,0);

				offsetRectTransform.anchorMin = new Vector2(0,0);

				offsetRectTransform.anchorMax = new Vector2(1,1);

			}



			comTrophyBundleRoot.transform.localPosition	= Vector3.zero;

			comTrophyBundleRoot.transform.localScale	= Vector3.one;

		}

	}



	/// <summary>
	/// Exposes the root that popups are attached under.
	/// </summary>
	public GameObject	GetTrophyRootGameObject()

	{

		return comResultTrophyRoot;

	}



	// Return Flag : Show, Not Show

	public bool	ShowTrophyPopupWindow(List<GameModeMana.TROPHY_TYPE> oRetTrophy)

	{

		// The holders are refreshed on every call before any check, so even a call that returns
		// false updates them.
		comTrophyNetworkGame			= SingletonMonoBehaviour<GameModeMana>.Instance.GetTrophyNetworkGameObject();

		comTrophyNormalGame				= SingletonMonoBehaviour<GameModeMana>.Instance.GetTrophyNormalGameObject();

		comTrophySpecialGame			= SingletonMonoBehaviour<GameModeMana>.Instance.GetTrophySpecialGameObject();

		comTrophyWorldChampionshipGame	= SingletonMonoBehaviour<GameModeMana>.Instance.GetTrophyWorldChampionshipGameObject();

		comTrophyClubChampionshipGame	= SingletonMonoBehaviour<GameModeMana>.Instance.GetTrophyClubChampionshipGameObject();

		

		// Returns before instantiation, so there is no popup to clean up.
		if(comTrophyPopupWindow == null || comResultTrophyRoot == null)

			return false;



		GameObject	comTrophyImageSource;

		GameObject	comTrophyAnimationImage;

		

		short	i;

		bool	bShow;

		

		GameObject	comPopupWindow;



		Trophy_PopupWindow	clsTrophyPopupWindow;



		// Each call makes its own popup; entries from earlier calls are not carried over.
		comPopupWindow			= (GameObject) Instantiate(comTrophyPopupWindow);

		clsTrophyPopupWindow	= comPopupWindow.GetComponent<Trophy_PopupWindow>();



		// These persist across loop passes and are only assigned inside a matched range branch.
		comTrophyImageSource	= null;

		comTrophyAnimationImage	= null;

		bShow					= false;



		if(clsTrophyPopupWindow)

		{

			// Each pass either queues one entry or leaves the loop. Every break below exits the
			// for loop itself, not only its branch, so later trophies in the list are dropped.
			for(i=0; i<oRetTrophy.Count; i++)

			{

				GameModeMana.TROPHY_TYPE	tTrophyType	= oRetTrophy[i];



				// Range tests with >= and <= treat each category's enum members as one contiguous,
				// ordered block.
				if(tTrophyType >= GameModeMana.TROPHY_TYPE.TT_NETWORKGAME_1 &&

					tTrophyType <= GameModeMana.TROPHY_TYPE.TT_NETWORKGAME_7)

				{

					if(comTrophyNetworkGame == null)

						break;



					Trophy_Network_Game	clsTrophyNetworkGame	= comTrophyNetworkGame.GetComponent<Trophy_Network_Game>();

					if(clsTrophyNetworkGame == null)

						break;



					comTrophyImageSource	= clsTrophyNetworkGame.GetThisTrophyRootGameObject();

					// This branch passes the trophy value itself as the index, while the other
					// four pass its offset from the first member of their range.
					comTrophyAnimationImage	= clsTrophyNetworkGame.GetTrophyGameObject((byte) tTrophyType);

				}

				else if(tTrophyType >= GameModeMana.TROPHY_TYPE.TT_NORMAL_1 &&

					tTrophyType <= GameModeMana.TROPHY_TYPE.TT_NORMAL_10)

				{

					if(comTrophyNormalGame == null)

						break;



					Trophy_Normal_Game	clsTrophyNormalGame	= comTrophyNormalGame.GetComponent<Trophy_Normal_Game>();

					if(clsTrophyNormalGame == null)

						break;



					comTrophyImageSource	= clsTrophyNormalGame.GetThisTrophyRootGameObject();

					// The offset makes the first normal trophy index 0: TT_NORMAL_3 gives 2, the
					// third entry of the holder's list.
					comTrophyAnimationImage	= clsTrophyNormalGame.GetTrophyGameObject((byte) (tTrophyType-GameModeMana.TROPHY_TYPE.TT_NORMAL_1));

				}

				else if(tTrophyType >= GameModeMana.TROPHY_TYPE.TT_SPECIAL_1 &&

					tTrophyType <= GameModeMana.TROPHY_TYPE.TT_SPECIAL_3)

				{

					if(comTrophySpecialGame == null)

						break;



					Trophy_Special_Game	clsTrophySpecialGame	= comTrophySpecialGame.GetComponent<Trophy_Special_Game>();

					if(clsTrophySpecialGame == null)

						break;



					comTrophyImageSource	= clsTrophySpecialGame.GetThisTrophyRootGameObject();

					comTrophyAnimationImage	= clsTrophySpecialGame.GetTrophyGameObject((byte) (tTrophyType - GameModeMana.TROPHY_TYPE.TT_SPECIAL_1));

				}

				else if(tTrophyType >= GameModeMana.TROPHY_TYPE.TT_WORLD_CHAMPIONSHIP_1 &&

						tTrophyType <= GameModeMana.TROPHY_TYPE.TT_WORLD_CHAMPIONSHIP_10)

				{

					if(comTrophyWorldChampionshipGame == null)

						break;



					Trophy_WorldChampionship_Game	clsTrophyWorldChampionshipGame	= comTrophyWorldChampionshipGame.GetComponent<Trophy_WorldChampionship_Game>();

					if(clsTrophyWorldChampionshipGame == null)

						break;



					comTrophyImageSource	= clsTrophyWorldChampionshipGame.GetThisTrophyRootGameObject();

					comTrophyAnimationImage	= clsTrophyWorldChampionshipGame.GetTrophyGameObject((byte) (tTrophyType - GameModeMana.TROPHY_TYPE.TT_WORLD_CHAMPIONSHIP_1));

				}

				else if(tTrophyType >= GameModeMana.TROPHY_TYPE.TT_CLUB_CHAMPIONSHIP_1 &&

						tTrophyType <= GameModeMana.TROPHY_TYPE.TT_CLUB_CHAMPIONSHIP_10)

				{

					if(comTrophyClubChampionshipGame == null)

						break;



					Trophy_ClubChampionship_Game	clsTrophyClubChampionshipGame	= comTrophyClubChampionshipGame.GetComponent<Trophy_ClubChampionship_Game>();

					if(clsTrophyClubChampionshipGame == null)

						break;



					comTrophyImageSource	= clsTrophyClubChampionshipGame.GetThisTrophyRootGameObject();

					comTrophyAnimationImage	= clsTrophyClubChampionshipGame.GetTrophyGameObject((byte) (tTrophyType - GameModeMana.TROPHY_TYPE.TT_CLUB_CHAMPIONSHIP_1));

				}



				// On the first pass, a type outside all five ranges leaves both null and ends the
				// loop; on a later pass it reuses the previous entry's objects.
				// GetTrophyGameObject also yields null when the index is past the holder's list.
				if(comTrophyImageSource == null || comTrophyAnimationImage == null)

					break;



				string	strName			= string.Empty;

				string	strNameDesc		= string.Empty;

				string	strAdditional	= string.Empty;

				string	strTotalDesc	= string.Empty;



				// Owned count plus this award: a player holding 4 of this trophy gets 5, which the
				// popup prints as x5.
				short	nTotalCnt		= (short) (SingletonMonoBehaviour<ItemManager>.Instance.GetHaveTrophyCount(oRetTrophy[i]) + 1);

				// Default step for every type the switch below does not handle.
				short	nRewardAccumulate	= 10;



				// Replaced by the base info lookup in each handled case.
				PacketTrophyAward	oPacketTrophyInfo = new PacketTrophyAward();



				// Award Item

				switch(oRetTrophy[i])

				{

				// Only eight normal types are handled (2 through 7, 9 and 10). Any other type
				// keeps empty name, description and total texts and the default step of 10.
				case GameModeMana.TROPHY_TYPE.TT_NORMAL_2:

					strName			= SingletonMonoBehaviour<StringTable>.Instance.GetString(688);			// DEF_TROPHY_TITLE_NORMALGAME_1

					strNameDesc		= SingletonMonoBehaviour<StringTable>.Instance.GetString(704);			// DEF_TROPHY_TITLE_NORMALGAME_2

					strAdditional	= SingletonMonoBehaviour<StringTable>.Instance.GetString(720);			// DEF_TROPHY_DESC_NORMALGAME_1

					strTotalDesc	= SingletonMonoBehaviour<StringTable>.Instance.GetString(712);			// DEF_TROPHY_TITLE_TOTALCNT_1



					oPacketTrophyInfo = SingletonMonoBehaviour<GameModeMana>.Instance.FindTrophyBaseInfoFromTrophyIndex((byte) GameModeMana.TROPHY_TYPE.TT_NORMAL_2);

					// The base info's step replaces the default 10 and decides the bracketed
					// number the popup prints.
					nRewardAccumulate = oPacketTrophyInfo.nTrophyRewardAccumulateCount;

					break;

				case GameModeMana.TROPHY_TYPE.TT_NORMAL_3:

					strName			= SingletonMonoBehaviour<StringTable>.Instance.GetString(689);			// DEF_TROPHY_TITLE_NORMALGAME_2

					strNameDesc		= SingletonMonoBehaviour<StringTable>.Instance.GetString(705);			// DEF_TROPHY_TITLE_NORMALGAME_3

					strAdditional	= SingletonMonoBehaviour<StringTable>.Instance.GetString(721);			// DEF_TROPHY_DESC_NORMALGAME_2

					strTotalDesc	= SingletonMonoBehaviour<StringTable>.Instance.GetString(713);			// DEF_TROPHY_TITLE_TOTALCNT_2



					oPacketTrophyInfo = SingletonMonoBehaviour<GameModeMana>.Instance.FindTrophyBaseInfoFromTrophyIndex((byte) GameModeMana.TROPHY_TYPE.TT_NORMAL_3);

					nRewardAccumulate = oPacketTrophyInfo.nTrophyRewardAccumulateCount;

					break;

				case GameModeMana.TROPHY_TYPE.TT_NORMAL_4:

					strName			= SingletonMonoBehaviour<StringTable>.Instance.GetString(690);			// DEF_TROPHY_TITLE_NORMALGAME_3

					strNameDesc		= SingletonMonoBehaviour<StringTable>.Instance.GetString(706);			// DEF_TROPHY_TITLE_NORMALGAME_4

					strAdditional	= SingletonMonoBehaviour<StringTable>.Instance.GetString(722);			// DEF_TROPHY_DESC_NORMALGAME_3

					strTotalDesc	= SingletonMonoBehaviour<StringTable>.Instance.GetString(714);			// DEF_TROPHY_TITLE_TOTALCNT_3



					oPacketTrophyInfo = SingletonMonoBehaviour<GameModeMana>.Instance.FindTrophyBaseInfoFromTrophyIndex((byte) GameModeMana.TROPHY_TYPE.TT_NORMAL_4);

					nRewardAccumulate = oPacketTrophyInfo.nTrophyRewardAccumulateCount;

					break;

				case GameModeMana.TROPHY_TYPE.TT_NORMAL_5:

					strName			= SingletonMonoBehaviour<StringTable>.Instance.GetString(691);			// DEF_TROPHY_TITLE_NORMALGAME_4

					strNameDesc		= SingletonMonoBehaviour<StringTable>.Instance.GetString(707);			// DEF_TROPHY_TITLE_NORMALGAME_5

					strAdditional	= SingletonMonoBehaviour<StringTable>.Instance.GetString(723);			// DEF_TROPHY_DESC_NORMALGAME_4

					strTotalDesc	= SingletonMonoBehaviour<StringTable>.Instance.GetString(715);			// DEF_TROPHY_TITLE_TOTALCNT_4

					

					oPacketTrophyInfo = SingletonMonoBehaviour<GameModeMana>.Instance.FindTrophyBaseInfoFromTrophyIndex((byte) GameModeMana.TROPHY_TYPE.TT_NORMAL_5);

					nRewardAccumulate = oPacketTrophyInfo.nTrophyRewardAccumulateCount;

					break;

				case GameModeMana.TROPHY_TYPE.TT_NORMAL_6:

					strName			= SingletonMonoBehaviour<StringTable>.Instance.GetString(692);			// DEF_TROPHY_TITLE_NORMALGAME_5

					strNameDesc		= SingletonMonoBehaviour<StringTable>.Instance.GetString(708);			// DEF_TROPHY_TITLE_NORMALGAME_6

					strAdditional	= SingletonMonoBehaviour<StringTable>.Instance.GetString(724);			// DEF_TROPHY_DESC_NORMALGAME_5

					strTotalDesc	= SingletonMonoBehaviour<StringTable>.Instance.GetString(716);			// DEF_TROPHY_TITLE_TOTALCNT_5



					oPacketTrophyInfo = SingletonMonoBehaviour<GameModeMana>.Instance.FindTrophyBaseInfoFromTrophyIndex((byte) GameModeMana.TROPHY_TYPE.TT_NORMAL_6);

					nRewardAccumulate = oPacketTrophyInfo.nTrophyRewardAccumulateCount;

					break;

				case GameModeMana.TROPHY_TYPE.TT_NORMAL_7:

					strName			= SingletonMonoBehaviour<StringTable>.Instance.GetString(693);			// DEF_TROPHY_TITLE_NORMALGAME_6

					strNameDesc		= SingletonMonoBehaviour<StringTable>.Instance.GetString(709);			// DEF_TROPHY_TITLE_NORMALGAME_7

					strAdditional	= SingletonMonoBehaviour<StringTable>.Instance.GetString(725);			// DEF_TROPHY_DESC_NORMALGAME_6

					strTotalDesc	= SingletonMonoBehaviour<StringTable>.Instance.GetString(717);			// DEF_TROPHY_TITLE_TOTALCNT_6



					oPacketTrophyInfo = SingletonMonoBehaviour<GameModeMana>.Instance.FindTrophyBaseInfoFromTrophyIndex((byte) GameModeMana.TROPHY_TYPE.TT_NORMAL_7);

					nRewardAccumulate = oPacketTrophyInfo.nTrophyRewardAccumulateCount;

					break;

				case GameModeMana.TROPHY_TYPE.TT_NORMAL_9:

					strName			= SingletonMonoBehaviour<StringTable>.Instance.GetString(694);			// DEF_TROPHY_TITLE_NORMALGAME_7

					strNameDesc		= SingletonMonoBehaviour<StringTable>.Instance.GetString(710);			// DEF_TROPHY_TITLE_NORMALGAME_8

					strAdditional	= SingletonMonoBehaviour<StringTable>.Instance.GetString(726);			// DEF_TROPHY_DESC_NORMALGAME_7

					strTotalDesc	= SingletonMonoBehaviour<StringTable>.Instance.GetString(718);			// DEF_TROPHY_TITLE_TOTALCNT_7



					oPacketTrophyInfo = SingletonMonoBehaviour<GameModeMana>.Instance.FindTrophyBaseInfoFromTrophyIndex((byte) GameModeMana.TROPHY_TYPE.TT_NORMAL_9);

					nRewardAccumulate = oPacketTrophyInfo.nTrophyRewardAccumulateCount;

					break;

				case GameModeMana.TROPHY_TYPE.TT_NORMAL_10:

					strName			= SingletonMonoBehaviour<StringTable>.Instance.GetString(695);			// DEF_TROPHY_TITLE_NORMALGAME_8

					strNameDesc		= SingletonMonoBehaviour<StringTable>.Instance.GetString(711);			// DEF_TROPHY_TITLE_NORMALGAME_9

					strAdditional	= SingletonMonoBehaviour<StringTable>.Instance.GetString(727);			// DEF_TROPHY_DESC_NORMALGAME_8

					strTotalDesc	= SingletonMonoBehaviour<StringTable>.Instance.GetString(719);			// DEF_TROPHY_TITLE_TOTALCNT_8

					

					oPacketTrophyInfo = SingletonMonoBehaviour<GameModeMana>.Instance.FindTrophyBaseInfoFromTrophyIndex((byte) GameModeMana.TROPHY_TYPE.TT_NORMAL_10);

					nRewardAccumulate = oPacketTrophyInfo.nTrophyRewardAccumulateCount;

					break;

				}



				if(comTrophyParticleEffect)

				{

					// Runs on every pass with identical results: attaches the popup under
					// comResultTrophyRoot and stretches it over that root.
					clsTrophyPopupWindow.transform.SetParent(comResultTrophyRoot.transform);



					RectTransform clsRectTransform = clsTrophyPopupWindow.transform.GetComponent<RectTransform>();

					clsRectTransform.offsetMin	= new Vector2(0,0);

					clsRectTransform.offsetMax	= new Vector2(0,0);

					clsRectTransform.anchorMin	= new Vector2(0,0);

					clsRectTransform.anchorMax	= new Vector2(1,1);

					clsTrophyPopupWindow.transform.localPosition	= Vector3.zero;

					clsTrophyPopupWindow.transform.localScale		= Vector3.one;



					// The pointers are set only here, so a popup closed without reaching this line
					// skips the manager and GameProcess callbacks.
					clsTrophyPopupWindow.SetGameProcessPointer(clsGameProcess, this);

					// Hands over the strings, the counts and the borrowed image with its holder;
					// the popup ignores the entry if either object is null.
					clsTrophyPopupWindow.SetTrophyAwardInfo(strName, strNameDesc, strAdditional, nTotalCnt, nRewardAccumulate, strTotalDesc, comTrophyImageSource, comTrophyAnimationImage);

				}



				// Show First One

				if(i == oRetTrophy.Count-1 && comTrophyParticleEffect)

				{

					// Showing waits for the last pass so that every entry is queued first.
					// ShowTrophy with no argument then displays entry 0 and sizes the page counter
					// to the full list.
					bShow = true;

					clsTrophyPopupWindow.ShowTrophy();

					ShowTrophyAward();

				}

			}



			// When nothing was shown, the OK handler hands the borrowed images back and destroys
			// the popup.
			if(!bShow)

				clsTrophyPopupWindow.OnClick_OK();

		}

		// True only if the last trophy was reached with the particle effect assigned; an empty
		// list also gives false.
		return bShow;

	}



	/// <summary>
	/// Has no null check of its own; the call in ShowTrophyPopupWindow sits behind the effect
	/// check.
	/// </summary>
	public void	ShowTrophyAward()

	{

		comTrophyParticleEffect.SetActive(true);

	}



	/// <summary>
	/// The stored value is replaced at the start of the next ShowTrophyPopupWindow call.
	/// </summary>
	public void	SetTrophyNetworkGameObject(GameObject comObj)

	{

		comTrophyNetworkGame = comObj;

	}



	public GameObject GetTrophyNetworkGameObject()

	{

		return comTrophyNetworkGame;

	}



	public void	SetTrophyNormalGameObject(GameObject comObj)

	{

		comTrophyNormalGame = comObj;

	}



	public GameObject GetTrophyNormalGameObject()

	{

		return comTrophyNormalGame;

	}



	public void	SetTrophySpecialGameObject(GameObject comObj)

	{

		comTrophySpecialGame = comObj;

	}



	public GameObject GetTrophySpecialGameObject()

	{

		return comTrophySpecialGame;

	}

	public void	SetTrophyWorldChampionshipGameObject(GameObject comObj)

	{

		comTrophyWorldChampionshipGame = comObj;

	}



	public GameObject GetTrophyWorldChampionshipGameObject()

	{

		return comTrophyWorldChampionshipGame;

	}



	public void	SetTrophyClubChampionshipGameObject(GameObject comObj)

	{

		comTrophyClubChampionshipGame = comObj;

	}



	public GameObject GetTrophyClubChampionshipGameObject()

	{

		return comTrophyClubChampionshipGame;

	}



	/// <summary>
	/// Called by the popup's OK handler after it destroys itself; hides the effect that
	/// ShowTrophyAward turned on.
	/// </summary>
	public void	OnClick_OK()

	{

		if(comTrophyParticleEffect)

			comTrophyParticleEffect.SetActive(false);

	}

}
