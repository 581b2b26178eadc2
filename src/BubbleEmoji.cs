/*
 * Shows and hides a speech-bubble emoji through the Animator's Switch bool. LateUpdate
 * counter-mirrors the bubble when the parent is flipped, so it never appears mirrored.
 */
using UnityEngine;

public class BubbleEmoji : MonoBehaviour
{
    public SpriteRenderer EmojiSprite;
    public Animator EmojiAni;
    void Start()
    {
        
    }
    void LateUpdate()
    {
        // Exact check: only a parent x-scale of exactly -1 triggers the counter-flip, giving a net
        // world x-scale of +1.
        if (transform.parent.localScale.x == -1)
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
    }
    /// <summary>
    /// Passing no sprite keeps the sprite currently shown.
    /// </summary>
    public void On(Sprite Image = null)
    {
        if (Image != null)
        {
            EmojiSprite.sprite = Image;
        }
        EmojiAni.SetBool("Switch", true);

    }
    public void Off()
    {
        EmojiAni.SetBool("Switch", false);
    }
}
