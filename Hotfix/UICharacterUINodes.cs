using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The parts of a UI character widget that a UICharacterEntity fills: the display and, for
/// players, the name, level, badge and title.
/// </summary>
public class UICharacterUINodes
{
    public Com_UICharacterDisplay uiCharacterDisplay;
    public RectTransform hudRoot;
    public TextMeshProUGUI txtCharacterName;
    public Image imgTitleBg;
    public TextMeshProUGUI txtTitleName;
    public Image imgBadge;
    public RectTransform namePos;
    public Transform titlePos;
    public TextMeshProUGUI levelName;
    public GameObject levelBg;
}
