/*
 * Drives an eight-way touch joystick. The first new touch on the configured half of the screen
 * becomes the ring centre, and that finger is tracked by fingerId. Its offset from the centre,
 * clamped to joystickSize, positions thumb_bg and selects a direction by angle. A direction change
 * updates curDir and the arrow, then sends a movement vector to the DirJoysticManager singleton,
 * whose Update runs every frame while the direction is not Center. JoyStop and JoyResume events
 * from the GED dispatcher pause and resume all of this.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

/// <summary>
/// 定点动态摇杆
/// </summary>
public class JoytickStaticDynamic : MonoBehaviour
{
    public CanvasScaler mCanvasSclaer;

    public RectTransform thumb;

    /// <summary>
    /// Set to the clamped offset from the press point and tweened back to zero on release; the
    /// dead-zone and angle tests read it back.
    /// </summary>
    public RectTransform thumb_bg;
    public RectTransform joystick_bg;
    //屏幕像素与UI坐标的转换比例
    private float widthTime = 1;
    private float heightTime = 1;

    //UI坐标原点
    private Vector2 uiOrigin;

    //拇指回归坐标
    private Vector2 thumbOrigin;

    //动态8向摇杆接触范围的半径
    public int joystickSize = 56;

    //当前位置
    private Vector2 curThumbPos;

    //是否启用
    private bool isAction = false;

    //当前方向
    private JoystickDirection curDir;
    //箭头控制器
    public ArrawSetting arraw;

    /// <summary>
    /// Anchors whose positions SetJoystickPos uses as the thumb's home on each side.
    /// </summary>
    public Transform leftPos;
    public Transform rightPos;

    /// <summary>
    /// Picks which screen half OnClickDown accepts; set by SetJoystickPos.
    /// </summary>
    private bool isLeft = true;

    /// <summary>
    /// While true, Update returns at once, so the DirJoysticManager pump stops too.
    /// </summary>
    private bool isStop = false;



    //触控Id
    int curTouchFingerId=0;
    private void Awake()
    {
       SingletonTemplate<GED>.Singleton.ED.addListener((uint)ClientEvent.JoyStop,Stop);
       SingletonTemplate<GED>.Singleton.ED.addListener((uint)ClientEvent.JoyResume,Resume);    
    }
    private void Start()
    {
        mCanvasSclaer = WindowManager.mCanvasScaler;

        //画布大小
        float cWidth = mCanvasSclaer.referenceResolution.x;
        float cHeight = mCanvasSclaer.referenceResolution.y;
        //屏幕大
        int sWidth = Screen.width;
        int sHeight = Screen.height;

        //UI宽高比缩放
        float matchs = mCanvasSclaer.matchWidthOrHeight;
        float aspect = sWidth / (float)sHeight;
        float changeW = cWidth / aspect;
        float changeH = cHeight * aspect;
        cWidth = cWidth + (changeH - cWidth) * matchs;
        // matchWidthOrHeight 0 keeps the reference width and rescales the height to the screen
        // aspect; 1 does the reverse. For example, 1280x720 on 2400x1080 with match 1 gives
        // 1600x720 and a ratio of 1.5.
        cHeight = cHeight + (changeW - cHeight) * (1 - matchs);

        //计算屏幕与界面的倍率
        widthTime = sWidth / cWidth;
        heightTime = sHeight / cHeight;

        

        //计算UI原点
        uiOrigin = new Vector2(-cWidth / 2, cHeight / 2);
    }
    private void Update()
    {

        if(isStop)
            return;
        if (Input.touchCount > 0)
        {
            Touch[] touches = Input.touches;
            //如果上次接受到触摸，且这次接触到多点触摸，判定是否是上次的点
            if (isAction)
            {
                // A default Touch marks not found: when the tracked fingerId is absent from this
                // frame's touches, the Equals check fails and neither drag nor release runs.
                Touch t=new Touch();
                foreach (var item in touches)
                {
                    if(item.fingerId==curTouchFingerId)
                    {
                        t=item;
                        break;
                    }
                }

                
                if(!t.Equals(new Touch()))
                {
                    // Ended or Canceled releases the stick; any other phase, Stationary included,
                    // re-runs OnDrag with the current position.
                    if(t.phase==TouchPhase.Ended || t.phase==TouchPhase.Canceled)
                    {
                        OnClickUp();
                    }
                    else
                    {
                        OnDrag(t.position);
                    }
                }
                
            }
            else
            {
                // Only Began touches are tried, in array order. The first one that OnClickDown
                // accepts (isAction becomes true) is tracked, and touches on the other half are
                // passed over.
                foreach (var touch in touches)
                {
                    //当有点击事件时就执行，这里有多点，只是处理最开始的                                               
                    if (touch.phase==TouchPhase.Began)
                    {
                        OnClickDown(touch.position);
                        if (isAction)
                        {
                            curTouchFingerId = touch.fingerId;
                            break;
                        }
                    }
               }
            }

        }
        else
        {
            if (isAction)
            {
                OnClickUp();
            }
        }

        if (curDir != JoystickDirection.Center)
        {

            SingletonTemplate<DirJoysticManager>.Singleton.Update();



        }
    }

    /// <summary>
    /// Screen.width / 2 is integer division, so a press exactly on that column passes both the left
    /// and the right test. An accepted press becomes the ring centre in curThumbPos, and the thumb
    /// jumps there after DOKill(true) finishes any return tween.
    /// </summary>
    private void OnClickDown(Vector2 scrPos)
    {
        //不在摇杆所在半屏则返回
        if (isLeft)
        {
            if(scrPos.x > Screen.width / 2)
            {
                return;
            }
        }
        else
        {
            if(scrPos.x < Screen.width / 2)
            {
                return;
            }
        }
        thumb.DOKill(true);
        isAction = true;

        Vector2 uiPos = ScreenToUIPos(scrPos);
        thumb.anchoredPosition = uiPos;
        curThumbPos = uiPos;
    }

    /// <summary>
    /// Both 0.1 s tweens are preceded by DOKill(true), so earlier tweens snap to their ends first.
    /// Center runs only when a direction is active, so no redundant zero vector is sent.
    /// </summary>
    private void OnClickUp()
    {
        thumb.DOKill(true);
        thumb.DOAnchorPos(thumbOrigin, .1f);

        thumb_bg.DOKill(true);
        thumb_bg.DOAnchorPos(Vector2.zero, .1f);

        isAction = false;

        
        if (curDir != JoystickDirection.Center)
            Center();
    }

    private void OnDrag(Vector2 scrPos)
    {
        if (!isAction)
        {
            return;
        }

        //计算当前UI坐标
        Vector2 dragUIPos = ScreenToUIPos(scrPos);

        // The offset from the press point is capped at joystickSize, so thumb_bg never leaves the
        // ring.
        float distance = Vector2.Distance(dragUIPos, curThumbPos);
        // Example: with a press at (0, 0) and the finger at (100, 0), distance 100 exceeds 56, so
        // thumb_bg goes to (56, 0); at (30, 0) it goes to (30, 0). At distance 0 normalized is
        // zero, so thumb_bg stays centred.
        Vector2 dir = (dragUIPos-curThumbPos).normalized;
        if (distance > joystickSize)
        {
            thumb_bg.anchoredPosition = dir * joystickSize;
        }
        else
        {
            thumb_bg.anchoredPosition = dir * distance;
        }

        //中心位置小范围不作处理
        float posX = thumb_bg.anchoredPosition.x;
        float posY = thumb_bg.anchoredPosition.y;

        // joystickSize / 2 is integer division, 28 for 56, which squares to 784. The test is per
        // axis, so the dead zone is a 56-unit square; inside it the direction returns to Center
        // while the finger is still down.
        float deadZone2 = joystickSize / 2;
        deadZone2 *= deadZone2;
        float posX2 = posX * posX;
        float poxY2 = posY * posY;
        if (posX2 < deadZone2 && poxY2 < deadZone2)
        {
            if (curDir != JoystickDirection.Center)
                Center();
            return;
        }

        // Atan2 takes x first, so the angle is measured from +y and shifted into 0..360. Up (0,
        // 40) gives 180; right (40, 0) gives 270; left gives 90; down gives 0 or 360; (30, 30)
        // gives 225, UpRight.
        float angle = Mathf.Atan2(posX, posY) * 180 / Mathf.PI + 180;
        //向下
        if (angle < 22.5 || angle >= 337.5)
        {
            if (curDir != JoystickDirection.Down)
                Down();
        }
        //向右下
        else if (angle < 337.5 && angle >= 292.5)
        {
            if (curDir != JoystickDirection.DownRight)
                DownRight();
        }
        //向右
        else if (angle < 292.5 && angle >= 247.5)
        {
            if (curDir != JoystickDirection.Right)
                Right();
        }
        //向右上
        else if (angle < 247.5 && angle >= 202.5)
        {
            if (curDir != JoystickDirection.UpRight)
                UpRight();
        }
        //向上
        else if (angle < 202.5 && angle >= 157.5)
        {
            if (curDir != JoystickDirection.Up)
                Up();
        }
        //向左上
        else if (angle < 157.5 && angle >= 112.5)
        {
            if (curDir != JoystickDirection.UpLeft)
                UpLeft();
        }
        //向左
        else if (angle < 112.5 && angle >= 67.5)
        {
            if (curDir != JoystickDirection.Left)
                Left();
        }
        //向左下
        if (angle < 67.5 && angle >= 22.5)
        {
            if (curDir != JoystickDirection.DownLeft)
                DownLeft();
        }
    }
    #region 方向判定
    /// <summary>
    /// 居中
    /// </summary>
    private void Center()
    {
        // curDir is set before SetArrow receives it; Center hides the arrow and sends a zero
        // vector.
        curDir = JoystickDirection.Center;
        arraw.SetArrow(curDir);
        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(Vector3.zero);
    }

    /// <summary>
    /// 左
    /// </summary>    
    private void Left()
    {
        curDir = JoystickDirection.Left;
        arraw.SetArrow(curDir);
        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(new Vector3(-1, 0, 0));
    }
    /// <summary>
    /// 右
    /// </summary>
    private void Right()
    {
        curDir = JoystickDirection.Right;
        arraw.SetArrow(curDir);
        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(new Vector3(1, 0, 0));
    }
    /// <summary>
    /// 上
    /// </summary>
    private void Up()
    {
        curDir = JoystickDirection.Up;
        arraw.SetArrow(curDir);
        // Up sends -z and Down +z. The diagonals use 0.5 on both axes, so their length is about
        // 0.71, not 1.
        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(new Vector3(0, 0, -1));
    }
    /// <summary>
    /// 下
    /// </summary>
    private void Down()
    {
        curDir = JoystickDirection.Down;
        arraw.SetArrow(curDir);
        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(new Vector3(0, 0, 1));
    }

    //左上
    private void UpLeft()
    {
        curDir = JoystickDirection.UpLeft;
        arraw.SetArrow(curDir);
        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(new Vector3(-0.5f, 0, -0.5f));
    }
    /// <summary>
    /// 右上
    /// </summary>
    private void UpRight()
    {
        curDir = JoystickDirection.UpRight;
        arraw.SetArrow(curDir);
        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(new Vector3(0.5f, 0, -0.5f));
    }
    /// <summary>
    /// 左下
    /// </summary>
    private void DownLeft()
    {
        curDir = JoystickDirection.DownLeft;
        arraw.SetArrow(curDir);
        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(new Vector3(-0.5f, 0, 0.5f));
    }
    /// <summary>
    /// 右下
    /// </summary>
    private void DownRight()
    {
        curDir = JoystickDirection.DownRight;
        arraw.SetArrow(curDir);
        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(new Vector3(0.5f, 0, 0.5f));
    }
    /// <summary>
    /// 屏幕坐标转UI坐标
    /// </summary>
    private Vector2 ScreenToUIPos(Vector2 scrPos)
    {
        // Divides by the pixel ratios and offsets by half the UI size, so the screen centre maps
        // to (0, 0) and the bottom-left corner to (-cWidth / 2, -cHeight / 2).
        float x = scrPos.x / widthTime;
        float y = scrPos.y / heightTime;
        return new Vector2(x + uiOrigin.x, y - uiOrigin.y);
    }

    #endregion


    /// <summary>
    /// 左右摇杆转换
    /// </summary>
    /// <param name="isLeft"></param>
    public void SetJoystickPos(bool isLeft)
    {
        Transform joystickPos = isLeft ? this.leftPos : this.rightPos;
        // The thumb is zeroed under the chosen anchor, then moved to the anchor's parent with its
        // world position kept, so its anchoredPosition there becomes thumbOrigin. Start never sets
        // thumbOrigin, so releases return to (0, 0) until this is called.
        thumb.SetParent(joystickPos);
        thumb.anchoredPosition3D=Vector3.zero;
        thumb.SetParent(thumb.parent.parent);
        thumbOrigin=thumb.anchoredPosition;
        this.isLeft = isLeft;
    }

    /// <summary>
    /// Repeated Stop events are ignored. A press with an active direction is released first; a
    /// press resting in the dead zone keeps isAction set and is tracked again after Resume.
    /// </summary>
    private void Stop(BaseEvent e)
    {
        if(isStop)
            return;

        if(curDir!=JoystickDirection.Center)
        {
            OnClickUp();
        }
        isStop=true;
    }

    private void Resume(BaseEvent e)
    {
        isStop=false;
    }
    private void OnDestroy()
    {
       SingletonTemplate<GED>.Singleton.ED.removeListener((uint)ClientEvent.JoyStop,Stop);
       SingletonTemplate<GED>.Singleton.ED.removeListener((uint)ClientEvent.JoyResume,Resume);    
    }
    /// <summary>
    /// Holds one slot transform per direction; point1 is shown for diagonals and point2 for the
    /// four straight directions.
    /// </summary>
    [Serializable]
    public class ArrawSetting
    {
        public RectTransform arrow;
        public RectTransform left;
        public RectTransform right;
        public RectTransform up;
        public RectTransform down;

        public RectTransform upLeft;
        public RectTransform upRight;
        public RectTransform downLeft;
        public RectTransform downRight;
        public UIImage point1;
        public UIImage point2;

        /// <summary>
        /// SetActive is called only when the state changes. For a direction, the arrow is
        /// reparented under that slot with its local position and rotation zeroed, so the slot's
        /// placement orients it.
        /// </summary>
        public void SetArrow(JoystickDirection dir)
        {
            if (dir == JoystickDirection.Center)
            {
                if (arrow.gameObject.activeSelf)
                {
                    arrow.gameObject.SetActive(false);
                }
            }
            else
            {
                if (!arrow.gameObject.activeSelf)
                {
                    arrow.gameObject.SetActive(true);
                }
                RectTransform parent = null;
                switch (dir)
                {
                    case JoystickDirection.Down:
                        {
                            parent = down;
                            point1.enabled = false;
                            point2.enabled = true;
                            break;
                        }

                    case JoystickDirection.Left:
                        {
                            parent = left;
                            point1.enabled = false;
                            point2.enabled = true;
                            break;
                        }
                    case JoystickDirection.Right:
                        {
                            parent = right;
                            point1.enabled = false;
                            point2.enabled = true;
                            break;
                        }
                    case JoystickDirection.Up:
                        {
                            parent = up;
                            point1.enabled = false;
                            point2.enabled = true;
                            break;
                        }
                    case JoystickDirection.DownLeft:
                        {
                            parent = downLeft;
                            point1.enabled = true;
                            point2.enabled = false;
                            break;
                        }
                    case JoystickDirection.DownRight:
                        {
                            parent = downRight;
                            point1.enabled = true;
                            point2.enabled = false;
                            break;
                        }
                    case JoystickDirection.UpLeft:
                        {
                            parent = upLeft;
                            point1.enabled = true;
                            point2.enabled = false;
                            break;
                        }
                    case JoystickDirection.UpRight:
                        {
                            parent = upRight;
                            point1.enabled = true;
                            point2.enabled = false;
                            break;
                        }
                }
                arrow.SetParent(parent);
                arrow.anchoredPosition3D = Vector3.zero;
                arrow.localEulerAngles = Vector3.zero;
            }
        }
    }
}
