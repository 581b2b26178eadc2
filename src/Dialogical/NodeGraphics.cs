/*
 * Plain holder for the dialogue editor's drawing resources: the normal and selected node textures
 * in nine-slot arrays, option and connection textures, a skin, an asset path and the Languages
 * asset.
 */
using UnityEngine;
using System;

namespace Dialogical
{
    [Serializable]
    public class NodeGraphics
    {
        public Texture[] nodeSprite = new Texture[9];
        public Texture[] nodeSpriteSelect = new Texture[9];
        public GUISkin skin;
        public Texture nodeOptionTexture;
        public Texture choiceOptionTexture;
        public Texture nodeConnectedTexture;
        public Texture choiceConnectedTexture;
        public Texture nodeNotConnectedTexture;
        public string pathToAsset;
        public Languages languages;
        public GUIStyle textAreaStyle = new GUIStyle();
    }
}
