/*
 * Runs the end-of-life choice in a game session: continue with another plane, or finish the game
 * and record the results. ShowDialog either sends the player to the loading scene, opens the
 * crystal-continue panel, or shows the plane-selection panel with the number of continues left.
 * OnRequestContinue reads the plane chosen in the child ContinuePlaneSelector, marks it as the
 * current ship and tells PlayerControlMgr to continue. RequestFinish folds the session's core,
 * kills, boss kills and play time into the player's saved totals. It then passes a locally built
 * result to OnResFinshSuccess, which updates the high scores and opens either the high-score
 * window or the result window.
 */
using UnityEngine;
using System;
using System.Text;

public class ContinueGameDialog : MonoBehaviour
{
    public UIPanel targetPanel;
    public UILabel dialogTagInfo;
    public UILabel dialogGoMsg;
    public UILabel dialogSelectTime;
    //////////////////////////////////////////////////////////////////////////
    public GameObject resultPanel;
    /// <summary>
    /// Set to 5 seconds each time the dialog opens, then counted down to zero in Update.
    /// </summary>
    private float chooseTime = 5.0f;
    // Use this for initialization
    void Start()
    {
        // Hides the panel when the component starts, so nothing is visible until ShowDialog is
        // called.
        CloseDialog();
    }

    public void ShowDialog()
    {
         // Without an access token, none of the later steps run. The player goes to LoadingScene
         // through UILoadingView when that object exists, otherwise through a direct level load.
         bool noAccessToken = string.IsNullOrEmpty(Global.AccountInfo.AccessToken);
        if( noAccessToken )
        {
            //LoadingScene 으로 이동
            GameObject loadingView = GameObject.Find("UILoadingView");
            UILoadingView loading = (null != loadingView) ? loadingView.GetComponent<UILoadingView>() : null;
            if( loading != null )
            {
                loading.LoadingPop("LoadingScene");
                return;
            }
            else
            {
                Application.LoadLevel("LoadingScene");
                return;
            }
        }

        int usablelistcount = 0;
        foreach (MainShipInfo item in Global.PlayerInfo.Inventory.MainShipList)
        {
            if( !item.IsLocked )
            {
                usablelistcount++;
            }
        }
        // Continues left is the smaller of the remaining continue chances and the unlocked planes
        // not yet used. With ContinueChance 2, 4 unlocked planes and 3 used, this gives min(2, 1)
        // = 1.
        int selectablecount = Mathf.Min(Global.PlayerInfo.GameInfo.ContinueChance, (usablelistcount - Global.PlayerInfo.GameInfo.UsedMainShip.Count));
        if (selectablecount <= 0)
        {
            transform.Find("newContinuePanel").gameObject.SetActive(true); // 보석 컨티뉴: 닫으면 판을 끝낸다(newContinueCloseClick)
            return;
        }

        this.chooseTime = 5.0f;
        // 1. 패널 보이기
        targetPanel.gameObject.transform.localPosition = Vector3.zero;
        // Activates the panel tree and enables every child UIPanel as well, so nested panels also
        // draw.
        targetPanel.gameObject.SetActiveRecursively(true);
        targetPanel.enabled = true;

        UIPanel[] panels = targetPanel.GetComponentsInChildren<UIPanel>();
        foreach (UIPanel p in panels)
        {
            p.enabled = true;
        }

        // 2. 다이얼로그 텍스트 설정
        dialogTagInfo.text = string.Format(Global.GameDataMgr.FindUIText(eUIText.MSG_TagCountText).Context, selectablecount);
        dialogGoMsg.text = Global.GameDataMgr.FindUIText(eUIText.MSG_BtnStartText).Context;
    }

    public void CloseDialog()
    {
        // 1. 패널 숨기기
        targetPanel.gameObject.SetActiveRecursively(false);
        targetPanel.enabled = false;
    }

    public void OnRequestContinue()
    {

        // 저장하기 
        ContinuePlaneSelector centerGrid = GetComponentInChildren<ContinuePlaneSelector>();

        // Picks the grid item whose m_index equals the selector's m_CurIndex. If several match,
        // the last one wins. If none match, the method returns and the dialog stays open.
        ContinueGridPlaneItem[] gridItems = GetComponentsInChildren<ContinueGridPlaneItem>();
        ContinueGridPlaneItem target = null;
        for (int i = 0; i < gridItems.Length; i++)
        {
            if (centerGrid.m_CurIndex == gridItems[i].m_index)
            {
                target = gridItems[i];
            }
        }
        if (target == null)
        {
            return;
        }
        // 비행기 선택 정보 변경
        MAIN_PLANE_TYPE type = target.planeType;
        QDataPlaneAbility planeTypeData = QGameDataMgr.Get.FindPlaneAbilityData(type);
        MainShipInfo shipInfo = Global.PlayerInfo.Inventory.FindMainShipByDataId(planeTypeData.PlaneID);
        // A locked plane, or one already flown in this game, is rejected silently and the dialog
        // stays open.
        if (shipInfo.IsLocked)
        {
            return;
        }

        if( Global.PlayerInfo.GameInfo.UsedMainShip.Contains(shipInfo.Detail.PlaneType))
        {
            return;
        }

        // The choice is stored as the ship's Idx. The selector index goes back to 0, so the next
        // time the dialog opens the highlight starts at the first item.
        Global.PlayerInfo.GameInfo.CurrentMainShipIdx = shipInfo.Idx;
        centerGrid.m_CurIndex = 0;

        // 컨티뉴 수행
        OnContinueSuccess();
    }

