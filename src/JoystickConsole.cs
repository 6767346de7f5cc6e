/*
 * A four-way on-screen joystick driven by pointer events. Start looks up the arrow parts and takes
 * the sprites for the off and lit arrow states from the left and right arrows. It then converts
 * the radii into screen pixels. A press picks a direction from the arrow that was hit, and a drag
 * picks one from the pointer's angle around the thumb center. Each change lights one arrow and
 * sends a unit vector through DirJoysticManager. tempDir holds the last direction sent, so
 * repeated events with the same direction send nothing. JoyStop and JoyResume events freeze and
 * release drag input.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class JoystickConsole : EventTrigger
{
    #region 角度

    Camera mCamera;

    RectTransform joystick;
    RectTransform thumb;
    RectTransform maskPoint;
    RectTransform left;
    RectTransform right;
    RectTransform up;
    RectTransform down;
    Image img_left;
    Image img_right;
    Image img_up;
    Image img_down;

    Image curActiveImage;

    /// <summary>
    /// joystickRadius and ignoreRadiuse start in UI units, and SetRadius overwrites both with
    /// screen-pixel distances. rawJoystickRadius keeps the radius in UI units.
    /// </summary>
    int joystickRadius = 200;
    int rawJoystickRadius = 200;
    int ignoreRadiuse = 55;
    float offectMaxDis = 40;
    Vector2 joystickPos;

    float screenUIScale;

    JoystickDirection curDir = JoystickDirection.Center;
    #endregion
    
    void Awake()
    {
        SingletonTemplate<GED>.Singleton.ED.addListener((uint)ClientEvent.JoyStop, Stop);
        SingletonTemplate<GED>.Singleton.ED.addListener((uint)ClientEvent.JoyResume, Resume);
    }

    void Start()
    {
        UIInterface inter = GetComponent<UIInterface>();
        thumb = inter.getComponent<RectTransform>("obj_thumb");
        maskPoint = inter.getComponent<RectTransform>("obj_maskPoint");
        left = inter.getComponent<RectTransform>("obj_leftArraw");
        right = inter.getComponent<RectTransform>("obj_rightArraw");
        up = inter.getComponent<RectTransform>("obj_upArraw");
        down = inter.getComponent<RectTransform>("obj_downArraw");
        img_left = left.GetComponent<Image>();
        img_right = right.GetComponent<Image>();
        img_up = up.GetComponent<Image>();
        img_down = down.GetComponent<Image>();
        // The prefab's left arrow holds the off sprite and its right arrow holds the lit sprite.
        // The right arrow is switched off right after its sprite is read.
        dis = img_left.sprite;
        active = img_right.sprite;
        DisArrowImage(img_right);


        joystick = GetComponent<RectTransform>();
        joystickPos = joystick.anchoredPosition;

        mCamera = SingletonTemplate<WindowManager>.Singleton.UICamera;

        SetRadius();
    }

    void SetRadius()
    {
        Vector3 centerObjPos = GetCenterPoint();

        // Half the joystick width minus 10 UI units; for example, a width of 420 gives 200.
        rawJoystickRadius = (int)joystick.sizeDelta.x / 2 - 10;
        // The marker is placed that many UI units left of center, and its screen distance from the
        // thumb center gives the radius in pixels.
        maskPoint.anchoredPosition = new Vector2(-rawJoystickRadius, 0);
        Vector2 screenPoint = mCamera.WorldToScreenPoint(maskPoint.position);
        joystickRadius = Mathf.Abs((int)(centerObjPos.x - screenPoint.x));

        // This reuses the UI-unit value 55 of ignoreRadiuse before overwriting it with pixels, so
        // SetRadius works correctly only once.
        maskPoint.anchoredPosition = new Vector2(-ignoreRadiuse, 0);
        screenPoint = mCamera.WorldToScreenPoint(maskPoint.position);
        ignoreRadiuse = Mathf.Abs((int)(centerObjPos.x - screenPoint.x));

        // Converts screen pixels back to UI units; for example, a raw radius of 200 over a pixel
        // radius of 100 gives 2.
        screenUIScale = (float)rawJoystickRadius / (float)joystickRadius;
    }

    Vector2 GetCenterPoint()
    {
        return WorldToPoint(thumb.position);
    }

    Vector2 WorldToPoint(Vector3 position)
    {
        return mCamera.WorldToScreenPoint(position);
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        string clickObjName = eventData.pointerCurrentRaycast.gameObject.name;

        Vector3 centerObjPos = GetCenterPoint();
        float checkToObjDis = Vector2.Distance(eventData.pressPosition, centerObjPos);

        // A press inside the dead zone goes to center and sends a zero direction only if the
        // direction changed.
        if (checkToObjDis < ignoreRadiuse)
        {
            curDir = JoystickDirection.Center;
            if (tempDir != curDir)
                OnClickCenter();
            tempDir = curDir;
            return;
        }
        else if (checkToObjDis > joystickRadius)
            return;

        // Hits on anything other than an arrow leave curDir as it was. The arrow handlers run even
        // when the direction is unchanged, and before curDir is set.
        switch (clickObjName)
        {
            case "obj_leftArraw":
                OnClickLeft();
                curDir = JoystickDirection.Left;
                break;
            case "obj_rightArraw":
                OnClickRight();
                curDir = JoystickDirection.Right;
                break;
            case "obj_upArraw":
                OnClickUp();
                curDir = JoystickDirection.Up;
                break;
            case "obj_downArraw":
                OnClickDown();
                curDir = JoystickDirection.Down;
                break;
        }

        // TweenerJoystick also sets tempDir, so this is where a press records its direction.
        TweenerJoystick(eventData.pressPosition);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        curDir = JoystickDirection.Center;
        tempDir = curDir;
        // Releasing always returns the joystick to its original position over 0.2 s and sends a
        // zero direction.
        joystick.DOAnchorPos(joystickPos, 0.2f);
        OnClickCenter();
    }

    public override void OnDrag(PointerEventData eventData)
    {
        // While stopped, drags only force the joystick to center. Presses are not blocked by
        // isStop.
        if (isStop)
        {
            curDir = JoystickDirection.Center;
            if (tempDir != curDir)
                OnClickCenter();
            tempDir = curDir;
            return;
        }

        Vector3 centerObjPos = GetCenterPoint();
        Vector2 screenPos = eventData.position;
        float checkToObjDis = Vector2.Distance(screenPos, centerObjPos);

        if (checkToObjDis < ignoreRadiuse)
        {
            curDir = JoystickDirection.Center;
            if (tempDir != curDir)
                OnClickCenter();
            tempDir = curDir;
            return;
        }

        // The normalized offset is shifted by (-0.7, -0.7), which splits the circle into the four
        // quadrants along roughly the diagonals. A point straight right, (1, 0), becomes (0.3,
        // -0.7), which is Right. A point straight left, (-1, 0), becomes (-1.7, -0.7), which is
        // Left because x is below -1.4. Near the upper-right diagonal both are positive; the larger
        // one decides between Right and Up.
        Vector2 posB = screenPos - (Vector2)centerObjPos;
        posB = posB.normalized + new Vector2(-0.7f, -0.7f);

        if (posB.x > 0 && posB.y < posB.x)
        {
            curDir = JoystickDirection.Right;
            if (tempDir != curDir)
                OnClickRight();
        }
        else if (posB.y > 0 && posB.x <= posB.y)
        {
            curDir = JoystickDirection.Up;
            if (tempDir != curDir)
                OnClickUp();
        }
        else if (posB.x < -1.4f && posB.y < 0)
        {
            curDir = JoystickDirection.Left;
            if (tempDir != curDir)
                OnClickLeft();
        }
        else
        {
            // This covers the remaining bottom quadrant. Straight down, (0, -1), becomes (-0.7,
            // -1.7): x is not positive, y is not positive, and x is not below -1.4, so the result
            // is Down. Straight up, (0, 1), becomes (-0.7, 0.3) and is caught as Up above.
            curDir = JoystickDirection.Down;
            if (tempDir != curDir)
                OnClickDown();
        }
        tempDir = curDir;
    }

    void TweenerJoystick(Vector2 clickPoint)
    {
        // Returns without moving the joystick when the direction has not changed.
        if (tempDir == curDir)
            return;

        tempDir = curDir;
        Vector2 centerObjPos = GetCenterPoint();
        Vector2 finalPos = Vector3.zero;
        Vector2 clickDiffPos = clickPoint - centerObjPos;
        // The press offset is measured in screen pixels and scaled into the joystick's UI units.
        clickDiffPos *= screenUIScale;
        switch (curDir)
        {
            case JoystickDirection.Center:
                finalPos = thumb.anchoredPosition;
                break;
            case JoystickDirection.Left:
                finalPos = left.anchoredPosition;
                break;
            case JoystickDirection.Right:
                finalPos = right.anchoredPosition;
                break;
            case JoystickDirection.Up:
                finalPos = up.anchoredPosition;
                // If the joystick already sits more than offectMaxDis (40) UI units above or below
                // its rest position, it is not moved for Up. tempDir has still been updated.
                if(Mathf.Abs(joystick.anchoredPosition.y - joystickPos.y) > offectMaxDis)
                    return;
                break;
            case JoystickDirection.Down:
                finalPos = down.anchoredPosition;
                break;
        }
        // The joystick moves by the press offset minus the chosen part's anchored position. For
        // example, an arrow at (-150, 0) and a press offset of (-100, 0) move the joystick by
        // (+50, 0).
        clickDiffPos = joystick.anchoredPosition + clickDiffPos - finalPos;
        joystick.DOAnchorPos(clickDiffPos, 0.1f);
    }

    /// <summary>
    ///  亮起箭头
    /// </summary>
    void ActiveArrowImage(Image img)
    {
        // Dims the previous arrow first, so at most one arrow is lit at a time.
        if (curActiveImage != null)
        {
            DisArrowImage(curActiveImage);
        }
        img.sprite = active;
        img.color = Color.white;
        curActiveImage = img;
    }
    /// <summary>
    /// 关闭箭头
    /// </summary>
    void DisArrowImage(Image img)
    {
        img.sprite = dis;
        // An off arrow is tinted almost fully transparent, with alpha 0.005, rather than disabled.
        img.color = new Color(1, 1, 1, 0.005f);
    }

    void OnClickCenter()
    {
        // curActiveImage keeps pointing at the dimmed arrow, so the next ActiveArrowImage dims it
        // again, which does no harm.
        if (curActiveImage != null)
        {

            DisArrowImage(curActiveImage);
        }

        Vector3 dir = Vector3.zero;
        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(dir);
    }


    void OnClickLeft()
    {
        ActiveArrowImage(img_left);

        Vector3 dir = new Vector3(-1f, 0f, 0f);
        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(dir);

    }

    void OnClickRight()
    {
        ActiveArrowImage(img_right);
        Vector3 dir = new Vector3(1f, 0f, 0f);
        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(dir);

    }

    void OnClickUp()
    {
        ActiveArrowImage(img_up);
        // Up sends -z and Down sends +z.
        Vector3 dir = new Vector3(0f, 0f, -1f);
        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(dir);
    }

    void OnClickDown()
    {
        ActiveArrowImage(img_down);
        Vector3 dir = new Vector3(0f, 0f, 1f);
        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(dir);
    }

    void Update()
    {
        // While a direction is held, the player is asked each frame to enter Move, which covers
        // the player leaving that state, for example after being hurt.
        if (curDir != JoystickDirection.Center)
            SingletonTemplate<DirJoysticManager>.Singleton.Update();
    }

    Sprite dis;
    Sprite active;

    bool isStop;
    JoystickDirection tempDir = JoystickDirection.Center;

    /// <summary>
    /// Sends a zero direction once if a direction was active, then blocks drag input until Resume.
    /// </summary>
    void Stop(BaseEvent e)
    {
        curDir = JoystickDirection.Center;
        if (tempDir != curDir)
            OnClickCenter();
        tempDir = curDir;
        isStop = true;
    }

    void Resume(BaseEvent e)
    {
        isStop = false;
    }

    /// <summary>
    /// Moves the joystick onto the given anchor's position, then reparents it to the anchor's
    /// parent. It does nothing when the joystick is already a child of that anchor.
    /// </summary>
    public void SetJoystickPos(Transform parent)
    {
        if (transform.parent != parent)
        {
            transform.SetParent(parent);
            GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            transform.SetParent(parent.parent);
        }
    }

	/// <summary>
	/// Removes the two listeners registered in Awake.
	/// </summary>
	void OnDestroy()
	{
		SingletonTemplate<GED>.Singleton.ED.removeListener((uint)ClientEvent.JoyStop, Stop);
		SingletonTemplate<GED>.Singleton.ED.removeListener((uint)ClientEvent.JoyResume, Resume);
	}
}
