/*
 * Name text and role icon that CharacterCollection fills per entry.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CharacterPrefab : MonoBehaviour
{
    public TextMeshProUGUI CharacterName;
    public Image CharacterRole;
}
