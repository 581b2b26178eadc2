/*
 * Types a line of text into the child Text one character at a time, then destroys itself 3 seconds
 * after the whole line is shown. Init sets the line and position, and Start takes the editor text
 * only when no line was given.
 */
using UnityEngine;
using UnityEngine.UI;

public class SingleTextBox : MonoBehaviour
{
    
    Text TextUI;
    string TextString = string.Empty;
    int TextNum = 0;
    //항목 선언
    bool Destroyflag = false;

    

    void Start()
    {
        TextUI = transform.GetChild(0).GetComponent<Text>();
        // Text placed on the child in the editor is the default; text passed to Init before Start
        // is kept.
        if (TextString == string.Empty)
            TextString = TextUI.text;
        TextUI.text = string.Empty;
    }
    void Update()
    {
        
    }

    private void FixedUpdate()
    {
        if (TextUI.text != TextString)
        {
            // A character is added only when Time.frameCount is divisible by 3. FixedUpdate can
            // run zero or several times in one frame, so the typing speed follows both rates.
            if (Time.frameCount % 3 <= 0)
            {
                // The text length always equals TextNum here, so Insert appends. For "Hi", "H"
                // appears first and then "i".
                TextUI.text = TextUI.text.Insert(TextNum, TextString[TextNum].ToString());
                TextNum++;
            }
        }
        else
        {
            // Destroyflag makes sure Destroy is scheduled only once. An empty line matches at
            // once, so the box is removed after 3 seconds.
            if (!Destroyflag)
            {
                Destroy(gameObject, 3.0f);
                Destroyflag = true;
            }
        }
    }

    public void Init(Vector2 Pos, string TalkText)
    {
        TextString = TalkText;

        transform.localPosition = Pos;

    }
    public void Init(Transform Pos, string TalkText)
    {
        TextString = TalkText;

        transform.position = Pos.position;

    }

}
