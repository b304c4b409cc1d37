/*
 * Level select screen. Start builds one cell per level from levelStart to levelEnd and splits them
 * between two parents at levelMedian. Levels up to one past CurrentMaxLevel are opened with their
 * stored time, and the rest are closed. Horizontal drags move RowBgTransform by the pointer's
 * per-frame delta. When the drag ends, it snaps to one of two pages according to the last step's
 * direction and shifts the two row markers. The public MainBg_OnEndDrag_Event and OnDrag_Do repeat
 * the snap and drag logic for callers that supply the direction or start point themselves.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class Panel_SelectLevel : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// Assigned in Start, not Awake, so it stays null until this panel's first frame.
    /// </summary>
    public static Panel_SelectLevel Instance = null;

    public Image PanelBG;

    public Button btnBackPage;

    public SelectLevelCell cellLevelPrefab;
    public Transform cellLevelPrefabParent_1;         // Level[1 ~ 20]   
    public Transform cellLevelPrefabParent_2;          // Level[20 ~ 40]   


    private List<SelectLevelCell> levelList = new List<SelectLevelCell>();

    public List<int> unlockedLevel = new List<int>();

    /// <summary>
    /// Cells numbered at or below levelMedian go under parent 1 and the rest under parent 2. With
    /// the defaults 1/20/40, that is levels 1–20 and 21–40.
    /// </summary>
    public int levelStart = 1;
    public int levelMedian = 20;
    public int levelEnd = 40;

    public Transform RowBgTransform;

    public Transform Row_1Tran;

    public Transform Row_2Tran;

    /// <summary>
    /// Keyed by level number. CurrentTime indexes it directly, so every opened level needs an
    /// entry.
    /// </summary>
    public Dictionary<int, int> LevelCurrentTimeDic;


    /// <summary>
    /// Pointer x at the previous drag event. Each drag step measures from it and then moves it to
    /// the current x.
    /// </summary>
    public float DownPoint;

    /// <summary>
    /// Set true when the last drag step's delta is zero or negative, meaning a leftward move. The
    /// end-drag snap reads it.
    /// </summary>
    public bool isRight;


    void Start()
    {
        Instance = this;

        LevelCurrentTimeDic = PlayerLevelCurrentTimeDB.Instance.GetDict();

        FillLevel();

        // Resets every cell whose levelID is not 0 to its default passed image.
        SetBgUnselected(0);

        PanelBG.sprite = PlayerAccountDB.GetThemeInfo().BgImage;
    }


    public bool IsDrag;

    /// <summary>
    /// Calls ImagePassedGODefault on every non-null cell except the one whose levelID equals
    /// currentID.
    /// </summary>
    public void SetBgUnselected(int currentID)
    {
        for (int i = 0; i < levelList.Count; ++i)
        {
            var level = levelList[i];
            if (level != null)
            {
                if (currentID != level.levelID)
                {
                    level.ImagePassedGODefault();
                }
            }
        }
    }

    #region call back
    /// <summary>
    /// 返回按钮事件回调.返回会主界面
    /// </summary>
    public void OnClick_BackMainPage()
    {
        VoiceContorller.Instence.PlayDiJi();

        SceneManager.LoadScene("Level_01");
    }
    #endregion

    public void FillLevel()
    {
        // Destroys the previous cells' GameObjects before rebuilding.
        DeleteAll();

        for (int i = levelStart; i <= levelEnd; ++i)
        {
            var cell = Instantiate(cellLevelPrefab);
            cell.gameObject.SetActive(true);

            if (i <= levelMedian)
            {
                cell.transform.SetParent(cellLevelPrefabParent_1);
            }
            else
            {
                cell.transform.SetParent(cellLevelPrefabParent_2);
            }

            cell.transform.localScale = Vector3.one;
            cell.name = string.Format("cell_{0}", i.ToString());

            cell.SetLevelText(this, i);

            levelList.Add(cell);

            // One level past CurrentMaxLevel is also open. For example, with CurrentMaxLevel 5,
            // levels 1–6 open and 7 onward are closed.
            if (i <= PlayerAccountDB.CurrentMaxLevel + 1)
            {
                // The dictionary indexer throws KeyNotFoundException if an open level has no
                // stored time.
                cell.On_Open(CurrentTime(i));
            }
            else
            {
                cell.On_Close();
            }
        }
    }

    /// <summary>
    /// Times above 1000 give an empty label; anything else gets an "s" suffix. For example, 42
    /// gives "42s", 1000 gives "1000s", and 1001 gives "".
    /// </summary>
    public string CurrentTime(int levevl)
    {
        int current = 1000;

        if (LevelCurrentTimeDic[levevl] > current)
        {
            return string.Empty;
        }

        return LevelCurrentTimeDic[levevl].ToString() + "s";
    }

    /// <summary>
    /// 销毁关卡格子
    /// </summary>
    private void DeleteAll()
    {
        for (int i = 0; i < levelList.Count; ++i)
        {
            var cell = levelList[i];
            if (cell != null)
            {
                Destroy(cell.gameObject);
            }
        }
    }

    void IBeginDragHandler.OnBeginDrag(PointerEventData eventData)
    {
        // Reads Input.mousePosition rather than eventData.position, so OnDrag and OnDrag_Do use
        // the same coordinate source.
        DownPoint = Input.mousePosition.x;
    }

    void IDragHandler.OnDrag(PointerEventData eventData)
    {
        float Dis = Input.mousePosition.x - DownPoint;
        if (Dis > 0)
        {
            isRight = false;
        }
        else
        {
            isRight = true;
        }

        // The target is the current x plus this frame's delta. Lerp with t = 30·deltaTime moves
        // only part of the way: at 60 fps t = 0.5, so a 20-pixel drag moves about 10. Vector3.Lerp
        // clamps t at 1 on slow frames.
        float s = RowBgTransform.localPosition.x + Dis;
        RowBgTransform.localPosition = Vector3.Lerp(RowBgTransform.localPosition, new Vector3(s, RowBgTransform.localPosition.y, RowBgTransform.localPosition.z), 30 * Time.deltaTime);
        // Moving the origin forward makes the next call measure only new movement instead of the
        // running total.
        DownPoint = Input.mousePosition.x;
    }

    /// <summary>
    /// Only the direction of the final drag step counts, not the total distance. A leftward end
    /// puts the background at x = -800 with row offsets +30/-30; otherwise it goes to x = 0 with
    /// -30/+30.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (isRight)
        {
            //Right 
            RowBgTransform.localPosition = new Vector3(-800, RowBgTransform.localPosition.y, RowBgTransform.localPosition.z);

            Row_1Tran.localPosition = new Vector3(30, 0, 0);

            Row_2Tran.localPosition = new Vector3(-30, 0, 0);


        }
        else
        {
            //Left
            RowBgTransform.localPosition = new Vector3(0, RowBgTransform.localPosition.y, RowBgTransform.localPosition.z);

            Row_1Tran.localPosition = new Vector3(-30, 0, 0);

            Row_2Tran.localPosition = new Vector3(30, 0, 0);
        }
    }

    /// <summary>
    /// Same two-page snap as OnEndDrag, but the direction comes from the caller. It also clears
    /// IsDrag.
    /// </summary>
    public void MainBg_OnEndDrag_Event(bool pIsRight)
    {
        if (pIsRight)
        {
            //Right 
            RowBgTransform.localPosition = new Vector3(-800, RowBgTransform.localPosition.y, RowBgTransform.localPosition.z);

            Row_1Tran.localPosition = new Vector3(30, 0, 0);

            Row_2Tran.localPosition = new Vector3(-30, 0, 0);


        }
        else
        {
            //Left
            RowBgTransform.localPosition = new Vector3(0, RowBgTransform.localPosition.y, RowBgTransform.localPosition.z);

            Row_1Tran.localPosition = new Vector3(-30, 0, 0);

            Row_2Tran.localPosition = new Vector3(30, 0, 0);
        }

        IsDrag = false;
    }

    /// <summary>
    /// Point overrides DownPoint, so the delta runs from the caller's point to the current pointer
    /// x. Otherwise it matches OnDrag step for step.
    /// </summary>
    public void OnDrag_Do(PointerEventData eventData, float Point)
    {
        DownPoint = Point;
        float Dis = Input.mousePosition.x - DownPoint;
        if (Dis > 0)
        {
            isRight = false;
        }
        else
        {
            isRight = true;
        }

        float s = RowBgTransform.localPosition.x + Dis;
        RowBgTransform.localPosition = Vector3.Lerp(RowBgTransform.localPosition, new Vector3(s, RowBgTransform.localPosition.y, RowBgTransform.localPosition.z), 30 * Time.deltaTime);
        DownPoint = Input.mousePosition.x;
    }
}
