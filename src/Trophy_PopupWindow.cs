/*
 * Paged trophy award popup. Trophy_Management creates one, queues an entry per trophy with
 * SetTrophyAwardInfo, then calls ShowTrophy to display the first. SetTrophyAwardInfo moves each
 * trophy image under comTrophyImageRoot and hides it. The arrow buttons move nCurrentIdx one step
 * at a time, hiding the old image and showing the new one. OnClick_OK returns every image to the
 * holder it came from, destroys the popup and notifies the manager and GameProcess.
 */
using UnityEngine;

using UnityEngine.UI;

using ObnoTro;

using com.kleberswf.lib.core;


using System.Collections.Generic;



public class Trophy_PopupWindow : MonoBehaviour 

{

	/// <summary>
	/// One queued trophy. ShowTrophy copies its texts to the labels, and the two objects let
	/// OnClick_OK move the borrowed image back under the holder it came from.
	/// </summary>
	public class	TROPHY_DESC_INFO

	{

		public string 		textTrophyTitle;				// Title

		public string 		textTrophyNameStatic;

		public string 		textTrophyName;

		public string 		textTrophyNameDesc;

		public string 		textTrophyAdditionalStatic;

		public string 		textTrophyAdditional;

		public string 		textTrophyTotalCountStatic;

		public string 		textTrophyTotalCount;

		public string 		textTrophyTotalCountDesc;

		public string 		textTrophyCloseBtn;				// OK Button



		public GameObject	comTrophyAnimationImageGameObject;



		// original gameobject

		public GameObject	comTrophyImageSourceParent;

	}



	// Static

	public Text			textTrophyTitle;			// "업적보상"

	public Text			textTrophyNameStatic;		// "이름:"

	public Text			textTrophyName;				// "네트워크 게임 (Lv.1)"

	public Text			textTrophyNameDesc;			// "다른 사람과 함께 게임을 진행하여 얻은 트로피"

	public Text			textTrophyAdditionalStatic;	// "추가보상"

	public Text			textTrophyAdditional;		// "20 골드"

	public Text			textTrophyTotalCountStatic;	// "총 업적"

	public Text			textTrophyTotalCount;		// "x1"

	public Text			textTrophyTotalCountDesc;	// "네트워크 게임 트로피를 1개 획득하셨습니다."

	public Text			textTrophyCloseBtn;			// "OK"



	/// <summary>
	/// Parent for the borrowed trophy images while the popup is open.
	/// </summary>
	public GameObject	comTrophyImageRoot;			// 트로피 표시 Root



	/// <summary>
	/// Stays null unless SetGameProcessPointer is called, in which case OnClick_OK skips its
	/// callback.
	/// </summary>
	private GameProcess	clsGameProcessPointer;



	private Trophy_Management	clsTrophyManagementPointer;



	// Trophy Count

	public Text			textTrophyCount;			// "1 / n"



	public GameObject	comTrophyLeftButton;		// "<"

	public GameObject	comTrophyRightButton;		// ">"



	/// <summary>
	/// Page being shown; starts at 0, which matches the entry ShowTrophy shows by default.
	/// </summary>
	short						nCurrentIdx;

	List<TROPHY_DESC_INFO>		listTrophyDescInfo;



	// Use this for initialization

	void Awake ()

	{

		// Static labels come from the string table, and per-trophy labels start blank.
		SetText();



		// Instantiate runs Awake on an active prefab before returning, so this list exists by the
		// time the manager queues entries.
		listTrophyDescInfo	= new List<TROPHY_DESC_INFO>();

		nCurrentIdx			= 0;

	}



	private void SetText()