    /// <summary>
    /// PlayerControlMgr is reached by object name and sent the ContinueGame message. After that the
    /// dialog hides itself.
    /// </summary>
    void OnContinueSuccess()
    {
        // 컨티뉴 진행중
        GameObject.Find("PlayerControlMgr").SendMessage("ContinueGame");
        CloseDialog();
    }

    void Update()
    {
        // 시간
        this.chooseTime = this.chooseTime - Time.smoothDeltaTime;
        chooseTime = Mathf.Max(chooseTime, 0.0f);
    }

    /// <summary>
    /// Folds this game's results into the player's totals and fills a REQ_FINISH. It then builds a
    /// RES_FINISH locally and hands it straight to OnResFinshSuccess, which also hides the wait
    /// window shown here.
    /// </summary>
    public void RequestFinish()
    {
        // 플레이 정보 저장하고 서버에 결과값 보내서 저장하자.
        REQ_FINISH req_finish = new REQ_FINISH();
        req_finish.accesstoken = Global.AccountInfo.AccessToken;
        req_finish.core = Global.PlayerInfo.GameInfo.TakeCore;
        Global.PlayerInfo.TotalCore += Global.PlayerInfo.GameInfo.TakeCore;

        // ChengJiuInfo lives in PlayerPrefs as a string. It is decoded to bytes and then to the
        // object through ProtoManager, CurrentTotalCore is raised by the core taken, and the
        // object is encoded back the same way and saved.
        string oldchengjiuinfo = PlayerPrefs.GetString("ChengJiuInfo");
        byte[] cjbyte = ProtoManager.Instance.StringToBytes(oldchengjiuinfo);
        proChengJiuInfo chengJiuInfo = ProtoManager.Instance.ToObj<proChengJiuInfo>(cjbyte);
        chengJiuInfo.CurrentTotalCore += Global.PlayerInfo.GameInfo.TakeCore;
        cjbyte = ProtoManager.Instance.ToBytes<proChengJiuInfo>(chengJiuInfo);
        oldchengjiuinfo = ProtoManager.Instance.BytesToString(cjbyte);
        PlayerPrefs.SetString("ChengJiuInfo", oldchengjiuinfo);

        req_finish.score = Global.PlayerInfo.GameInfo.CalculateTotalScore();
        req_finish.boss = Global.PlayerInfo.TotalBossKill;
        Global.PlayerInfo.TotalKill += Global.PlayerInfo.GameInfo.ShootingDown;
        // Records change only when beaten. For example, HighKill 30 and ShootingDown 42 give a new
        // HighKill of 42, while ShootingDown 25 leaves it at 30.
        if (Global.PlayerInfo.HighBossKill < Global.PlayerInfo.GameInfo.m_TotalBossOnce)
        {
            Global.PlayerInfo.HighBossKill = Global.PlayerInfo.GameInfo.m_TotalBossOnce;
        }

        if (Global.PlayerInfo.HighKill < Global.PlayerInfo.GameInfo.ShootingDown)
        {
            Global.PlayerInfo.HighKill = Global.PlayerInfo.GameInfo.ShootingDown;
        }

        req_finish.playtime = (int)Global.PlayerInfo.GameInfo.GameTime;
        float gameTime = 0.0f;
        // The stored value is a running sum of play time. For example, a stored "120.5" plus a
        // GameTime of 30 is saved as "150.5".
        if (!string.IsNullOrEmpty(PlayerPrefs.GetString("maxGameTime")))
        {
            gameTime = float.Parse(PlayerPrefs.GetString("maxGameTime"));
        }
        gameTime += Global.PlayerInfo.GameInfo.GameTime;
        PlayerPrefs.SetString("maxGameTime", gameTime.ToString());

        req_finish.bomb = Global.PlayerInfo.GameInfo.UseBossStunner;
        req_finish.playerbomb = Global.PlayerInfo.GameInfo.UsedPlayerBomb;
        req_finish.booster = (Global.PlayerInfo.GameInfo.UseBooster) ? 1 : 0;
        req_finish.userid = Global.PlayerInfo.UserID;
        req_finish.starthash = Global.PlayerInfo.GameInfo.StartCode;
        StringBuilder builder = new StringBuilder();
        foreach (MAIN_PLANE_TYPE item in Global.PlayerInfo.GameInfo.UsedMainShip)
        {
            builder.AppendFormat("{0},", item);
        }
        // Every plane is written with a trailing comma, and the last character is cut off. For
        // example, planes A and B give "A,B," and then "A,B".
        req_finish.flight = builder.ToString(0, builder.Length - 1);

        // 기다리라는 창 출력시키자.
        WaitNetworkMgr.Get.Show("REQ_FINISH");
        // The response echoes the request's core and score as Core, HighScore and RecentScore,
        // uses the current ship's Id as HighScoreFlightID, and leaves the other fields zero, empty
        // or false.
        RES_FINISH change_res_finish = new RES_FINISH();
        change_res_finish.Core = req_finish.core;
        change_res_finish.CoreKing += req_finish.core;
        change_res_finish.Crystal = 0;
        change_res_finish.HashCode = string.Empty;
        change_res_finish.HighScore = req_finish.score;
        change_res_finish.HighScoreFlightID = Global.PlayerInfo.CurrentMainShip.Id;
        change_res_finish.ItemBomb = 0;
        change_res_finish.ItemBossBomb = 0;
        change_res_finish.ItemHyperBooster = 0;
        change_res_finish.MessageCount = 0;
        change_res_finish.NextStarSecond = 0;
        change_res_finish.RecentScore = req_finish.score;
        change_res_finish.RefreshWeekRecord = false;
        change_res_finish.RewardGift = false;
        change_res_finish.Star = 0;
        OnResFinshSuccess(change_res_finish);
    }

