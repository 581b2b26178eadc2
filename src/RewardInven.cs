using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RewardInven : UI
{
    public InventoryManager MyInven;

        //처음에 호출했던 메뉴 버튼을 때는 그거 무시당
        private bool On;
    public GameObject CancelWindow;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Delay());
    }

    // Update is called once per frame
    void Update()
    {
        if (On)
        {
            //UI가 켜진 상태로 E를 누르거나 작용 키를 누르면 작용
            if (Input.GetKeyDown(KeyCode.E)|| Input.GetKeyDown(KeyCode.Space))
            {
                MyInven.ToInventory();
            }
        }
    }
    public IEnumerator Delay()
    {
        // Realtime wait, so it still runs when timeScale is zero. This keeps the key press that
        // opened the window from also triggering ToInventory.
        yield return new WaitForSecondsRealtime(0.25f);
        On = true;
    }
    public void CancelButton()
    {
        
        // Any non-null slot means items remain, so the confirm window opens instead of closing.
        foreach(ItemBase i in MyInven.InventoryItems)
        {
            if (i != null)
            {
                CancelWindow.SetActive(true);
                return;
            }
        }
        SelfDestroy();
    }
    /// <summary>
    /// Deleting goes through the same confirm check as the cancel button.
    /// </summary>
    public override void Delete()
    {
        CancelButton();
    }
}