	{

		textTrophyTitle.text				= SingletonMonoBehaviour<StringTable>.Instance.GetString(684);		// DEF_TROPHY_TITLE

		textTrophyNameStatic.text			= SingletonMonoBehaviour<StringTable>.Instance.GetString(685);		// DEF_TROPHY_TITLE_INFO_1

		textTrophyName.text					= string.Empty;

		textTrophyNameDesc.text				= string.Empty;

		textTrophyAdditionalStatic.text		= SingletonMonoBehaviour<StringTable>.Instance.GetString(686);		// DEF_TROPHY_TITLE_INFO_2

		textTrophyAdditional.text			= string.Empty;

		textTrophyTotalCountStatic.text		= SingletonMonoBehaviour<StringTable>.Instance.GetString(687);		// DEF_TROPHY_TITLE_INFO_3

		textTrophyTotalCount.text			= string.Empty;

		textTrophyTotalCountDesc.text		= string.Empty;

		textTrophyCloseBtn.text				= SingletonMonoBehaviour<StringTable>.Instance.GetString(168);		// DEF_OK

	}



	/// <summary>
	/// Queues one entry without changing what is on screen.
	/// </summary>
	public void SetTrophyAwardInfo(string strName, string strNameDesc, string strAdditional, short nTotalCnt, short nRewardAccumulate, string strTotalTrophyDesc, GameObject comSourceParent, GameObject comTrophyAniImage)

	{

		// If either object is missing, no entry is added and nothing is reported.
		if(comSourceParent == null || comTrophyAniImage == null)

			return;



		TROPHY_DESC_INFO	clsTrophyDesc	= new TROPHY_DESC_INFO();



		clsTrophyDesc.textTrophyName		= strName;

		clsTrophyDesc.textTrophyNameDesc	= strNameDesc;

		clsTrophyDesc.textTrophyAdditional	= strAdditional;

		// Need Check BM (NOT TOTAL TROPHY COUNT, Only NON-Archive TROPHY CNT)

		short	nThisTimeIncrease	= 1;

		// The bracket shows progress within the current step, printing a full step instead of 0.
		// With step 10, total 23 gives x23 [3] and total 20 gives x20 [10]; a step of 0 or less
		// prints only x23.
		if(nRewardAccumulate > 0)

		{

			nThisTimeIncrease	= (short) (nTotalCnt % nRewardAccumulate);

			if(nThisTimeIncrease == 0)

				nThisTimeIncrease = nRewardAccumulate;

			clsTrophyDesc.textTrophyTotalCount	= string.Format("x{0} [{1}]", nTotalCnt, nThisTimeIncrease);

		}

		else

		{

			clsTrophyDesc.textTrophyTotalCount	= string.Format("x{0}", nTotalCnt);

		}



		clsTrophyDesc.textTrophyTotalCountDesc			= strTotalTrophyDesc;

		clsTrophyDesc.comTrophyImageSourceParent		= comSourceParent;

		clsTrophyDesc.comTrophyAnimationImageGameObject	= comTrophyAniImage;



		// The image is borrowed from its holder, and comSourceParent is kept so OnClick_OK can put
		// it back.
		clsTrophyDesc.comTrophyAnimationImageGameObject.transform.SetParent(comTrophyImageRoot.transform);



		RectTransform clsRectTransform = clsTrophyDesc.comTrophyAnimationImageGameObject.GetComponent<RectTransform>();

		clsRectTransform.offsetMin	= new Vector2(0,0);

		clsRectTransform.offsetMax	= new Vector2(0,0);

		clsRectTransform.anchorMin	= new Vector2(0,0);

		clsRectTransform.anchorMax	= new Vector2(1,1);

		clsTrophyDesc.comTrophyAnimationImageGameObject.transform.localPosition	= Vector3.zero;

		clsTrophyDesc.comTrophyAnimationImageGameObject.transform.localScale	= Vector3.one;



		// Hidden until ShowTrophy selects this entry.
		clsTrophyDesc.comTrophyAnimationImageGameObject.SetActive(false);



		listTrophyDescInfo.Add(clsTrophyDesc);

	}



	/// <summary>
	/// idx must be a valid list index or the list indexer throws. Other entries' images are not
	/// hidden here; the arrow handlers hide the previous one first.
	/// </summary>
	public void ShowTrophy(short idx = 0)