    /// <summary>
    /// Hides the wait window and asks the player with an OK/NO box; the answer goes to OnMsgBoxRes.
    /// </summary>
    void OnResFinishFailed(string error)
    {
        // 혹시라도 실패할 경우
        WaitNetworkMgr.Get.Hide("REQ_FINISH");
        CommonMessageBox.Get.SendMsg(eMessage.MSG_WaitMoment, CommonMessageBox.MessageType.Message_OK_NO, OnMsgBoxRes);
    }


    /// <summary>
    /// OK runs RequestFinish again from the start. NO selects the ranking tab as the lobby panel
    /// and loads RenewalLobbyScene, through UILoadingView when it exists.
    /// </summary>
    void OnMsgBoxRes(bool ok)
    {
        // ok면 재 통신
        // no면 랭킹화면으로
        if (ok)
        {
            RequestFinish();
        }
        else
        {

            GameObject loadingView = GameObject.Find("UILoadingView");
            UILoadingView loading = (null != loadingView) ? loadingView.GetComponent<UILoadingView>() : null;
            Global.LobbyPanelType = TopMenuEvent.TopMenuPanelType.Panel_Ranking;
            if (loading != null)
            {
                loading.LoadingPop("RenewalLobbyScene");
            }
            else
            {
                Application.LoadLevel("RenewalLobbyScene");
            }
        }

    }

    void OnResFinshSuccess(RES_FINISH res_finish)
    {
        // 기다리라는 창 숨기자.
        WaitNetworkMgr.Get.Hide("REQ_FINISH");

        // 값을 받아서 플레이어 정보에 넣어놓는다.
        Global.PlayerInfo.Core += res_finish.Core;
        // The flight must be saved before HighScore is raised. The second check compares against
        // the same old value, and swapping the two blocks would make the flight check fail.
        if (Global.PlayerInfo.HighScore < res_finish.HighScore)
        {
            Global.PlayerInfo.HighScoreFlight = res_finish.HighScoreFlightID;
        }
        if (Global.PlayerInfo.HighScore < res_finish.HighScore)
        {
            Global.PlayerInfo.HighScore = res_finish.HighScore;
        }
        Global.PlayerInfo.RecentScore = res_finish.RecentScore;

        // The in-game record is compared and raised on its own, apart from the player's overall
        // HighScore.
        if (Global.PlayerInfo.GameInfo.HighScore < res_finish.HighScore)
        {
            Global.PlayerInfo.GameInfo.HighScore = res_finish.HighScore;
        }
        RankScoreMgr.Get.UpdatePlayerInfo();

        // UI를 바꿔줄 필요가 있음
        HighScoreHandler highscore = GameObject.Find("IngameHighScorePanel").GetComponent<HighScoreHandler>();
        if (highscore != null)
        {
            if (highscore.renewHighScore == true)
            {
                highscore.HighScoreWindowPop();
            }
            else
            {
                ResultPanelHandler result = GameObject.Find("IngameResultPanel").GetComponent<ResultPanelHandler>();
                if (result != null)
                {
                    result.ResultWindowPop();
                }
            }
        }
    }
}
