/*
 * Attaches a video clip to a scene object through the Passive field.
 */
using System;
using DG.Tweening;
using Doozy.Engine.UI;
using GameDataEditor;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Random = UnityEngine.Random;

public class CharInfos : MonoBehaviour
{
    public VideoClip Passive;
}
