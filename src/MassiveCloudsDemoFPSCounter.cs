/*
 * Counts frames and, once at least one second of wall-clock time has gone by, shows that count as
 * FPS.
 */
using UnityEngine;
using UnityEngine.UI;

public class MassiveCloudsDemoFPSCounter : MonoBehaviour
{
	Text text;
	float t;
	long lastTicks;
	int count;
    void Start()
    {
		text = GetComponent<Text>();
		t = 0;
		count = 0;
		lastTicks = System.DateTime.Now.Ticks;
		text.text = "---FPS";
    }

    // Update is called once per frame
    void Update()
    {
		var ticks = System.DateTime.Now.Ticks;
		t += ticks - lastTicks;
		lastTicks = ticks;
		count++;
        // DateTime ticks are 100 ns, so 10,000,000 ticks make one second.
        if (t >= 10000000)
		{
			UpdateCounter();
            // Keeping the remainder carries leftover time into the next second.
            t %= 10000000;
        }
    }
    void UpdateCounter() {
		text.text = count + "FPS";
        count = 0;
    }
}
