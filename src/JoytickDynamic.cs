/*
 * Drives a mouse-driven four-way joystick. A press on the left half of the screen starts a drag,
 * the thumb follows the pointer, and each frame's pointer movement, when large enough, picks Left,
 * Right, Up or Down. Start must run first, because it derives the screen-to-UI scale and origin
 * that every conversion uses. A direction change nudges joystick_bg and sends a unit vector to the
 * DirJoysticManager singleton, whose Update runs every frame while the direction is not Center.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 动态摇杆
/// </summary>
public class JoytickDynamic : MonoBehaviour
{
    public CanvasScaler mCanvasSclaer;

    public RectTransform thumb;

    public RectTransform thumb_bg;
    public RectTransform joystick_bg;
    //屏幕像素与UI坐标的转换比例
    private float widthTime = 1;
    /// <summary>
    /// Screen pixels per UI unit on each axis; both stay 1 until Start computes them.
    /// </summary>
    private float heightTime = 1;

    //UI坐标原点
    private Vector2 uiOrigin;

    //拇指回归坐标
    private Vector2 thumbOrigin;

    //摇杆接触范围的半径
    public int joystickSize = 56;

    //敏感度
    public float sensitivity = 0.1f;

    //是否启用
    private bool isAction = false;

    //当前方向
    private JoystickDirection curDir;

    //触控Id
    int curTouchFingerId = 0;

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
        // Example: with a 1280x720 reference on a 2400x1080 screen and match 1, aspect is 2.22 and
        // changeH is 1600, so the UI becomes 1600x720; with match 0 it becomes 1280x576. In both
        // cases the pixel ratio comes out 1.875 or 1.5 on each axis alike.
        cWidth = cWidth + (changeH - cWidth) * matchs;
        cHeight = cHeight + (changeW - cHeight) * (1 - matchs);

        //计算屏幕与界面的倍率
        widthTime = sWidth / cWidth;
        heightTime = sHeight / cHeight;

        //计算UI原点
        uiOrigin = new Vector2(-cWidth / 2, cHeight / 2);

        // Reparenting to this object's parent makes the thumb's anchoredPosition share that
        // parent's space, and the position at this moment is kept as the return point.
        thumb.SetParent(transform.parent);
        thumbOrigin = thumb.anchoredPosition;
    }
    private void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            OnClickUp();
        }
        if (Input.GetMouseButtonDown(0))
        {
            OnClickDown(Input.mousePosition);
        }
        // Also runs on the press frame, right after OnClickDown; Mouse X/Y give this frame's
        // pointer movement, not the offset from the press point.
        if (Input.GetMouseButton(0))
        {
            float mouseX = Input.GetAxis("Mouse X");
            float mouseY = Input.GetAxis("Mouse Y");
            OnDrag(new Vector2(mouseX, mouseY), Input.mousePosition);
        }

        if (curDir != JoystickDirection.Center)
        {

            SingletonTemplate<DirJoysticManager>.Singleton.Update();



        }
    }

    /// <summary>
    /// Screen.width / 2 is integer division; on the right half isAction stays false, so OnDrag
    /// ignores the whole press.
    /// </summary>
    private void OnClickDown(Vector2 scrPos)
    {
        //不是左半屏则返回
        if (scrPos.x > Screen.width / 2)
        {
            return;
        }
        thumb.DOKill(true);
        isAction = true;


        thumb.anchoredPosition = ScreenToUIPos(scrPos);
    }

    /// <summary>
    /// Runs on every release, even one begun on the right half, and always calls Center, so a zero
    /// vector is sent each time.
    /// </summary>
    private void OnClickUp()
    {
        thumb.DOAnchorPos(thumbOrigin, 0.2f);
        isAction = false;
        curDir = JoystickDirection.Center;
        Center();
    }

    private void OnDrag(Vector2 delta, Vector2 scrPos)
    {
        if (!isAction)
        {
            return;
        }

        //计算出point空间的偏移量
        Vector2 pointDelta = new Vector2(delta.x / widthTime, delta.y / heightTime);
        float distanceX = pointDelta.x * pointDelta.x;
        float distanceY = pointDelta.y * pointDelta.y;

        //计算当前UI坐标
        Vector2 dragUIPos = ScreenToUIPos(scrPos);
        thumb.anchoredPosition = dragUIPos;

        //中心位置小范围不作处理
        if (distanceX < 50 && distanceY < 50)
        {
            return;
        }

        // Below 50 squared units, about 7 UI units per frame on both axes, the direction is kept.
        // Otherwise the larger axis wins: a move of (12, 5) gives 144 against 25, so Right; ties
        // go to the vertical branch. A chosen direction persists after the pointer stops, until
        // release.
        if (distanceX > distanceY)
        {
            if (delta.x > 0)
            {
                if (curDir != JoystickDirection.Right)
                {
                    Right();
                }
                curDir = JoystickDirection.Right;
            }
            else
            {
                if (curDir != JoystickDirection.Left)
                {
                    Left();
                }
                curDir = JoystickDirection.Left;
            }
        }
        else
        {
            if (delta.y > 0)
            {
                if (curDir != JoystickDirection.Up)
                {
                    Up();
                }
                curDir = JoystickDirection.Up;
            }
            else
            {
                if (curDir != JoystickDirection.Down)
                {
                    Down();
                }
                curDir = JoystickDirection.Down;
            }
        }
    }
    #region 方向判定

    /// <summary>
    /// 屏幕坐标转UI坐标
    /// </summary>
    private Vector2 ScreenToUIPos(Vector2 scrPos)
    {
        // Example: for a 1280x720 UI on a 1920x1080 screen the ratio is 1.5, so screen (960, 540)
        // maps to (0, 0) and screen (0, 0) to (-640, -360).
        float x = scrPos.x / widthTime;
        float y = scrPos.y / heightTime;
        return new Vector2(x + uiOrigin.x, y - uiOrigin.y);
    }
    /// <summary>
    /// 居中
    /// </summary>
    private void Center()
    {
        joystick_bg.DOKill(true);
        joystick_bg.DOAnchorPos(Vector2.zero, .15f);
        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(Vector3.zero);
    }
    /// <summary>
    /// 左
    /// </summary>
    private void Left()
    {
        joystick_bg.DOKill(true);
        joystick_bg.DOAnchorPos(new Vector2(56, 0), .15f);
        // Left and Right send -1 and +1 on x, Up and Down send +1 and -1 on z; y is always 0. The
        // background moves 56 units opposite to the chosen direction.
        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(new Vector3(-1, 0, 0));
    }
    /// <summary>
    /// 右
    /// </summary>
    private void Right()
    {
        joystick_bg.DOKill(true);
        joystick_bg.DOAnchorPos(new Vector2(-56, 0), .15f);
        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(new Vector3(1, 0, 0));
    }
    /// <summary>
    /// 上
    /// </summary>
    private void Up()
    {
        joystick_bg.DOKill(true);
        joystick_bg.DOAnchorPos(new Vector2(0, -56), .15f);

        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(new Vector3(0, 0, 1));
    }
    /// <summary>
    /// 下
    /// </summary>
    private void Down()
    {
        joystick_bg.DOKill(true);
        joystick_bg.DOAnchorPos(new Vector2(0, 56), .15f);
        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(new Vector3(0, 0, -1));
    }
    #endregion
}
