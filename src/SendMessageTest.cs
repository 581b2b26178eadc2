using UnityEngine;

/// <summary>
/// Send has an empty body, so calling it by name does nothing.
/// </summary>
public class SendMessageTest : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Send()
    {

    }
}
