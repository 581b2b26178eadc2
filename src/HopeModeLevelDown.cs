using UnityEngine;

public class HopeModeLevelDown : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //희망 모드 클리어 시 레벨 감소
    public void LevelDown()
    {
        // No lower bound is applied here.
        PlayData.TSavedata.HopeModeLevel--;
    }
}
