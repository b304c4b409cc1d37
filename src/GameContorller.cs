//====================游戏流程======================//
/// <summary>
/// 环节1： 读取本关路径配置文件。
/// 环节2：先显示前两段路径，延时显示中间段需要路径。
/// 环节3：延时一段时间，角色可以移动。
/// 环节4：移动过程判别格子是否特殊格子。是否传送。
/// 环节5：移动到传送格子，传送到合适的格子。
/// 环节6：角色到终点格子，判断是否有隐藏格子，更新路径。
/// 环节7：角色终点格子隐藏格子区分对错。
/// </summary>
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameContorller : MonoBehaviour
{
    /// <summary>
    /// Singleton reference, assigned in Awake. GameClick, QuestionSet and the voice controller are
    /// reached the same way through their own static Instence fields.
    /// </summary>
    public static GameContorller Instence = null;

    private void Awake()
    { 
        Instence = this;  
        // Awake runs before Start, so this saved level and the dictionary below are both ready
        // when LoadLevelDB reads them. The input field in LoadLevelDB can still replace the level.
        CurrentLevel = PlayerAccountDB.CurrentLevel;

        // Maps a level number to the id of the game element introduced on that level.
        // ShowGameElementDirction uses it, so level 9 shows element 3, and levels not listed show
        // nothing.
        FirstElementShowDic.Add(2, 1);
        FirstElementShowDic.Add(7,2);
        FirstElementShowDic.Add(9, 3); 
        FirstElementShowDic.Add(10, 4);
        FirstElementShowDic.Add(21, 5); 
    }
    [Tooltip("主题列表")]
    public GameObject[] ThemeList;
    public GameObject m_MainPlayer; 
    [Tooltip("本关路径")]
    public PlayAnimRabbit m_Player; 
    [Tooltip("角色的大小")]
    public int PlayerScale;
    /// <summary>
    /// Ordered path as box ids. Position 0 is where the player starts and the last position is the
    /// goal. SpecialIndex, StationIndex, TpStartIndex, TpEndIndex and CurrentIndex are positions in
    /// this array, not box ids.
    /// </summary>
    [Tooltip("本关路径")] 
    public int[] NeedgpLstId;
    [Tooltip("显示第一段路径")]
    public List<int> NeedgpLstId_1 = new List<int>();
    [Tooltip("显示第2段路径")]
    public List<int> NeedgpLstId_2 = new List<int>(); 
    [Tooltip("是否暂停")]
    public bool IsPause = true;
    [Tooltip("是否暂停")]
    public bool IsFirst = true;
    [Tooltip("路径显示成功几个")]
    public int ShowSucceseCount; 
    /// <summary>
    /// Grows by the size of each list passed to ShowNeed. Special and station cells are taken back
    /// out, so it counts only the animated path cells.
    /// </summary>
    [Tooltip("一共需要显示的个数")]
    public int NeedShowCount;
    [Tooltip("所有格子")]
    public GameObject[] AllBoxLst;
    [Tooltip("所有格子背景")]
    public GameSetBoxId[] AllBoxBgList;
    [Tooltip("所有格子背景")]
    public Image[] AllBoxImageLst; 
    [Tooltip("所有格子背景Sprite")]
    public Image[] AllPathImageLst;  
    [Tooltip("地图预制体")]
    public GameObject MapPrefab;
    [Tooltip("当前地图")]
    public GameObject CurrentMap;
    [Tooltip("地图父物体")]
    public Transform mapPansent;
    [Tooltip("格子背景父物体")]
    public Transform BoxBgPrasent; 
    [Tooltip("当前所在第几个格子")]
    public int CurrentLevel = 1;
    [Tooltip("路径字符串")]
    public string[] PathIdlst;
    [Tooltip("是否有传送")]
    public bool HaveTp;
    [Tooltip("第几个传送开始")]
    public int TpStartIndex;
    [Tooltip("第几个传送结束")]
    public int TpEndIndex;
    /// <summary>
    /// Path position of the question cell, or -1 when the level has none, so that no loop position
    /// ever matches it.
    /// </summary>
    [Tooltip("特殊ID")]
    public int SpecialIndex;
    [Tooltip("是否有特殊格子")]
    public bool HaveSpecial;
    [Tooltip("是否有中转站")]
    public bool HaveStation;
    /// <summary>
    /// Path position of the signpost cell, or -1 when absent. Reaching it reveals the rest of the
    /// path through ShowHint.
    /// </summary>
    [Tooltip("第几个中转格子")]
    public int StationIndex;
    [Tooltip("是否是限时通关模式")]
    public bool IsDownMode;
    [Tooltip("限时游戏时长")]
    public int GameLong;
    [Tooltip("是否有倒计时")]
    public bool IsHaveDown;
    [Tooltip("倒计时时长")]
    public int DownLong;
    [Tooltip("是否移动")]
    public bool IsMove;
    [Tooltip("主角起始位置Id")]
    public int PlayerStartId;
    [Tooltip("主角终点Id")]
    public int PlayerEndId;
    [Tooltip("当前格子Id")]
    public int CurrentId;
    /// <summary>
    /// Path position one past the player's current movement target. PlayPlayerAnimator moves toward
    /// NeedgpLstId[CurrentIndex - 1], because RatateAngle faces a cell and then SetNextTarget
    /// increments this value.
    /// </summary>
    [Tooltip("当前所在第几个格子")]
    public int CurrentIndex;
    [Tooltip("特殊格子图片列表")]
    public Image[] SpecialIamgeList;
    [Tooltip("终点图标")]
    public Image EndPointImage;
    [Tooltip("答案")]
    public Image AnwserImage;
    [Tooltip("地图背景")]
    public Image MapBgImage;
    [Tooltip("传送开始特效")]
    public GameObject TpStartEffect;
    [Tooltip("传送结束特效")]
    public GameObject TpEndEffect;
    [Tooltip("路径显示方式")]
    public PathShowEnum pathShowEnum;
    public GameObject PlayerPrefab;
    [Tooltip("路径显示动画")]
    string animstorState = "Show_Flash";

    void Start()
    { 
        // Loads the level first, so the path arrays exist before the tutorial reveals them.
        LoadLevelDB();
        FirstPlayerGame();
    }
    public void SetThemeAnimator()
    { 
        StartSetTheme = StartSetTheme.Instence;
        for (int i = 0; i < ThemeList.Length; i ++)
        { 
            // StartSetTheme.ID is 1-based. An ID of 3 activates ThemeList[2] and deactivates every
            // other theme.
            if (i == StartSetTheme.ID - 1)
            {
                ThemeList[i].SetActive(true);
            }
            else
            {
                ThemeList[i].SetActive(false);
            }    
        }
    }
    [Tooltip("当局游戏时长S")]
    public int GameTime;
    // Update is called once per frame
    void Update()
    {
        // While IsMove is set, the player eases toward its target every frame. PlayPlayerAnimator
        // clears the flag on arrival.
        if (IsMove)
        {
            PlayPlayerAnimator();
        } 
    }
    public GameElementShow m_GameElementShow;
    public void CreatGameMap()
    {
        GameClick.Instence.IsDownMode();
        // The previous map is removed before a new one is built. Every cached array below is then
        // re-read from the new prefab's LevelPrefabSet, so all index lookups refer to this map's
        // cells.
        Destroy(CurrentMap);
        if (MapPrefab != null)
        {
            CurrentMap = Instantiate(MapPrefab, transform.position, Quaternion.identity);
            CurrentMap.transform.SetParent(mapPansent);
            CurrentMap.transform.localPosition = Vector3.zero;
            CurrentMap.transform.localScale = Vector3.one;
            MapBgImage = CurrentMap.GetComponent<LevelPrefabSet>().MapBgImage;
            AllBoxImageLst = CurrentMap.GetComponent<LevelPrefabSet>().AllBoxImageLst;
            AllBoxBgList = CurrentMap.GetComponent<LevelPrefabSet>().AllBoxBgList;
             AllBoxLst = CurrentMap.GetComponent<LevelPrefabSet>().AllBoxList;
            AllPathImageLst = CurrentMap.GetComponent<LevelPrefabSet>().AllPathImageLst;
            SpecialIamgeList = CurrentMap.GetComponent<LevelPrefabSet>().SpecialIamgeList;
            BoxBgPrasent = CurrentMap.GetComponent<LevelPrefabSet>().BoxBgPrasent;
            TpStartEffect = CurrentMap.GetComponent<LevelPrefabSet>().TpStartEffect;
            TpEndEffect = CurrentMap.GetComponent<LevelPrefabSet>().TpEndEffect;
            EndPointImage = CurrentMap.GetComponent<LevelPrefabSet>().EndPointImage;
            AnwserImage = CurrentMap.GetComponent<LevelPrefabSet>().AnwserImage;
            MapBgImage.sprite = StartSetTheme.MapBgImage;
            // Invoke locates the method by its string name, so renaming SetBoxBgId stops this
            // delayed call from running. The 0.1 s delay means box ids and sprites are assigned
            // after this method returns.
            Invoke("SetBoxBgId",0.1f);
        }
    }
    public void CreatEffect(Transform playerTran)
    {
       GameObject effect =  Instantiate(StartSetTheme.EffextPrefab, playerTran.position, Quaternion.identity);
        // Each effect instance removes itself after one second, so repeated moves do not pile up
        // objects.
        Destroy(effect, 1f);
    }
    /// <summary>
    /// 为每个格子注册ID线路
    /// </summary>
    public void SetBoxBgId()
    {
        for (int i = 0; i < AllBoxBgList.Length; i ++)
        {
            // Each box background gets its array index as its Id. This is the same number space as
            // the ids in NeedgpLstId. AllBoxImageLst must be at least as long as AllBoxBgList.
            AllBoxBgList[i].Id = i;
            AllBoxImageLst[i].sprite = StartSetTheme.GeZiImage;
        }
    }
    public StartSetTheme StartSetTheme;
    public void SetClickLose(int index,Sprite sp)
    {
        AllPathImageLst[index].gameObject.SetActive(true);
        AllPathImageLst[index].sprite = sp;
    }

    public GameObject XinShouZhiYinObj;
    /// <summary>
    /// 首次游戏教学
    /// </summary>
    public void FirstPlayerGame()
    { 
        // Tutorial mode applies only while FirstPlayerGame_1 is 0. The interior path plays
        // "FirstShow" after 0.5 s, and at 3.5 s the guide advances and the path sprites are
        // applied again.
        if (PlayerAccountDB.FirstPlayerGame_1 == 0)
        {
            GameClick.Instence.StartObj.SetActive(false);
            XinShouZhiYinObj.SetActive(true);
            Invoke("First_PathShowMode", 0.5f);
            Invoke("FristShowNeedPath", 3.5f);
        }
        else
        {
            GameClick.Instence.StartObj.SetActive(true);
            XinShouZhiYinObj.SetActive(false);
        }
    }
    public void FristShowNeedPath()
    {
        GameClick.Instence.SetZhiYinNext(0);
        // Positions 1 through Length-2 skip the start and goal cells. For the path 3,4,5,9 only
        // boxes 4 and 5 are shown.
        for (int i = 1; i < NeedgpLstId.Length - 1; i++)
        {
            AllBoxLst[NeedgpLstId[i]].SetActive(true);
            AllPathImageLst[NeedgpLstId[i]].sprite = StartSetTheme.ShowPathImage;
        }
    }
    public void NotShowNeedPath()
    {
        for (int i = 1; i < NeedgpLstId.Length - 1; i++)
        { 
            AllBoxLst[NeedgpLstId[i]].SetActive(false); 
        } 
    }
    public void First_PathShowMode()
    {
        for (int i = 1; i < NeedgpLstId.Length - 1; i++)
        {
            AllBoxLst[NeedgpLstId[i]].SetActive(true);
            AllPathImageLst[NeedgpLstId[i]].sprite = StartSetTheme.ShowPathImage;
            AllBoxLst[NeedgpLstId[i]].GetComponent<Animator>().Play("FirstShow");
        }
    }

    public bool IsFristShowPath = true;
    public void PathShowMode()
    {
        // CurrentIndex is 0 after SetDefalutValve, so this moves it to 1 and tells GameClick that
        // the first step is NeedgpLstId[1].
        SetNextTarget();
        animstorState = "Show";
        if (pathShowEnum == PathShowEnum.SingleOrDouble)
        {
            // Odd path positions go into the first wave and even positions into the second. With
            // six cells, positions 1 and 3 show first, then 2 and 4.
            for (int i = 1; i < NeedgpLstId.Length - 1; i++)
            {
                if (i % 2 == 0)
                {
                    NeedgpLstId_2.Add(NeedgpLstId[i]);
                }
                else
                {
                    NeedgpLstId_1.Add(NeedgpLstId[i]);
                }
            }
            Invoke("ShowNeed_2", 1.8f);
        }
        else if (pathShowEnum == PathShowEnum.OneHalf)
        {
            for (int i = 1; i < NeedgpLstId.Length - 1; i++)
            {
                // Integer half of Length-1 splits the path. For seven cells the threshold is 3, so
                // positions 1 to 3 show first and positions 4 to 5 show in the second wave.
                if (i > (NeedgpLstId.Length - 1) / 2)
                {
                    NeedgpLstId_2.Add(NeedgpLstId[i]);
                }
                else
                {
                    NeedgpLstId_1.Add(NeedgpLstId[i]);
                }
            }
            Invoke("ShowNeed_2", 3f);
        }
        else
        {
            for (int i = 1; i < NeedgpLstId.Length - 1; i++)
            {
                NeedgpLstId_1.Add(NeedgpLstId[i]);  
            }
            Invoke("ShowNeed_2", 3f);
        }
        // The animation state is chosen before ShowNeed runs, and the delayed second wave uses the
        // same state.
        if (pathShowEnum == PathShowEnum.Flash)
        {
            animstorState = "Show_Flash";
        }
        ShowNeed(NeedgpLstId_1);
    }
    public bool IsTp;
    /// <summary>
    /// 显示连续路径
    /// </summary>
    public void ShowNeed_2()
    {
        // Only the two split modes have a second wave. After it, CanMove waits 2.5 s, which gives
        // 4.3 s in total for SingleOrDouble and 5.5 s for OneHalf. Every other mode unlocks after
        // 3 s.
        if (pathShowEnum == PathShowEnum.OneHalf || pathShowEnum == PathShowEnum.SingleOrDouble)
        {
            ShowNeed(NeedgpLstId_2);
            Invoke("CanMove", 2.5f);
        }
        else
        {
            CanMove();
        }
    }
    public void CanMove()
    {
        // Clearing IsPause here is what allows movement once the path has been shown, and
        // GameClick then starts its own timing step.
        CancenlPause();
        GameClick.Instence.CastJiShi(); 
    }
    /// <summary>
    /// 显示路径动画
    /// </summary>
    /// <param name="PathNeed"></param>
    public void ShowNeed(List<int> PathNeed)
    {
        // The count is added up front. Special and station matches then subtract themselves,
        // because they are shown with their own sprites instead of the path animation.
        NeedShowCount += PathNeed.Count;
        for (int i = 0; i < PathNeed.Count; i ++)
        {
            // Each id is matched against the whole path, so the position j is known. The special
            // and station checks compare positions, not box ids, and an id that occurs twice in
            // the path is processed once for each occurrence.
            for (int j = 0; j < NeedgpLstId.Length; j++)
            { 
                if (PathNeed[i] == NeedgpLstId[j])
                { 
                    if (HaveSpecial || HaveStation)
                    {
                        if (HaveSpecial && HaveStation)
                        {
                            if (j ==SpecialIndex)
                            {
                                NeedShowCount--;
                                AllBoxLst[NeedgpLstId[j]].SetActive(true);
                                AllPathImageLst[NeedgpLstId[j]].sprite = StartSetTheme.GaiziImage; 
                                AllBoxImageLst[NeedgpLstId[j]].sprite = StartSetTheme.SpecialBgImage;
                                // The question cell is covered and a random answer sprite is
                                // placed inside it, scaled to the cell. The answer is ready before
                                // the player arrives and QuestionSet asks the question.
                                AnwserImage.sprite = QuestionSet.Instence.RandomSetQues();
                                AnwserImage.transform.SetParent(AllBoxImageLst[NeedgpLstId[j]].transform);
                                AnwserImage.transform.localPosition = Vector3.zero;
                                AnwserImage.transform.localScale = Vector3.one;
                                AllBoxLst[NeedgpLstId[j]].GetComponent<Animator>().Play("GaiZi"); 
                            }
                            else if (j == StationIndex)
                            {
                                NeedShowCount--;
                                AllBoxLst[NeedgpLstId[j]].SetActive(true);
                                AllPathImageLst[NeedgpLstId[j]].sprite = StartSetTheme.LuBiaoImage; 
                                AllBoxImageLst[NeedgpLstId[j]].sprite = StartSetTheme.SpecialBgImage; 
                            }
                            else
                            {
                                AllBoxLst[NeedgpLstId[j]].SetActive(true);
                                AllPathImageLst[NeedgpLstId[j]].sprite = StartSetTheme.ShowPathImage;
                                AllBoxLst[NeedgpLstId[j]].GetComponent<Animator>().Play(animstorState); 
                            }
                        }
                        else if (HaveSpecial)
                        {
                            if (j ==SpecialIndex)
                            {
                                NeedShowCount--;
                                AllBoxLst[NeedgpLstId[j]].SetActive(true);
                                AllPathImageLst[NeedgpLstId[j]].sprite = StartSetTheme.GaiziImage; 
                                AllBoxImageLst[NeedgpLstId[j]].sprite = StartSetTheme.SpecialBgImage;
                                AllBoxLst[NeedgpLstId[j]].GetComponent<Animator>().Play("GaiZi");
                                AnwserImage.sprite = QuestionSet.Instence.RandomSetQues();
                                AnwserImage.transform.SetParent(AllBoxImageLst[NeedgpLstId[j]].transform);
                                AnwserImage.transform.localPosition = Vector3.zero;
                                AnwserImage.transform.localScale = Vector3.one; 
                            }
                            else
                            {
                                AllBoxLst[NeedgpLstId[j]].SetActive(true);
                                AllPathImageLst[NeedgpLstId[j]].sprite = StartSetTheme.ShowPathImage;
                                AllBoxLst[NeedgpLstId[j]].GetComponent<Animator>().Play(animstorState); 
                            }
                        }
                        else if (j == StationIndex)
                        {
                            AllBoxLst[NeedgpLstId[j]].SetActive(true);
                            AllPathImageLst[NeedgpLstId[j]].sprite = StartSetTheme.LuBiaoImage; 
                            AllBoxImageLst[NeedgpLstId[j]].sprite = StartSetTheme.SpecialBgImage;
                        }
                        else
                        {
                            AllBoxLst[NeedgpLstId[j]].SetActive(true);
                            AllPathImageLst[NeedgpLstId[j]].sprite = StartSetTheme.ShowPathImage;
                            AllBoxLst[NeedgpLstId[j]].GetComponent<Animator>().Play(animstorState); 
                        }
                    }
                    else
                    {
                        AllBoxLst[NeedgpLstId[j]].SetActive(true);
                        AllPathImageLst[NeedgpLstId[j]].sprite = StartSetTheme.ShowPathImage;
                        AllBoxLst[NeedgpLstId[j]].GetComponent<Animator>().Play(animstorState); 
                    }
                }
            }
        }
    }


    /// <summary>
    /// 直接显示后续格子提示
    /// </summary>
    public void ShowHint()
    {
        // Reveals every remaining interior cell after the current position with the hint sprite.
        // Special and station cells keep their own look.
        for (int i = CurrentIndex + 1; i < NeedgpLstId.Length - 1; i++)
        {
            if(i == StationIndex || i== SpecialIndex)
                continue;

            AllBoxLst[NeedgpLstId[i]].SetActive(true);
            AllPathImageLst[NeedgpLstId[i]].sprite = StartSetTheme.TiShiImage;        
            AllBoxLst[NeedgpLstId[i]].GetComponent<Animator>().Play("Tishi"); 
        } 

    }
    public void CancenlPause()
    {
        IsPause = false;
    }
    
    public void ShowHint_2(int count)
    {
        // Reveals at most count cells, starting at the current position and stopping before the
        // goal. With CurrentIndex 2 and count 3, positions 2, 3 and 4 are hinted if they are
        // interior.
        for (int i = CurrentIndex; i < NeedgpLstId.Length - 1; i++)
        {
            if (i < CurrentIndex + count)
            { 
                if (i != StationIndex && i != SpecialIndex)
                {
                    AllBoxLst[NeedgpLstId[i]].SetActive(true);
                    AllPathImageLst[NeedgpLstId[i]].sprite = StartSetTheme.TiShiImage;
                    AllBoxLst[NeedgpLstId[i]].GetComponent<Animator>().Play("Tishi");
                } 
            }
        }
    }

    /// <summary>
    /// 获取当前所在格子
    /// </summary>
    /// <param name="Id"></param>
    public void SetCurrentPst(int Id)
    {
        CurrentId = Id;
    }
    public void SetNextTarget()
    {
        // Advances the target. At an interior position, GameClick is told the next expected box
        // id.
        CurrentIndex++;
        if (CurrentIndex < NeedgpLstId.Length - 1)
        { 
            GameClick.Instence.NextId = NeedgpLstId[CurrentIndex];
        }
        else
        {
            // Reaching the last position ends the round as a win. Elapsed time is recorded, the
            // tutorial shows its finish panel after 0.5 s, and normal play calls GameClick.Cast.
            // IsMove keeps the player walking to the cell before the goal.
            GameTime = GameClick.Instence.DurationTime();
            GameClick.Instence.IsGameOver = true;
            GameClick.Instence.IsLose = false;
            if (PlayerAccountDB.FirstPlayerGame_1 == 0)
            {
                Invoke("ShowFinish", 0.5f);
            }
            else
            {
                GameClick.Instence.Cast();
            }
           IsMove = true;
        }
    }
    public void ShowFinish()
    {
        GameClick.Instence.ZhiYinList[4].SetActive(true);
    }
    /// <summary>
    /// 
    /// 出现主角
    /// </summary>
    public void SetPlayerPst()
    { 
        // IsFirst makes this run once per round. SetDefalutValve sets it back for the next path.
        if (IsFirst && PlayerPrefab != null)
        {
            //设置终点
            EndPointImage.gameObject.SetActive(true);
            EndPointImage.sprite = StartSetTheme.GeZiImage;
            // The goal marker is parented to the last path cell, so it follows that cell's layout.
            EndPointImage.transform.SetParent(AllBoxBgList[NeedgpLstId[NeedgpLstId.Length-1]].transform);
            EndPointImage.transform.localPosition = Vector3.zero;
            EndPointImage.transform.localScale = Vector3.one;
            //创建角色
            m_MainPlayer = Instantiate(PlayerPrefab, transform.position, Quaternion.identity);
            m_Player = m_MainPlayer.GetComponent<PlayAnimRabbit>();
            m_Player.Play_Show();
            m_Player.gameObject.SetActive(true);
            m_Player.transform.SetParent(BoxBgPrasent);
            m_Player.transform.localPosition = AllBoxBgList[NeedgpLstId[0]].transform.localPosition;
            m_Player.transform.localScale = new Vector3(PlayerScale, PlayerScale, PlayerScale);
            m_Player.transform.localEulerAngles = Vector3.zero;
            // The vector points from the second path cell to the player, so the atan2 angle faces
            // away from the first step. The +90 below turns the sprite to face its destination.
            Vector3 angle2 = m_Player.transform.position - AllBoxBgList[NeedgpLstId[1]].transform.position;
            var agl2 = Mathf.Atan2(angle2.y,angle2.x)*Mathf.Rad2Deg;
            // Angles are snapped to multiples of 90. Anything within 5 degrees short of a multiple
            // is pushed past it, then integer division truncates toward zero. For example, 87.3
            // becomes 92.3 and then 90, 44 becomes 49 and then 0, and -178 becomes -183 and then
            // -180.
            if(((int)agl2)%90!=0)
            {
                if(agl2<0f)
                {
                    agl2-=5f;
                }else
                {
                    agl2+=5f;
                }
                agl2=90*((int)agl2/90);
            }
            m_Player.transform.localEulerAngles = new Vector3(0f, 0f,agl2+90);
            IsFirst = false;
        }
    }
    /// <summary>
    /// 设置朝向
    /// </summary>
    public void RatateAngle(int index)
    {
        if (m_Player != null)
        { 
            // The theme effect spawns at the destination cell before the player turns toward it.
            CreatEffect(AllBoxBgList[NeedgpLstId[index]].transform);
            ///切换角度

            Vector3 angle = m_Player.transform.position - AllBoxBgList[NeedgpLstId[index]].transform.position;
            m_Player.transform.SetParent(BoxBgPrasent);
            var agl = Mathf.Atan2(angle.y, angle.x) * Mathf.Rad2Deg;
              
            // Uses the same 90-degree snapping as SetPlayerPst, so diagonal offsets between cells
            // resolve to one of four facings.
            if((int)agl%90!=0)
            {
                if(agl<0f)
                {
                    agl-=5f;
                }else
                {
                    agl+=5f;
                }
                agl=90*((int)agl/90);
            }

            m_Player.transform.localEulerAngles = new Vector3(0f, 0f,agl+90);
            //判断是否终点格子

            if (index < NeedgpLstId.Length - 1)
            {
                SetNextTarget();
            }
            // A teleport step plays the teleport-start animation instead of walking.
            // PlayPlayerAnimator checks the same flag on arrival.
            if (IsTp)
            {
                m_Player.Play_TpStart();
            } 
            else
            {
                m_Player.Play_Move();
            }
        }
    }
    public void PlayPlayerAnimator()
    {
        if (m_Player != null)
        {
            m_Player.transform.SetParent(BoxBgPrasent); 
            // A Lerp factor of 10 times deltaTime covers a fixed share of the remaining distance
            // each frame, about one sixth at 60 fps. The player eases in and never lands exactly,
            // which is why the distance check below snaps it once it is within one unit.
            m_Player.transform.localPosition =  Vector3.Lerp(m_Player.transform.localPosition, AllBoxBgList[NeedgpLstId[CurrentIndex-1]].transform.localPosition, 10 * Time.deltaTime);
            if(Vector3.Distance(m_Player.transform.localPosition, AllBoxBgList[NeedgpLstId[CurrentIndex-1]].transform.localPosition)<1f)
            {
                
                m_Player.transform.SetParent(BoxBgPrasent);
                m_Player.transform.localPosition = AllBoxBgList[NeedgpLstId[CurrentIndex-1]].transform.localPosition;
                m_Player.transform.localScale = new Vector3(PlayerScale, PlayerScale, PlayerScale);
                if (IsTp)
                {
                    VoiceContorller.Instence.PlayTpVoice();

                    TpStartEffect.SetActive(true);
                    TpStartEffect.transform.SetParent(BoxBgPrasent);
                    TpStartEffect.transform.localPosition = AllBoxBgList[NeedgpLstId[CurrentIndex - 1]].transform.localPosition;
                    TpStartEffect.transform.localScale = Vector3.one;
                    // The player jumps to the teleport exit. SetNextTarget then raises
                    // CurrentIndex to TpEndIndex+1, so PlayerTp, running 3.2 s later, places the
                    // player at NeedgpLstId[TpEndIndex].
                    CurrentIndex = TpEndIndex;
                    Invoke("PlayerTp", 3.2f);

                    SetNextTarget();
                }
                else
                {
                    IsMove = false;
                    ShowSuccece();
                    if (!GameClick.Instence.IsLose)
                    {
                        m_Player.Play_Idle();
                    }
                    else
                    {
                        GameClick.Instence.Cast();
                    }
                }
                // This runs after the step above. When the player has just reached the cell before
                // the goal, CurrentIndex is Length-1. Example with five cells: the last
                // SetNextTarget set it to 4. It is raised to 5, the player faces cell 4 and keeps
                // moving. On the next arrival 5 is not 4, so movement stops on the goal.
                if(CurrentIndex != NeedgpLstId.Length - 1)
                { 
                    IsMove = false; 
                }
                else
                { 
                    CurrentIndex = NeedgpLstId.Length; 
                    RatateAngle(CurrentIndex - 1); 
                    IsMove = true;  
                    if(VoiceContorller.Instence!=null)
                    {
                        VoiceContorller.Instence.PlayDaoDaMuDi();
                    }
                    
                }
            }
        }
    }
    /// <summary>
    /// 判断是否为特殊格子
    /// </summary>
    public void CastSpecial()
    {
        // Passed cells are redrawn first. The branch is then chosen by the current path position:
        // a special cell pauses for a question, a station cell reveals hints and moves on, and a
        // teleport-start cell moves with IsTp set.
        ShowSuccece();
        if (HaveSpecial || HaveStation)
        {
            if (HaveSpecial && HaveStation)
            {
                if (CurrentIndex == SpecialIndex)
                {
                    // Movement is not started here. AnswerTrue resumes it once the question is
                    // answered.
                    IsPause = true;
                    IsAnswerQuestion = true;
                    QuestionSet.Instence.ShowQuestion();
                    if(VoiceContorller.Instence!=null)
                    {
                        VoiceContorller.Instence.PlayDiJi();
                    }
                }
                else if (CurrentIndex == StationIndex)
                {
                    IsPause = true;
                    ShowHint();
                    IsMove = true;
                    VoiceContorller.Instence.PlayMove();
                    RatateAngle(CurrentIndex);
                }
                else
                {
                    IsMove = true;
                    VoiceContorller.Instence.PlayMove();
                    RatateAngle(CurrentIndex);
                }

            }
            else if (HaveSpecial)
            {
                if (CurrentIndex == SpecialIndex)
                {
                    IsPause = true;
                    IsAnswerQuestion = true;
                    if(VoiceContorller.Instence!=null)
                    {
                        VoiceContorller.Instence.PlayDiJi();
                    }
                    QuestionSet.Instence.ShowQuestion() ;
                }
                else
                {
                    IsMove = true;
                    VoiceContorller.Instence.PlayMove();
                    RatateAngle(CurrentIndex);
                }
            }
            else if (CurrentIndex == StationIndex)
            {
                IsPause = true;
                Debug.Log("直接显示后续格子");
                ShowHint();
                IsMove = true;
                RatateAngle(CurrentIndex);
            } 
            else
            {
                IsMove = true;
                VoiceContorller.Instence.PlayMove();
                RatateAngle(CurrentIndex);
            }
        }
        else if (HaveTp)
        {

            // Teleports are checked only when the level has no special or station cell, which
            // matches IsHaveTp never enabling them together except on level 7.
            if (CurrentIndex == TpStartIndex)
            { 
                IsPause = true;
                // IsTp makes RatateAngle play the teleport-start animation and makes
                // PlayPlayerAnimator teleport on arrival instead of stopping.
                IsTp = true;
                IsMove = true;
                if(VoiceContorller.Instence!=null)
                {
                    VoiceContorller.Instence.PlayMove();
                }
                RatateAngle(CurrentIndex); 
            }
            else
            { 
                IsMove = true;
                VoiceContorller.Instence.PlayMove();
                RatateAngle(CurrentIndex); 
            }
        }
        else
        { 
            VoiceContorller.Instence.PlayMove();
            IsMove = true; 
            RatateAngle(CurrentIndex); 
        }
    }
    public bool IsAnswerQuestion;
    /// <summary>
    /// Filled in Awake. Keys are level numbers and values are the ids passed to GameElementShow.
    /// </summary>
    public Dictionary<int, int> FirstElementShowDic = new Dictionary<int, int>();
    public void AnswerTrue()
    {
        // A correct answer reveals the rest of the path as hints, then walks to the cell at the
        // current position.
        ShowHint();
        IsMove = true;
        VoiceContorller.Instence.PlayMove();
        RatateAngle(CurrentIndex);
    }
    public void PlayerTp()
    {
        m_Player.Play_TpEnd();  
        m_Player.transform.SetParent(BoxBgPrasent);
        // CurrentIndex-1 is TpEndIndex at this point, so the player and the end effect land on
        // that exit cell.
        m_Player.transform.localPosition = AllBoxBgList[NeedgpLstId[CurrentIndex-1]].transform.localPosition;
        
        TpEndEffect.SetActive(true);
        TpEndEffect.transform.SetParent(BoxBgPrasent);
        TpEndEffect.transform.localPosition = AllBoxBgList[NeedgpLstId[CurrentIndex - 1]].transform.localPosition;
        TpEndEffect.transform.localScale = Vector3.one;
        m_Player.transform.localScale = new Vector3(PlayerScale, PlayerScale, PlayerScale);
        // Redraws every position before CurrentIndex, including the cells skipped by the teleport.
        ShowSuccece();
        IsTp = false;
        // Movement stays paused for 3 s after arrival while the teleport-end animation plays.
        Invoke("CancenlPause", 3f);
    }

    /// <summary>
    /// 已经移动完格子
    /// </summary>
    public void ShowSuccece()
    {
        for (int i = 1; i < AllBoxLst.Length; i++)
        {
            // Only positions 1 to CurrentIndex-1 are drawn as walked path. Position 0 is the start
            // cell and is never redrawn here.
            if (i < CurrentIndex )
            {
                AllBoxLst[NeedgpLstId[i]].SetActive(true);
                AllPathImageLst[NeedgpLstId[i]].sprite = StartSetTheme.ShowPathImage; 
            } 
        }
    }

    public void SetPathId(GameLevelDataTableInfo info)
    {
        if (info != null)
        {
            // Random.Range with ints excludes the maximum, so any entry of PathList can be picked.
            // The chosen string is comma-separated ids, for example "12,13,14,20" gives start 12
            // and end 20. int.Parse throws on any non-numeric entry.
            int rand = Random.Range(0, info.PathList.Count);
            PathIdlst = info.PathList[rand].Split(',');
            NeedgpLstId = new int[PathIdlst.Length];
            for (int i = 0; i < PathIdlst.Length; i ++)
            {
                NeedgpLstId[i] = int.Parse(PathIdlst[i]);
            }
            PlayerStartId = NeedgpLstId[0];
            PlayerEndId = NeedgpLstId[PathIdlst.Length - 1];
            MapPrefab = info.MapPrefab;
            HaveSpecial = info.HaveSpecial;
            if(HaveSpecial)
            {
                SpecialIndex = info.SpecialIndex;
            }else
            {
                SpecialIndex =-1;
            }
            HaveStation = info.HaveStation;
            if (HaveStation)
            {
                StationIndex = info.StationIndex;
            }
            else
            {
                StationIndex = -1;
            }
            IsPause = true; 
            IsDownMode = info.IsDownMode;
            PlayerScale = info.PlayerScale;
            GameLong = info.GameLong;
            IsHaveDown = info.IsHaveDown;
            DownLong = info.DownLong;
            pathShowEnum = info.pathShowEnum;
            // Runs after the special and station flags and the path are loaded, because the
            // teleport choice depends on both.
            IsHaveTp();
        }
        // The reset and map rebuild also run when info is null, using whatever path data is
        // already held.
        SetDefalutValve();
        CreatGameMap();
    }
    public void SetDefalutValve()
    {
        GameClick.Instence.SetDefalutValue();
        // PathShowMode only appends to these lists, so they must be cleared before each new round
        // or cells from earlier paths would show again.
        NeedgpLstId_1.Clear();
        NeedgpLstId_2.Clear();
        IsFirst = true;
        IsMove = false;
        NeedShowCount = 0;
        IsFristShowPath = true;
        ShowSucceseCount = 0;
        // Starting at 0 makes the first SetNextTarget target position 1, the first cell after the
        // start.
        CurrentIndex = 0;
    }
    public InputField CurrentLevelInput;
    /// <summary>
    /// 加载关卡表
    /// </summary>
    public void LoadLevelDB()
    { 
        // A non-empty input field replaces the saved level. int.Parse throws if the text is not a
        // whole number.
        if(CurrentLevelInput.text!=string.Empty)
        {
            CurrentLevel = int.Parse(CurrentLevelInput.text);
        } 
        LoadGameConfigDB.Instance.LoadLevel(CurrentLevel);
        GameClick.Instence.StartObj.SetActive(true);

        StartSetTheme.Instence.LoadCurrentTheme();
        // The element intro appears only when CanShowElement is 0 and the level is above the
        // highest level reached so far.
        if (PlayerAccountDB.CanShowElement == 0 && CurrentLevel > PlayerAccountDB.CurrentMaxLevel)
        {
            ShowGameElementDirction();
        }
        else
        {
            m_GameElementShow.gameObject.SetActive(false);
        }
    }
    public void ShowGameElementDirction()
    {
        if (FirstElementShowDic.ContainsKey(CurrentLevel))
        {
            m_GameElementShow.gameObject.SetActive(true); 
            m_GameElementShow.currentElemengtId = FirstElementShowDic[CurrentLevel];
            m_GameElementShow.SetNewElementData();
        }    
    }

    /// <summary>
    /// 7到17级开放传送格子，随机开始和结束点的位置
    /// </summary>
    public void IsHaveTp()
    {
        // Only levels 7 to 17 can have a teleport. Level 7 first clears the special and station
        // flags, so the check below always reaches the teleport branch on that level.
        if (CurrentLevel >= 7&&CurrentLevel<=17)
        {
            if (CurrentLevel == 7)
            {
                HaveTp = true;
                HaveStation = false;
                HaveSpecial = false;
            }
            if (HaveSpecial || HaveStation)
            {
                HaveTp = false;
            }
            else
            {
                // Random.Range(0, 10) yields 0 to 9, so values 4 to 9 give a teleport on levels
                // other than 7, six chances in ten.
                int randnum = Random.Range(0, 10);
                // Level 7 introduces the teleport, so it always has one.
                if (randnum > 3 || CurrentLevel == 7)
                {
                    HaveTp = true;
                    TpStartAndEndPoint();
                }
                else
                {
                    HaveTp = false;
                } 
            }
        }
        else
        {
            HaveTp = false;
        }
    }
    public void TpStartAndEndPoint()
    {
        // Integer Random.Range excludes its maximum, so the start is position 4 or 5 and the jump
        // is 3 or 4. TpEndIndex therefore falls between 7 and 9.
        int tpStartIndex = Random.Range(4, 6);
        int tpLen = Random.Range(3, 5);
        int sameIndex = 0;
        TpStartIndex = tpStartIndex;
        TpEndIndex = tpStartIndex + tpLen;
        // Counts how many path entries have a box id equal to TpEndIndex. When two or more match,
        // the exit moves one position further. For example, a start of 5 plus a jump of 4 gives 9,
        // which becomes 10.
        for (int i = 0; i < NeedgpLstId.Length;i ++)
        {
            if (TpEndIndex ==NeedgpLstId[i])
            {
                sameIndex++;
            }
        }
        if (sameIndex >= 2)
        {
            TpEndIndex++;
        }
    }
}
