/*
 * Builds the trophy list screen once a trophy asset bundle has finished loading. Each frame Update
 * polls the bundle loader; when it reports completion, SetAllTrophyInfo creates one list element
 * per trophy type known to GameModeMana, picks the trophy-group component by the enum range the
 * type falls in, and passes that group's graphics, the owned count from ItemManager and the shared
 * description texts to each element's TrophySelectButton. The first completed element is
 * auto-clicked so the description panel is filled at once. Afterwards Update runs a short
 * horizontal scroll reset and hides the initial loading overlay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using com.kleberswf.lib.core;

public class HaveTrophy : MonoBehaviour
{
	public Text		textTitle;
	public GameObject comListRoot;
	public GameObject comListElement;
	public ScrollRect	m_comListScrollRect;
	/// <summary>
	/// Scroll-reset state: the move flag and the normalized position are set by SetAllTrophyInfo
	/// and consumed by Update until the position reaches 0.
	/// </summary>
	private bool		m_bListScrollBarMove;
	private	float		m_fListScrollBarValue;
	public LoadTrophyBundleToGameObject comLoadTrophyBundle;
	/// <summary>
	/// Guards SetAllTrophyInfo so the list is built only once; it is set true only at the end of
	/// that method.
	/// </summary>
	private	bool m_bSuccessSetAllTrophyInfo;
	/// <summary>
	/// These four texts are shared by every list element, so whichever TrophySelectButton is
	/// clicked writes its details into the same panel.
	/// </summary>
	public Text			m_textDesc_Name;
	public Text			m_textDesc_Count;
	public Text			m_textDesc_Award;
	public Text			m_textDesc_Desc;
	/// <summary>
	/// Overlay shown while trophies are not yet listed; SetAllTrophyInfo deactivates it.
	/// </summary>
	public GameObject	m_comInitTrophyRoot;
	public Text			m_textInitTrophy;
	public Text			m_textTrophyMessage;

	void Awake()
	{
		SetText();
		m_bSuccessSetAllTrophyInfo = false;
		m_bListScrollBarMove = false;
		m_fListScrollBarValue = 0.0f;
	}

	void SetText()
	{
		textTitle.text = SingletonMonoBehaviour<StringTable>.Instance.GetString(743);
		// Both lines join two table strings with a CRLF so they render as two lines in one Text.
		m_textInitTrophy.text = string.Format("{0}\r\n{1}", SingletonMonoBehaviour<StringTable>.Instance.GetString(745), SingletonMonoBehaviour<StringTable>.Instance.GetString(522));
		m_textTrophyMessage.text = string.Format("{0}\r\n{1}", SingletonMonoBehaviour<StringTable>.Instance.GetString(742), SingletonMonoBehaviour<StringTable>.Instance.GetString(747));
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Polled every frame until the list is built; the null check lets the screen work without
		// a loader assigned, in which case the list is never built.
		if (comLoadTrophyBundle && !m_bSuccessSetAllTrophyInfo)
		{
			if (comLoadTrophyBundle.IsCompleteLoad())
			{
				SetAllTrophyInfo ();
			}
		}
		if (m_bListScrollBarMove == true)
		{
			// Subtracts Time.time, the seconds since startup, not the frame delta: starting from
			// 1.0 with Time.time at 4.5 gives -3.5, which is clamped to 0 and ends the move on
			// that same frame.
			m_fListScrollBarValue -= Time.time * 1.0f;
			if (m_fListScrollBarValue <= 0.0f)
			{
				m_fListScrollBarValue = 0.0f;
				m_bListScrollBarMove = false;
			}
			// Forcing a canvas update before and after keeps the ScrollRect's layout current, so
			// the position applies to the newly added elements.
			Canvas.ForceUpdateCanvases();
			m_comListScrollRect.horizontalNormalizedPosition	= m_fListScrollBarValue;
			Canvas.ForceUpdateCanvases();
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			// On Android the Escape key is the system back button, so back leaves to the main
			// menu.
			if (Input.GetKeyDown(KeyCode.Escape) == true)
			{
				OnClick_Exit();
			}
		}
	}

	void SetAllTrophyInfo()
	{
		// Returning here leaves m_bSuccessSetAllTrophyInfo false, so Update calls this method
		// again on every frame.
		if(comListRoot == null || comListElement == null)
		{
			return;
		}
		short	trophy_base_info_count;
		short	element_cnt = 0;

		// TT_MAX is only an initial value; every loop pass overwrites it with GetTrophyType(i).
		GameModeMana.TROPHY_TYPE trophy_type = GameModeMana.TROPHY_TYPE.TT_MAX;
		short	have_count = 0;
		// The five group objects are fetched once and reused for every trophy type in the loop.
		GameObject	comTrophyNetworkGame = SingletonMonoBehaviour<GameModeMana>.Instance.GetTrophyNetworkGameObject();
		GameObject	comTrophyNormalGame = SingletonMonoBehaviour<GameModeMana>.Instance.GetTrophyNormalGameObject();
		GameObject	comTrophySpecialGame = SingletonMonoBehaviour<GameModeMana>.Instance.GetTrophySpecialGameObject();
		GameObject	comTrophyWorldChampionshipGame = SingletonMonoBehaviour<GameModeMana>.Instance.GetTrophyWorldChampionshipGameObject();
		GameObject	comTrophyClubChampionshipGame = SingletonMonoBehaviour<GameModeMana>.Instance.GetTrophyClubChampionshipGameObject();

		element_cnt = 0;
		trophy_base_info_count = SingletonMonoBehaviour<GameModeMana>.Instance.GetTrophyBaseInfoCount();
		// Walks every trophy index from 0 to GetTrophyBaseInfoCount() - 1; element_cnt counts only
		// elements that received full info.
		for(short i = 0; i < trophy_base_info_count; i++)
		{
			trophy_type = SingletonMonoBehaviour<GameModeMana>.Instance.GetTrophyType(i);

			GameObject	temp_obj = Instantiate(comListElement);
			if (temp_obj)
			{
				temp_obj.transform.SetParent(comListRoot.transform);
				temp_obj.transform.localPosition = Vector3.zero;
				temp_obj.transform.localScale = Vector3.one;
				TrophySelectButton temp_comTrophySelectButton = temp_obj.GetComponent<TrophySelectButton>();
				if (temp_comTrophySelectButton)
				{
					GameObject	parent_bundle_data_obj = null;
					GameObject	bundle_data_obj = null;

					have_count = (short)SingletonMonoBehaviour<ItemManager>.Instance.GetHaveTrophyCount(trophy_type);

					// The enum is split into five contiguous ranges, one per trophy-group
					// component; a type outside all of them leaves both bundle objects null and
					// hits the break below.
					if (GameModeMana.TROPHY_TYPE.TT_FIRST_SUJECTIVE <= trophy_type && trophy_type <= GameModeMana.TROPHY_TYPE.TT_END_COURSE_AVERAGE_SCORE)
					{
						// Each break ends the whole loop, so later trophy types get no element,
						// while the element already instantiated for this type stays under the
						// list root without info.
						if (comTrophyNetworkGame == null)
							break;

						Trophy_Network_Game	comTrophy_Network_Game = comTrophyNetworkGame.GetComponent<Trophy_Network_Game>();
						if (comTrophy_Network_Game == null)
							break;

						parent_bundle_data_obj = comTrophy_Network_Game.GetThisTrophyRootGameObject();
						// The network group is indexed by the raw enum value, while the other
						// groups subtract their range's first value.
						bundle_data_obj = comTrophy_Network_Game.GetTrophyGameObject((byte)trophy_type);
					}
					else if (GameModeMana.TROPHY_TYPE.TT_FAST_PLAY_GAME <= trophy_type && trophy_type <= GameModeMana.TROPHY_TYPE.TT_WEAK_WIND)
					{
						if (comTrophyNormalGame == null)
							break;

						Trophy_Normal_Game	comTrophy_Normal_Game = comTrophyNormalGame.GetComponent<Trophy_Normal_Game>();
						if (comTrophy_Normal_Game == null)
							break;

						parent_bundle_data_obj = comTrophy_Normal_Game.GetThisTrophyRootGameObject();
						// Example: a type two past TT_FAST_PLAY_GAME becomes index 2 in the
						// normal-game group.
						bundle_data_obj = comTrophy_Normal_Game.GetTrophyGameObject((byte)((byte)trophy_type - (byte)GameModeMana.TROPHY_TYPE.TT_FAST_PLAY_GAME));
					}
					else if (GameModeMana.TROPHY_TYPE.TT_FIRST_HOLE_IN_ONE <= trophy_type && trophy_type <= GameModeMana.TROPHY_TYPE.TT_FIFTEENTH_HOLE_IN_ONE)
					{
						if (comTrophySpecialGame == null)
							break;

						Trophy_Special_Game comTrophy_Special_Game = comTrophySpecialGame.GetComponent<Trophy_Special_Game>();
						if (comTrophy_Special_Game == null)
							break;

						parent_bundle_data_obj = comTrophy_Special_Game.GetThisTrophyRootGameObject();
						bundle_data_obj = comTrophy_Special_Game.GetTrophyGameObject((byte)((byte)trophy_type - (byte)GameModeMana.TROPHY_TYPE.TT_FIRST_HOLE_IN_ONE));
					}
					else if (GameModeMana.TROPHY_TYPE.TT_EASY_SWING_TROPHY <= trophy_type && trophy_type <= GameModeMana.TROPHY_TYPE.TT_PERFECT_TROPHY)
					{
						if (comTrophyWorldChampionshipGame == null)
							break;

						Trophy_WorldChampionship_Game comTrophy_WorldChampionship_Ground = comTrophyWorldChampionshipGame.GetComponent<Trophy_WorldChampionship_Game>();
						if (comTrophy_WorldChampionship_Ground == null)
							break;

						parent_bundle_data_obj = comTrophy_WorldChampionship_Ground.GetThisTrophyRootGameObject();
						bundle_data_obj = comTrophy_WorldChampionship_Ground.GetTrophyGameObject((byte)((byte)trophy_type - (byte)GameModeMana.TROPHY_TYPE.TT_EASY_SWING_TROPHY));
					}
					else if (GameModeMana.TROPHY_TYPE.TT_HOLT_PAUL <= trophy_type && trophy_type <= GameModeMana.TROPHY_TYPE.TT_BIKINI)
					{
						if (comTrophyClubChampionshipGame == null)
							break;

						Trophy_ClubChampionship_Game comTrophy_ClubChampionship_Ground = comTrophyClubChampionshipGame.GetComponent<Trophy_ClubChampionship_Game>();
						if (comTrophy_ClubChampionship_Ground == null)
							break;

						parent_bundle_data_obj = comTrophy_ClubChampionship_Ground.GetThisTrophyRootGameObject();
						bundle_data_obj = comTrophy_ClubChampionship_Ground.GetTrophyGameObject((byte)((byte)trophy_type - (byte)GameModeMana.TROPHY_TYPE.TT_HOLT_PAUL));
					}

					if (parent_bundle_data_obj == null || bundle_data_obj == null)
						break;

					// Description texts must be wired before SetTrophyInfo and OnClickButton so
					// the click can write into them.
					temp_comTrophySelectButton.SetTrophyDescTextObject(m_textDesc_Name, m_textDesc_Count, m_textDesc_Award, m_textDesc_Desc);

					temp_comTrophySelectButton.SetTrophyInfo(trophy_type,
						have_count,
						bundle_data_obj,
						parent_bundle_data_obj);

					if (element_cnt == 0)
					{
						// Only the first fully built element is auto-clicked, so the description
						// panel starts filled.
						temp_comTrophySelectButton.OnClickButton();
					}

					element_cnt++;
				}
			}
		}

		// Set even when the loop ended early through a break, so a partial list is not rebuilt.
		m_bSuccessSetAllTrophyInfo = true;
		m_bListScrollBarMove = true;
		// Starts the scroll reset from the far end; Update moves it to 0, the left edge.
		m_fListScrollBarValue = 1.0f;

		m_comInitTrophyRoot.SetActive(false);
	}

	public void	OnClick_Exit()
	{
		SceneManager.LoadScene("MainMenu");
	}
}
