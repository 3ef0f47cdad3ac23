using Hotfix.Core;
using TMPro;
using UnityEngine.EventSystems;

/// <summary>
/// A text whose &lt;link&gt; tags can be clicked: a click on a link raises onLinkClicked with it.
/// </summary>
public class TMP_MessageText : TextMeshProUGUI, IPointerClickHandler
{
    public MEvent<TMP_LinkInfo> onLinkClicked = MEvent<TMP_LinkInfo>.Create();

    public void OnPointerClick(PointerEventData eventData)
    {
        int index = TMP_TextUtilities.FindIntersectingLink(this, eventData.position, eventData.pressEventCamera);
        if (index >= 0)
        {
            onLinkClicked.Dispatch(textInfo.linkInfo[index]);
        }
    }

    protected override void OnDestroy()
    {
        onLinkClicked.Destroy();
        base.OnDestroy();
    }
}
