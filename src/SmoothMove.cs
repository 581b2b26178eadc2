/*
 * Eases the object toward SavePos with SmoothDamp in FixedUpdate while Enable or AllowEnable is
 * set, and optionally rotates it toward SaveQuater. Move and AlignMove set the target, Stop clears
 * Enable, and Awake stores the starting position so nothing moves until a new target is given.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SocialPlatforms;

public class SmoothMove : MonoBehaviour
{
    public Vector3 SavePos;
    public Quaternion SaveQuater;
    public bool Enable;
    public bool AllowEnable;
    public bool Cam;
    RectTransform Rect;

    /// <summary>
    /// CV is SmoothDamp's running velocity. It is kept between moves, so a new target starts from
    /// the current speed.
    /// </summary>
    public Vector3 CV = new Vector3(0, 0, 0);
    public float smoothtime = 0.05f, CamSmooth = 3.0f;

    void Awake()
    {
        SavePos = transform.localPosition;

        if (GetComponent<RectTransform>() != null)
        {
            Rect = GetComponent<RectTransform>();
        }
    }

    void FixedUpdate()
    {
        // AllowEnable keeps the easing going even after Enable has been cleared on arrival.
        if (Enable || AllowEnable)
        {
            if (Rect != null)
            {
                Rect.anchoredPosition = Vector3.SmoothDamp(Rect.anchoredPosition, SavePos, ref CV, smoothtime);
                // Arrival is checked on integer-truncated values, so 3.9 and 3.1 count as equal,
                // and so do -0.5 and 0.4. Moving stops once the integer parts match.
                if ((int)transform.localPosition.x == (int)SavePos.x)
                {
                    if ((int)transform.localPosition.y == (int)SavePos.y)
                    {
                        Enable = false;
                    }
                }

            }
            else
            {
                transform.localPosition = Vector3.SmoothDamp(transform.localPosition, SavePos, ref CV, smoothtime);
                if ((int)transform.localPosition.x == (int)SavePos.x)
                {
                    if ((int)transform.localPosition.y == (int)SavePos.y)
                    {
                        if ((int)transform.localPosition.z == (int)SavePos.z)
                        {
                            Enable = false;
                        }
                    }
                }
            }
        }

        // Inside FixedUpdate, Time.deltaTime returns the fixed step. With a 0.02 step, each call
        // moves 3 × 0.02 = 0.06 of the way to SaveQuater.
        if (Cam)
            transform.rotation = Quaternion.Slerp(transform.rotation, SaveQuater, CamSmooth * Time.deltaTime);
    }

    public void Move(Vector3 Pos)
    {
        SavePos = Pos;
        Enable = true;
    }
    /// <summary>
    /// Targets the current anchored position, so the element settles where it is. The object needs
    /// a RectTransform.
    /// </summary>
    public void AlignMove()
    {
        SavePos = transform.GetComponent<RectTransform>().anchoredPosition;
        Enable = true;
    }
    public void Rotate(Quaternion Quater)
    {
        SaveQuater = Quater;
    }
    public void Stop()
    {
        Enable = false;
    }


}
