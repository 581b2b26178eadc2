using System.Collections;
using System.Runtime.InteropServices;
using UnityEngine;

public class MousePositionExample : MonoBehaviour
{
    void Awake()
    {
        // The right-button nudge moves one pixel per frame, so at 144 fps the cursor drifts about
        // 144 pixels per second.
        Application.targetFrameRate = 144;
    }

    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            // Random.Range on ints excludes the maximum, which gives 0..Screen.width-1 and
            // 0..Screen.height-1. These are applied as desktop coordinates.
            Point randomMousePosition = new Point(Random.Range(0, Screen.width), Random.Range(0, Screen.height));
            MouseUtils.SetSystemMousePos(randomMousePosition);
        }
        else if (Input.GetMouseButton(1))
        {
            // Move the mouse to the right one pixel at a time.
            Point mousePosition = MouseUtils.GetSystemMousePos();
            mousePosition.x++;
            MouseUtils.SetSystemMousePos(mousePosition);
        }

        if (Input.GetKeyUp(KeyCode.B)) // Set the mouse to - non-fixedupdate relative move (with better precision compared to unconstrained)
        {
            MouseUtils.SetRelativeMousePosConstrained(new Point(100, 50));
        }

        if (Input.GetKeyUp(KeyCode.N)) // Set the mouse to - nonfixedupdate relative move unconstrained
        {
            StartCoroutine(MouseUtils.SetRelativeMousePosUnconstrained(new Point(Screen.width - 200, 10)));
        }
    }

    void OnGUI()
    {
        GUI.Label(new Rect(10, 10, 800, 800), "Click the left mouse button to move the mouse to a random point. \nHold the right mouse button to move the mouse to the right.");
        Point mousePosition = MouseUtils.GetSystemMousePos();
        GUI.Label(new Rect(10, 100, 400, 200), "Screen X: " + mousePosition.x.ToString() + " Y: " + mousePosition.y.ToString() + "\nWindow X: " + Input.mousePosition.x + " Y: " + Input.mousePosition.y + " Z: " + Input.mousePosition.z);
    }
}

/// <summary>
/// Filled by GetCursorPos as a Win32 POINT, so the two int fields must stay in x, y order.
/// </summary>
public struct Point
{
    public int x;
    public int y;

    public Point(int x, int y)
    {
        this.x = x;
        this.y = y;
    }

    public static Point operator +(Point point1, Point point2)
    {
        return new Point(point1.x + point2.x, point1.y + point2.y);
    }

    public override string ToString()
    {
        return "X: " + x + " Y: " + y;
    }
}

public static class MouseUtils
{
    [DllImport("user32.dll", EntryPoint = "SetCursorPos")]
    private static extern bool SetCursorPos(int X, int Y);

    [DllImport("user32.dll", EntryPoint = "GetCursorPos")]
    private static extern bool GetCursorPos(out Point pos);

    ///Sets the system mouse pos by mapping the non fullscreen window mouse pos to the regular mouse pos.
    public static void SetRelativeMousePosConstrained(Point mousePosition)
    {
        Point currentMousePosition = GetSystemMousePos();
        // Desktop y grows downward, while Input.mousePosition y grows upward from the window
        // bottom. For example, desktop (500,400), Input (100,600) and Screen.height 800 give a
        // window origin of (400,200), so a target of (100,50) lands at (500,250).
        Point windowPosition = new Point(currentMousePosition.x - (int)Input.mousePosition.x, currentMousePosition.y - (Screen.height - (int)Input.mousePosition.y));
        SetSystemMousePos(windowPosition + mousePosition);
    }

    ///Sets the system mouse pos by hiding it, updating it and the showing it again. Might already hidden if you have FPS controls
    public static IEnumerator SetRelativeMousePosUnconstrained(Point mousePosition)
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Confined;
        Cursor.lockState = CursorLockMode.None;
        yield return new WaitForFixedUpdate();
        SetRelativeMousePosConstrained(mousePosition);
        Cursor.visible = true;
    }

    public static Point GetSystemMousePos()
    {
        Point point;
        point = new Point();
        // The return value is ignored, so if the call fails the result stays (0,0).
        GetCursorPos(out point);
        return point;
    }

    public static void SetSystemMousePos(Point mousePosition)
    {
        SetCursorPos(mousePosition.x, mousePosition.y);
    }
}
