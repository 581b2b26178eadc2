using UnityEngine;
using TMPro;
using DG.Tweening;

// 대화창 글씨 출력기
public class PrintText : MonoBehaviour
{
    // 출력할 글자
    [TextArea]
    public string TextString = string.Empty;
    // 출력할 Text 변수를 UI Text컴포넌트에 대입.
    public TextMeshProUGUI TextUI = null;
    // 현재 출력 중인 글자 수
    private int TextNum = 0;

    public bool OutEnd = false;
    //출력 준비가 끝났는지
    public bool init = false;
    void Start()
    {
        //자기 자신의 Text컴포넌트를 받음
        TextUI = GetComponent<TextMeshProUGUI>();
        //텍스트를 비울려면 null을 넣는게 아니라 string.Empty를 넣을 것
        TextUI.text = string.Empty;
    }
    void Update()
    {
        //현재 출력되는 텍스트가 할당한 텍스트 String과 같지 않을 때
        if (TextUI.text != TextString)
        {
            //4프레임 중 3프레임마다 1자씩 출력
            if(Time.frameCount % 4 >= 1)
            {
                // Appends by inserting at TextNum, which equals the current length while typing.
                // Example: after "He", TextNum is 2 and index 2 of TextString is added.
                TextUI.text = TextUI.text.Insert(TextNum, TextString[TextNum].ToString());
            TextNum++;
            }
        }
        else
        {
            // OutEnd stays true until TextInput resets it.
            OutEnd = true;
        }
    }
    //대사 전달
    public void TextInput(string inText)
    {
        // Text already shown is cleared here, so a new line starts from the beginning.
        if (TextUI != null)
            TextUI.text = string.Empty;
        TextString = inText;
        TextNum = 0;
        OutEnd = false;
        init = true;
    }
}
