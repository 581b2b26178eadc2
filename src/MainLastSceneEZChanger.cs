/*
 * Every frame, forces the scene into the state GlitchEnable selects: glitch mode turns bloom off,
 * shows GlitchMap objects and hides NomalMap ones, and normal mode reverses all three.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class MainLastSceneEZChanger : MonoBehaviour
{
    public bool GlitchEnable;
    public List<GameObject> GlitchMap;
    public List<GameObject> NomalMap;
    public Bloom bloom;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Because this runs each frame, flipping the flag takes effect on the next Update and
        // overrides any SetActive done elsewhere on these objects.
        if (GlitchEnable)
        {
            bloom.enabled = false;

            foreach (var item in GlitchMap)
                item.SetActive(true);

            foreach (var item in NomalMap)
                item.SetActive(false);
        }
        else
        {
            bloom.enabled = true;

            foreach (var item in GlitchMap)
                item.SetActive(false);

            foreach (var item in NomalMap)
                item.SetActive(true);
        }
    }
}