	{

		textTrophyName.text				= listTrophyDescInfo[idx].textTrophyName;

		textTrophyNameDesc.text			= listTrophyDescInfo[idx].textTrophyNameDesc;

		textTrophyAdditional.text		= listTrophyDescInfo[idx].textTrophyAdditional;

		textTrophyTotalCount.text		= listTrophyDescInfo[idx].textTrophyTotalCount;

		textTrophyTotalCountDesc.text	= listTrophyDescInfo[idx].textTrophyTotalCountDesc;



		listTrophyDescInfo[idx].comTrophyAnimationImageGameObject.SetActive(true);



		// The arrows and the n / count label appear only with two or more entries; page idx 1 of 3
		// reads 2 / 3.
		if(listTrophyDescInfo.Count > 1){

			comTrophyLeftButton.SetActive(true);

			comTrophyRightButton.SetActive(true);



			textTrophyCount.gameObject.SetActive(true);

			textTrophyCount.text = string.Format("{0} / {1}", idx+1, listTrophyDescInfo.Count);

		}

		else {

			comTrophyLeftButton.SetActive(false);

			comTrophyRightButton.SetActive(false);



			// Trophy Count

			textTrophyCount.gameObject.SetActive(false);

		}

	}



	public void SetGameProcessPointer(GameProcess clsGameProcess, Trophy_Management clsTrophyManagement)

	{

		clsGameProcessPointer		= clsGameProcess;

		clsTrophyManagementPointer	= clsTrophyManagement;

	}



	/// <summary>
	/// On the first page the index is pushed back to 0 and nothing changes on screen. Otherwise the
	/// old page's image, saved in idx, is hidden before the new page shows.
	/// </summary>
	public void TrophyLeftButton()

	{

		var	idx = nCurrentIdx;



		nCurrentIdx--;

		if(nCurrentIdx < 0){

			nCurrentIdx = 0;

			return;

		}



		listTrophyDescInfo[idx].comTrophyAnimationImageGameObject.SetActive(false);



		ShowTrophy(nCurrentIdx);

	}



	/// <summary>
	/// Mirror of the left button: with 3 entries on page 2, the step to 3 is clamped back to 2 and
	/// the method returns.
	/// </summary>
	public void TrophyRightButton()

	{

		var	idx = nCurrentIdx;

		

		nCurrentIdx++;

		if(nCurrentIdx >= listTrophyDescInfo.Count){

			nCurrentIdx = (short) (listTrophyDescInfo.Count - 1);

			return;

		}



		listTrophyDescInfo[idx].comTrophyAnimationImageGameObject.SetActive(false);



		ShowTrophy(nCurrentIdx);

	}



	/// <summary>
	/// Images go back first because destroying this object also destroys its children, which would
	/// take the holders' trophy objects with it.
	/// </summary>
	public void OnClick_OK()
	{
 
        for (short i = 0; i < listTrophyDescInfo.Count; i++)
        {
            // Restores each image under its original holder and stretches it to fill that holder
            // again.
            listTrophyDescInfo[i].comTrophyAnimationImageGameObject.transform.SetParent(
                listTrophyDescInfo[i].comTrophyImageSourceParent.transform);

            RectTransform clsRectTransform = listTrophyDescInfo[i].comTrophyAnimationImageGameObject.GetComponent<RectTransform>();
            clsRectTransform.offsetMin	= new Vector2(0,0);
            clsRectTransform.offsetMax	= new Vector2(0,0);
            clsRectTransform.anchorMin	= new Vector2(0,0);
            clsRectTransform.anchorMax	= new Vector2(1,1);
            listTrophyDescInfo[i].comTrophyAnimationImageGameObject.transform.localPosition	= Vector3.zero;
            listTrophyDescInfo[i].comTrophyAnimationImageGameObject.transform.localScale		= Vector3.one;

        }



		listTrophyDescInfo.Clear();



		// Destroy takes effect after the current frame's update, so the callbacks below still run.
		Destroy(gameObject);



		if(clsTrophyManagementPointer)

			clsTrophyManagementPointer.OnClick_OK();



		if(clsGameProcessPointer)
		{
			clsGameProcessPointer.ShowMainCanvas();
			// The main canvas is shown first, then the ball manager reached through GameProcess is
			// told the trophy window has finished.
			clsGameProcessPointer.GetComPointer().GetBall_Mana_Pointer().ShowTrophyWindowFinishBefore();
		}
	}

}
