/*
 * Runs the tutorial as an ordered list of t_guideBean steps tracked by curGuideIndex. Guide shows
 * one step: UIGuide borrows the named UI control into the guide layer with dialogue and arrow, the
 * step type sets the joystick and may start a map guide, DisableSetting sets the masks, and an
 * optional timer is armed. Steps advance only through FinishedStep, which moves the index and
 * calls Guide again. It is triggered by the GUIDE_MACTHSTEP event, the timer, a screen click or
 * onUpdate polling of map targets. Past the last step the control goes back, the guide is reported
 * over and the window closes.
 */
using Data.Beans;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class WindowGuide : BaseUIWindow
{
    t_guideBean curBean;                                               //当前组引导数据
    List<t_guideBean> listBean;                                        //引导总数据
    int curGuideIndex = 0;                                             //当前引导索引

    Transform obj_uiLayer;                                             //ui层级
    GameObject obj_ui = null;                                          //ui

    /// <summary>
    /// With obj_uiOldParent, records where the borrowed control came from, so it can be put back at
    /// the same place among its siblings.
    /// </summary>
    int obj_ui_subIndex;                                               //ui层级索引,用于还原排序
    GameObject obj_uiOldParent = null;                                 //ui父节点

    GameObject obj_dialogue;                                           //对话框
    GameObject obj_arrow;                                              //箭头

    /// <summary>
    /// Id of the current step's timeout. Guide cancels it first, so an earlier step's timer cannot
    /// finish a later step.
    /// </summary>
    long timerId;                                                      //计时器

    ActorPlayer mActor;                                                //主角

    //新手地图引导
    MapPoint targetMapPoint;                                            //目标地图点
    GameObject obj_point;                                               //特效
    GameObject arrawEffect;                                             //箭头特效

    //多点新手地图引导
    Dictionary<MapPoint, GameObject> mapPoints;                          //需要多个箭头指示的地图点
    /// <summary>
    /// Scratch list, reused each frame, for the points reached in the current scan.
    /// </summary>
    List<MapPoint> tempDestroyPoints;                                   //临时销毁点

    //炸弹区域外移动
    MapPoint playerMoveToTarget;                                        //玩家最终要移动到的位置
    /// <summary>
    /// True while MoveToBombAreaOutside holds the joystick down. onUpdate polls the target only
    /// while it is set, whatever the current step type.
    /// </summary>
    bool playerMoveTotarget;                                            //玩家移动到目标位置


    protected override void cacheComponents()
    {
        base.cacheComponents();

        obj_uiLayer = getComponent<Transform>("obj_uiLayer");
        obj_dialogue = getGameobject("obj_dialogue");
        obj_arrow = getGameobject("obj_arrow");
    }

    protected override void clearComponents()
    {
        base.clearComponents();

        obj_uiLayer = null;
        obj_dialogue = null;
        obj_arrow = null;

        // Reset here so that reopening the window starts again from the first step.
        curGuideIndex = 0;

        mActor = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        SingletonTemplate<GED>.Singleton.ED.addListener((uint)ENGDEvent.GUIDE_MACTHSTEP, FinishedStep);
        SingletonTemplate<GED>.Singleton.ED.addListener((uint)ENGDEvent.GUIDE_PVPEND, Hide);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener((uint)ENGDEvent.GUIDE_MACTHSTEP, FinishedStep);
        SingletonTemplate<GED>.Singleton.ED.removeListener((uint)ENGDEvent.GUIDE_PVPEND, Hide);
    }

    protected override void onShow()
    {
        base.onShow();

        listBean = BeanFactory.GetBeanDataManager().t_guideContainer.getList();
        // An empty guide table closes the window at once, without the end-of-guide requests that
        // Guide sends.
        if (listBean.Count == 0)
        {
            onClose();
            return;
        }
        Guide();
    }

    void Guide()
    {
        cancelDelayCall(timerId);

        // Hide deactivates the window without moving the index, so this line reactivates it when
        // the next step starts.
        mInterface.gameObject.SetActive(true);

        // Reached when the index passes the end, including when FinishedStep found no step 1 to
        // rewind to.
        if (listBean.Count <= curGuideIndex)
        {

            //还原ui
            if (obj_ui != null)
            {
                obj_arrow.transform.SetParent(mInterface.transform);
                obj_ui.transform.parent = obj_uiOldParent.transform;
            }

            // Ends the guide: tells the server, marks the player's guide as over, then calls
            // codingGameInit with 8 before closing.
            SingletonTemplate<FightService>.Singleton.reqQuitGuide();
            SingletonTemplate<PlayerInfo>.Singleton.SetGuideOver();
            SingletonTemplate<PopoTDMrg>.Singleton.codingGameInit(8f);

            onClose();
            return;
        }

        curBean = listBean[curGuideIndex];

        //UI引导
        UIGuide();
        //地图引导
        switch (curBean.t_type)
        {
            case 1:   //ui引导
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent((uint)ClientEvent.JoyStop, null);        //角色待机
                break;
            case 2:   //单点地图引导
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent((uint)ClientEvent.JoyResume, null);         //角色行动
                MapGuide();
                break;
            case 3:   //多点地图引导
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent((uint)ClientEvent.JoyResume, null);         //角色行动
                MapPointsGuide();
                break;
            case 4:
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent((uint)ClientEvent.JoyStop, null);        //角色待机
                MoveToBombAreaOutside();
                break;
        }

        //显示隐藏
        DisableSetting();

        //时间
        if (curBean.t_time > 0)
        {
            // t_time is in milliseconds: 2500 gives a 2.5 s timeout that ends the step. Zero or a
            // negative value means the step waits for another trigger.
            float time = curBean.t_time / 1000f;
            timerId = delayCall(time, () =>
            {
                FinishedStep(null);
            });
        }

    }

    /// <summary>
    /// 显示屏蔽、遮罩层设置
    /// </summary>
    void DisableSetting()
    {
        //显示屏蔽
        setGameobjectActive("obj_maskLayer", curBean.t_disableOther == 1);
        //显示遮罩
        setGameobjectActive("obj_mask", curBean.t_showMask == 1);
        //显示全局屏蔽
        setGameobjectActive("obj_uiLayerMask", curBean.t_disableAll == 1);
    }

    //完成一步引导
    void FinishedStep(BaseEvent e)
    {
        // After the increment, curGuideIndex - 1 is the step that just ended. The guard checks
        // that this step existed, and curBean points back to it.
        curGuideIndex++;
        if (listBean.Count > curGuideIndex - 1)
        {
            curBean = listBean[curGuideIndex - 1];

            // In battle, ending any step whose t_step is not 1 rewinds to the first bean with
            // t_step 1. The loop counts each bean and takes one back on the match. For t_step
            // values 0, 0, 1 the count goes 1, 2, 3 and ends at 2, which is that bean's index.
            // With no t_step 1 bean the count ends at listBean.Count, so Guide ends the guide.
            if (SingletonBehaviour<GameManager>.Singleton.CurrentState == GameManager.GameState.Battle && curBean.t_step != 1)
            {
                curGuideIndex = 0;

                //找到步骤1所在的索引
                foreach (t_guideBean g in listBean)
                {
                    curGuideIndex++;

                    if (g.t_step == 1)
                    {
                        curGuideIndex--;
                        break;
                    }
                }

            }
        }
        Guide();
    }

    //隐藏
    void Hide(BaseEvent obj)
    {
        // Puts the borrowed control back in place and hides the window but keeps the index, so the
        // guide resumes at the next step when Guide runs again.
        if (obj_ui != null)
        {
            //还原ui
            obj_ui.transform.SetParent(obj_uiOldParent.transform);
            obj_ui.GetComponent<RectTransform>().SetSiblingIndex(obj_ui_subIndex);
        }
        obj_arrow.transform.SetParent(mInterface.transform);
        mInterface.gameObject.SetActive(false);
    }

    /// <summary>
    /// ui引导
    /// </summary>
    void UIGuide()
    {
        // The previous step's control is returned first so that only one is borrowed at a time.
        // The arrow leaves it before that, because SetArrowDir parents the arrow to the control.
        if (obj_ui != null)
        {
            obj_arrow.transform.SetParent(mInterface.transform);

            //还原ui
            obj_ui.transform.SetParent(obj_uiOldParent.transform);
            obj_ui.GetComponent<RectTransform>().SetSiblingIndex(obj_ui_subIndex);
        }

        //设置要引导的ui到引导界面下
        obj_ui = GameObject.Find(curBean.t_param);


        if (obj_ui == null)
        {
            obj_ui = null;
        }
        else
        {
            //引导开始按钮播放特效的逻辑
            if (curBean.t_param.Contains("btn_startGame"))
            {
                RenderSortSetting setting = obj_ui.GetComponent<RenderSortSetting>();
                if (setting != null)
                {
                    setting.SetSorting();
                }
            }

            //保存当前ui层级并且在父节点里移除该ui
            obj_ui_subIndex = obj_ui.GetComponent<RectTransform>().GetSiblingIndex();
            obj_uiOldParent = obj_ui.transform.parent.gameObject;

            //将ui放入界面中
            obj_ui.transform.SetParent(obj_uiLayer);

            //销毁回调监听
            if (obj_uiOldParent != null)
            {
                // If the old parent is destroyed while its control is borrowed, OnDestroyUI
                // destroys the control and hides the guide; once the control is back, or another
                // parent's control is borrowed, this parent's callback does nothing.
                GameObject oldParent = obj_uiOldParent;
                obj_uiOldParent.getOrAddComponent<GameObjectDestroyNotify>().AddDestryCallback(delegate
                {
                    if (ReferenceEquals(oldParent, obj_uiOldParent) && obj_ui != null && obj_ui.transform.parent == obj_uiLayer)
                        OnDestroyUI();
                });
            }
        }

        //设置对话框的内容
        if (string.IsNullOrEmpty(curBean.t_dialoguet))
        {
            obj_dialogue.SetActive(false);
        }
        else
        {
            obj_dialogue.SetActive(true);
            setText("txt_content", curBean.t_dialoguet);
        }

        //设置对话框方向
        RectTransform rect_dialogue = obj_dialogue.GetComponent<RectTransform>();
        RectTransform rect_text = getComponent<RectTransform>("txt_content");
        // Zero puts the box at x = -222 facing normally. Any other value mirrors it with a 180
        // degree turn about y and moves it to x = 222.
        if (curBean.dialogueDir == 0)
        {
            rect_dialogue.localEulerAngles = Vector3.zero;
            rect_dialogue.anchoredPosition = new Vector2(-222f, 0);

            rect_text.localEulerAngles = Vector3.zero;
        }
        else
        {
            rect_dialogue.localEulerAngles = new Vector3(0, 180, 0);
            rect_dialogue.anchoredPosition = new Vector2(222f, 0);

            rect_text.localEulerAngles = new Vector3(0, 180, 0);
        }

        //设置点击屏幕
        setGameobjectActive("obj_continue", curBean.t_clickSkip == 1);

        //设置箭头
        SetArrowDir();
    }

    //设置箭头朝向
    void SetArrowDir()
    {
        // No arrow for steps without t_arrowPoint or whose control was not found.
        if ((string.IsNullOrEmpty(curBean.t_arrowPoint)) || (obj_ui == null))
        {
            obj_arrow.SetActive(false);
            return;
        }

        string pointStr = curBean.t_arrowPoint;
        int[] points = SplitStringToIntArr(pointStr);
        // A malformed point returns here, and SplitStringToIntArr has already hidden the arrow.
        if (points == null)
            return;

        obj_arrow.SetActive(true);

        // Parented to the control so the point is an offset from it. This is why the arrow must be
        // taken back before the control is returned.
        obj_arrow.transform.SetParent(obj_ui.transform);
        RectTransform arrowrt = obj_arrow.GetComponent<RectTransform>();
        arrowrt.anchoredPosition = new Vector2(points[0], points[1]);

        Vector3 rot = Vector3.zero;

        // 0 keeps the default rotation and 1 turns it 180 degrees; 2 and 3 turn it -90 and 90
        // about z. Other values keep zero.
        switch (curBean.t_arrowDir)
        {
            case 0:
                rot = Vector3.zero;
                break;
            case 1:
                rot = new Vector3(0, 0, 180);
                break;
            case 2:
                rot = new Vector3(0, 0, -90);
                break;
            case 3:
                rot = new Vector3(0, 0, 90);
                break;
        }
        arrowrt.localEulerAngles = rot;
    }

    /// <summary>
    /// Runs when the borrowed control's original parent is destroyed. The timer is cancelled so the
    /// step cannot advance, and the arrow is rescued before the control is destroyed through Res.
    /// The window is hidden with the index unchanged.
    /// </summary>
    void OnDestroyUI()
    {
        cancelDelayCall(timerId);

        //删除时将箭头从界面中移除
        if (obj_arrow != null)
        {
            obj_arrow.transform.SetParent(mInterface.transform);
        }

        //删除时销毁被引导的界面
        if (obj_ui != null)
        {
            SingletonTemplate<Res>.Singleton.destroy(obj_ui);
        }

        if (mInterface != null)
        {
            mInterface.gameObject.SetActive(false);
        }
    }

    //单点地图引导
    void MapGuide()
    {
        // t_mapPoint holds one "(x,y)" tile.
        string pointStr = curBean.t_mapPoint;

        int[] points = SplitStringToIntArr(pointStr);
        if (points == null)
            return;

        if (mActor == null)
        {
            // Cached once and reused by the map and bomb-area updates.
            mActor = SingletonTemplate<PlayerManager>.Singleton.MainPlayer;
        }

        //产生特定效果
        Vector3 pointpos = SingletonTemplate<MapManager>.Singleton.PointToPosition(points[0], points[1]);
        obj_point = SingletonTemplate<Res>.Singleton.InstantiateModel("ring_effect");
        obj_point.transform.position = pointpos;

        //产生箭头提示
        targetMapPoint = new MapPoint(points[0], points[1]);
        MapPoint currentPoint = SingletonTemplate<MapManager>.Singleton.PositionToPoint(mActor.TransformExt.position);

        arrawEffect = SingletonTemplate<Res>.Singleton.InstantiateModel("guideArrow_effect");

        int offsetx = currentPoint.x - targetMapPoint.x;    // > 0  在目标之下     < 0  在目标之上
        int offsety = currentPoint.y - targetMapPoint.y;    // > 0  在目标之右     < 0  在目标之左

        GuideArrowEffect guideArrow = arrawEffect.GetComponent<GuideArrowEffect>();

        // The arrow points along the axis with the larger gap, and ties go to y. Example: a player
        // at (5,3) with a target at (2,4) gives offsets 3 and -1, so the x branch turns the arrow
        // to -90 and Init gets 3.
        if (Mathf.Abs(offsetx) > Mathf.Abs(offsety))
        {
            //x差距大，朝向左右

            if (offsetx > 0)
            {
                //在右边,向左
                arrawEffect.transform.localEulerAngles = new Vector3(0, -90, 0);
            }
            else
            {
                //在左边，向右
                arrawEffect.transform.localEulerAngles = new Vector3(0, 90, 0);
            }


            guideArrow.Init(Mathf.Abs(offsetx));
        }
        else
        {
            //y差距大，朝向上下

            if (offsety > 0)
            {
                //在上方，向下
                arrawEffect.transform.localEulerAngles = new Vector3(0, 0, 0);
            }
            else
            {
                //在下方，向上
                arrawEffect.transform.localEulerAngles = new Vector3(0, 180, 0);
            }

            guideArrow.Init(Mathf.Abs(offsety));
        }

        // The arrow starts on the player's tile, not on the target's.
        guideArrow.transform.position = SingletonTemplate<MapManager>.Singleton.PointToPosition(currentPoint);
    }

    //单点地图引导更新
    void MapGuideUpdate()
    {
        // If the player is missing, it is fetched and the check waits a frame.
        if (mActor == null)
        {
            mActor = SingletonTemplate<PlayerManager>.Singleton.MainPlayer;
            return;
        }

        // The step counts as done only when the player stands on the target tile. The ring and
        // arrow effects are destroyed before the step advances, so a next map step keeps its own.
        if (SingletonTemplate<MapManager>.Singleton.WorldPointEqualsMapPoint(mActor.TransformExt.position, targetMapPoint))
        {
            if (obj_point != null)
            {
                SingletonTemplate<Res>.Singleton.destroy(obj_point);
            }
            if (arrawEffect != null)
            {
                SingletonTemplate<Res>.Singleton.destroy(arrawEffect);
            }

            FinishedStep(null);
        }
    }


    //传入VECTOR 字符串 分隔得到数组
    int[] SplitStringToIntArr(string s)
    {
        // "(3,7)" becomes "3,7" and then 3 and 7. Parts that fail TryParse become 0, and parts
        // after the second are ignored.
        s = s.Replace("(", string.Empty);
        s = s.Replace(")", string.Empty);
        string[] pointspliters = s.split(',');

        if (pointspliters.Length < 2)
        {
            // Hides the UI arrow on any bad string, also when called for map points.
            obj_arrow.SetActive(false);

            return null;
        }

        System.Int32 pointx = 0;
        System.Int32.TryParse(pointspliters[0], out pointx);
        System.Int32 pointy = 0;
        System.Int32.TryParse(pointspliters[1], out pointy);

        return new int[2] { pointx, pointy };
    }

    /// <summary>
    /// 多点地图引导
    /// </summary>
    void MapPointsGuide()
    {
        // Built fresh for each multi-point step. t_mapPoint lists tiles separated by ';', for
        // example "(1,2);(4,5)".
        mapPoints = new Dictionary<MapPoint, GameObject>();
        tempDestroyPoints = new List<MapPoint>();

        string[] allPointStr = curBean.t_mapPoint.split(';');
        foreach (string s in allPointStr)
        {
            int[] points = SplitStringToIntArr(s);
            // Bad entries are skipped. If none is valid, the map stays empty and the next update
            // finishes the step at once.
            if (points == null)
                continue;

            Vector3 pointpos = SingletonTemplate<MapManager>.Singleton.PointToPosition(points[0], points[1]);
            GameObject effect = SingletonTemplate<Res>.Singleton.InstantiateModel("ring_effect");
            effect.transform.position = pointpos;

            MapPoint newPoint = new MapPoint(points[0], points[1]);

            mapPoints.Add(newPoint, effect);
        }
    }


    /// <summary>
    /// 多点地图引导更新
    /// </summary>
    void MapPointsGuideUpdate()
    {
        if (mActor == null)
        {
            mActor = SingletonTemplate<PlayerManager>.Singleton.MainPlayer;
            return;
        }

        bool isRemove = false;

        // Removals wait for the end of the scan, because a Dictionary cannot be changed while it
        // is being enumerated.
        foreach (KeyValuePair<MapPoint, GameObject> kv in mapPoints)
        {
            if (SingletonTemplate<MapManager>.Singleton.WorldPointEqualsMapPoint(mActor.TransformExt.position, kv.Key) && kv.Value != null)
            {
                SingletonTemplate<Res>.Singleton.destroy(kv.Value);//销毁当前点

                isRemove = true;
                tempDestroyPoints.Add(kv.Key);
            }
        }

        //移除已经到达过的地图点
        if (isRemove)
        {
            foreach (MapPoint p in tempDestroyPoints)
            {
                mapPoints.Remove(p);
            }

            tempDestroyPoints.Clear();
        }


        if (mapPoints.Count == 0)
        {
            FinishedStep(null);
        }
    }

    /// <summary>
    /// 移动区域外
    /// </summary>
    void MoveToBombAreaOutside()
    {
        if (mActor == null)
        {
            mActor = SingletonTemplate<PlayerManager>.Singleton.MainPlayer;
        }
        MapPoint currentPoint = SingletonTemplate<MapManager>.Singleton.PositionToPoint(mActor.TransformExt.position);
        // The target is two rows further along y from the player's tile. The joystick is held Down
        // until the player passes it.
        currentPoint.y += 2;

        playerMoveToTarget = currentPoint;

        playerMoveTotarget = true;

        SingletonTemplate<JoystickManager>.Singleton.OtherConsole(JoystickDirection.Down, true);
    }

    /// <summary>
    /// 移动区域外检测
    /// </summary>
    void MoveToBombAreaOutsideUpdate()
    {
        if (playerMoveToTarget == null)
        {
            return;
        }
        MapPoint currentPoint = SingletonTemplate<MapManager>.Singleton.PositionToPoint(mActor.TransformExt.position);
        // Strictly greater: starting on row 5 the target is 7, and the joystick is released on row
        // 8. Releasing does not finish the step; that is left to the other triggers.
        if (currentPoint.y > playerMoveToTarget.y)
        {
            SingletonTemplate<JoystickManager>.Singleton.OtherConsole(JoystickDirection.Center, false);
            playerMoveTotarget = false;
            return;
        }

    }


    public override void onUpdate(float deltaTime)
    {
        base.onUpdate(deltaTime);

        // With t_clickSkip 1, any mouse-down or tap anywhere ends the step.
        if (Input.GetMouseButtonDown(0) && curBean.t_clickSkip == 1)
        {
            FinishedStep(null);
        }

        // Map steps are polled every frame: type 2 waits for one tile, and type 3 waits for all
        // listed tiles.
        if (curBean.t_type == 2)
        {
            MapGuideUpdate();
        }
        else if (curBean.t_type == 3)
        {
            MapPointsGuideUpdate();
        }

        //炸弹区域外更新
        if (playerMoveTotarget)
            MoveToBombAreaOutsideUpdate();
    }
}
