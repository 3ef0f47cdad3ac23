/*
 * A UI Text that keeps the caller's source string (realText) apart from the string it draws
 * (base.text), and can tint glyphs with a two-color gradient. In play mode the text setter, Awake,
 * OnEnable and OnLanguageChanged share one language switch. Simple Chinese and unlisted languages
 * draw the source as is, and Traditional Chinese draws its ConvertChineseText result. Russian and
 * French draw the source and also queue it to ConvertLanguageSystem with a callback that writes
 * base.text. English, Japanese, Korean and Spanish leave base.text as it was. The getter returns
 * realText except while needBaseText is raised around mesh building, and outside play mode
 * everything behaves as plain Text.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CustomText : Text, ILocalizationComponent
{
    /// <summary>
    /// 最终显示的文字数据，拿起翻译过的
    /// </summary>
    private string realText = string.Empty;
    /// <summary>
    /// 需要使用原始数据的标志
    /// </summary>
    private bool needBaseText;
    /// <summary>
    /// 仅修改原始数据
    /// </summary>
    private bool setBaseTextOnly;

    /// <summary>
    /// Setting stores the value in realText, unless setBaseTextOnly is raised, and then derives the
    /// drawn string. Example: in Traditional Chinese, text = s keeps s in realText while base.text
    /// gets ConvertChineseText(s, true). Getting returns realText, except during mesh building.
    /// </summary>
    public override string text
    {
        get
        {
            // Outside play mode realText is never maintained, so the serialized base text is the
            // only value.
            if (!isInPlayMode)
                return base.text;
            // Raised while Rebuild or UpdateGeometry run, so mesh building reads the converted
            // string that is actually drawn rather than the source.
            if (needBaseText)
                return base.text;
            return realText;
        }
        set
        {
            if(!isInPlayMode)
            {
                base.text = value;
                return;
            }

            // While this flag is raised, assignments through text touch only base.text, so
            // realText keeps the source string.
            if (this.setBaseTextOnly)
            {
                switch (GameConfig.systemConfig.Language)
                {
                    case LanguageType.English:
                    case LanguageType.Japanese:
                    case LanguageType.Korean:
                    case LanguageType.Spanish:
                        // For these four languages nothing is written here at all.
                        break;
                    case LanguageType.SimpleChinese:
                        {
                            base.text = value;
                        }
                        break;
                    case LanguageType.TraditionalChinese:
                        {
                            base.text = ConvertUtils.ConvertChineseText(value, true);
                        }
                        break;
                    case LanguageType.Russian:
                    case LanguageType.French:
                        {
                            base.text = value;
                            // base.text shows the source at once; the callback writes whatever
                            // string it is later given.
                            Singleton<ConvertLanguageSystem>.Instance.EnqueueStringAction(GameConfig.systemConfig.Language, this, value, (s) =>
                            {
                                base.text = s;
                            });
                        }
                        break;
                    default:
                        {
                            base.text = value;
                        }
                        break;
                }
                return;
            }

            // Stored first, so the getter returns the new source even for the languages whose case
            // below leaves base.text showing the previous string.
            realText = value;
            switch (GameConfig.systemConfig.Language)
            {
                case LanguageType.English:
                case LanguageType.Japanese:
                case LanguageType.Korean:
                case LanguageType.Spanish:
                    break;
                case LanguageType.SimpleChinese:
                    {
                        base.text = value;
                    }
                    break;
                case LanguageType.TraditionalChinese:
                    {
                        base.text = ConvertUtils.ConvertChineseText(value, true);
                    }
                    break;
                case LanguageType.Russian:
                case LanguageType.French:
                    {
                        base.text = value;
                        Singleton<ConvertLanguageSystem>.Instance.EnqueueStringAction(GameConfig.systemConfig.Language, this, value, (s) =>
                        {
                            base.text = s;
                        });
                    }
                    break;
                default:
                    {
                        base.text = value;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// 重新构建更新UI
    /// </summary>
    protected override void UpdateGeometry()
    {
        // Text's mesh population reads the virtual text property, so the flag makes it read
        // base.text. The flag is lowered afterwards so that other callers get realText again.
        needBaseText = true;
        base.UpdateGeometry();
        needBaseText = false;
    }

    protected override void Awake()
    {
        if (isInPlayMode)
        {
            // Both flags are raised so reads return the serialized text and no write through text
            // can replace realText while it is rebuilt.
            needBaseText = true;
            setBaseTextOnly = true;
            // At this point base.text is the string serialized on the component.
            string s = base.text;
            // Re-derivation is skipped when realText already equals either ConvertChineseText form
            // of s, with the flag true or false.
            if (realText != ConvertUtils.ConvertChineseText(s, true) && realText != ConvertUtils.ConvertChineseText(s, false))
            {
                if (string.IsNullOrEmpty(s))
                {
                    realText = string.Empty;
                    base.text = string.Empty;
                }
                else
                {
                    // The serialized string becomes the source; for English, Japanese, Korean and
                    // Spanish it also stays as the drawn string.
                    realText = s;
                    switch (GameConfig.systemConfig.Language)
                    {
                        case LanguageType.English:
                        case LanguageType.Japanese:
                        case LanguageType.Korean:
                        case LanguageType.Spanish:
                            break;
                        case LanguageType.SimpleChinese:
                            {
                                base.text = realText;
                            }
                            break;
                        case LanguageType.TraditionalChinese:
                            {
                                base.text = ConvertUtils.ConvertChineseText(realText, true);
                            }
                            break;
                        case LanguageType.Russian:
                        case LanguageType.French:
                            {
                                base.text = realText;
                                Singleton<ConvertLanguageSystem>.Instance.EnqueueStringAction(GameConfig.systemConfig.Language, this, realText, (s) =>
                                {
                                    base.text = s;
                                });
                            }
                            break;
                        default:
                            {
                                base.text = realText;
                            }
                            break;
                    }

                }
            }
            needBaseText = false;
            setBaseTextOnly = false;
        }
        base.Awake();
    }

    protected override void OnEnable()
    {
        if (isInPlayMode)
        {
            // The drawn string is re-derived from realText on every enable, using the language
            // currently in GameConfig.
            setBaseTextOnly = true;
            switch (GameConfig.systemConfig.Language)
            {
                case LanguageType.English:
                case LanguageType.Japanese:
                case LanguageType.Korean:
                case LanguageType.Spanish:
                    // base.text keeps whatever it currently holds for these languages.
                    break;
                case LanguageType.SimpleChinese:
                    {
                        base.text = realText;
                    }
                    break;
                case LanguageType.TraditionalChinese:
                    {
                        base.text = ConvertUtils.ConvertChineseText(realText, true);
                    }
                    break;
                case LanguageType.Russian:
                case LanguageType.French:
                    {
                        base.text = realText;
                        Singleton<ConvertLanguageSystem>.Instance.EnqueueStringAction(GameConfig.systemConfig.Language, this, realText, (s) =>
                        {
                            base.text = s;
                        });
                    }
                    break;
                default:
                    {
                        base.text = realText;
                    }
                    break;
            }
            setBaseTextOnly = false;
        }
        base.OnEnable();
    }

    /// <summary>
    /// graphic刷新结束
    /// </summary>
    public override void GraphicUpdateComplete()
    {
        base.GraphicUpdateComplete();
        // Ensures the getter returns realText again once the canvas update is over.
        needBaseText = false;
    }

    /// <summary>
    /// 标记需要重新构建
    /// </summary>
    public override void Rebuild(CanvasUpdate update)
    {
        // Raised before base.Rebuild. UpdateGeometry lowers it itself; when that is not reached,
        // GraphicUpdateComplete lowers it at the end of the canvas update.
        needBaseText = true;
        base.Rebuild(update);        
    }

    public void OnLanguageChanged(LanguageType type)
    {
        if(!isInPlayMode)
            return;
        // The writes below go only to base.text, and realText stays the source string.
        setBaseTextOnly = true;
        // The drawn string is emptied first. For English, Japanese, Korean and Spanish, which set
        // nothing afterwards, the label ends up empty.
        base.text = string.Empty;
        switch (type)
        {
            case LanguageType.English:
            case LanguageType.Japanese:
            case LanguageType.Korean:
            case LanguageType.Spanish:
                break;
            case LanguageType.SimpleChinese:
                {
                    base.text = realText;
                }
                break;
            case LanguageType.TraditionalChinese:
                {
                    base.text = ConvertUtils.ConvertChineseText(realText, true);
                }
                break;
            case LanguageType.Russian:
            case LanguageType.French:
                {
                    base.text = realText;
                    Singleton<ConvertLanguageSystem>.Instance.EnqueueStringAction(GameConfig.systemConfig.Language, this, realText, (s) =>
                    {
                        base.text = s;
                    });
                }
                break;
            default:
                {
                    base.text = realText;
                }
                break;
        }
        setBaseTextOnly = false;
    }

    /// <summary>
    /// OneColor is the color where the interpolation factor is 0 and TwoColor where it is 1; see
    /// SettingVertexColor.
    /// </summary>
    [SerializeField]
    public bool UseGradient;
    [SerializeField]
    public Color32 OneColor = new Color32(255, 252, 203, 255);
    [SerializeField]
    public Color32 TwoColor = new Color32(255, 206, 121, 255);
    public enum GradientType
    {
        TopToDown,
        DownToTop,
        LeftToRight,
        RightToLeft,
        LeftSlope,
        RightSlope
    }
    /// <summary>
    /// Every colors each glyph against its own bounds; Whole colors all vertices against the bounds
    /// of the whole mesh.
    /// </summary>
    public enum Whole
    {
        Every,
        Whole
    }
    public Whole m_Whole;
    public GradientType m_GradientType;
    /// <summary>
    /// Each glyph quad becomes six vertices in the triangle stream (two triangles of three), so a
    /// group of six is one character.
    /// </summary>
    private int m_Everyword = 6;

    /// <summary>
    /// True only for objects in a playing scene; the localization paths are skipped otherwise.
    /// </summary>
    private bool isInPlayMode { get { return Application.IsPlaying(gameObject); } }

    /// <summary>
    /// The base method builds the glyph quads first. The gradient then recolors their vertices and
    /// replaces the mesh contents with the recolored triangle list.
    /// </summary>
    protected override void OnPopulateMesh(VertexHelper toFill)
    {
        base.OnPopulateMesh(toFill);
        if (UseGradient)
        {
            if (!IsActive())
            {
                return;
            }
            List<UIVertex> vertexList = new List<UIVertex>();
            toFill.GetUIVertexStream(vertexList);
            int count = vertexList.Count;
            // Returns early on an empty stream, because ApplyGradient seeds its bounds from
            // vertexList[0].
            if (count == 0)
            {
                return;
            }
            ApplyGradient(vertexList, 0, count);
            toFill.Clear();
            toFill.AddUIVertexTriangleStream(vertexList);
        }
    }
    /// <summary>
    /// Scans the vertices once while growing a bounding box. In Every mode each completed group of
    /// six is colored and the box restarts at the next vertex. In Whole mode all vertices are
    /// colored after the scan, against the full box.
    /// </summary>
    private void ApplyGradient(List<UIVertex> vertexList, int start, int end)
    {
        // Despite the names, bottomy ends up as the largest y, topy as the smallest, leftx as the
        // largest x and rightx as the smallest; SettingVertexColor relies on that.
        Vector4 vector = new Vector4()
        {
            leftx = vertexList[0].position.x,
            rightx = vertexList[0].position.x,
            topy = vertexList[0].position.y,
            bottomy = vertexList[0].position.y
        };
        int idx = 0;
        for (int i = start; i < end; i++)
        {
            float y = vertexList[i].position.y;
            float x = vertexList[i].position.x;
            if (y > vector.bottomy)
            {
                vector.bottomy = y;
            }
            else if (y < vector.topy)
            {
                vector.topy = y;
            }
            if (x > vector.leftx)
            {
                vector.leftx = x;
            }
            else if (x < vector.rightx)
            {
                vector.rightx = x;
            }
            // Example: at i = 5, vertices 0 to 5 (the first glyph) are colored, and idx moves to 6
            // so the next group starts at the following glyph.
            if (m_Whole == Whole.Every && (i + 1) % m_Everyword == 0)
            {
                SettingEveryword(vertexList, vector, idx);
                // Prevents reading past the list after the last group.
                if (i != end - 1)
                {
                    vector.topy = vertexList[i + 1].position.y;
                    vector.bottomy = vertexList[i + 1].position.y;
                    vector.leftx = vertexList[i + 1].position.x;
                    vector.rightx = vertexList[i + 1].position.x;
                }
                idx = i + 1;
            }
        }
        if (m_Whole == Whole.Whole)
        {
            SettingWholeWord(vertexList, vector, start, end);
        }
    }
    /// <summary>
    /// 以每个字颜色渐变
    /// </summary>
    private void SettingEveryword(List<UIVertex> vertexList, Vector4 vector, int idx)
    {
        // Colors exactly m_Everyword vertices starting at idx.
        for (int i = idx; i < idx + m_Everyword; i++)
        {
            UIVertex uivertex = vertexList[i];
            vertexList[i] = SettingVertexColor(uivertex, vector);
        }
    }
    /// <summary>
    /// 以整体颜色渐变
    /// </summary>
    private void SettingWholeWord(List<UIVertex> vertexList, Vector4 vector, int start, int end)
    {
        for (int i = start; i < end; i++)
        {
            UIVertex uivertex = vertexList[i];
            vertexList[i] = SettingVertexColor(uivertex, vector);
        }
    }

    /// <summary>
    /// The factor is the vertex's distance from the starting edge divided by the box's extent along
    /// the gradient; the slope types add horizontal and vertical distance over H + W.
    /// </summary>
    private UIVertex SettingVertexColor(UIVertex uiVertex, Vector4 vector)
    {
        float H = Mathf.Abs(vector.topy - vector.bottomy);
        float W = Mathf.Abs(vector.leftx - vector.rightx);
        float all = 0;
        float uiW = 0;
        float uiH = 0;
        switch (m_GradientType)
        {
            case GradientType.TopToDown:
                // Measured from the largest y, so OneColor sits at the top. Example: for a box
                // with y from 0 to 20 and a vertex at y = 5, uiH = 15 and all = 20, giving a
                // factor of 0.75, three quarters of the way toward TwoColor.
                uiH = Mathf.Abs(vector.bottomy - uiVertex.position.y);
                all = H;
                break;
            case GradientType.DownToTop:
                uiH = Mathf.Abs(uiVertex.position.y - vector.topy);
                all = H;
                break;
            case GradientType.LeftToRight:
                // Measured from the smallest x, so OneColor is on the left.
                uiW = Mathf.Abs(vector.rightx - uiVertex.position.x);
                all = W;
                break;
            case GradientType.RightToLeft:
                uiW = Mathf.Abs(uiVertex.position.x - vector.leftx);
                all = W;
                break;
            // Distance from the left and top edges over H + W: OneColor at the top-left corner,
            // TwoColor at the bottom-right.
            case GradientType.LeftSlope:
                uiW = Mathf.Abs(vector.rightx - uiVertex.position.x);
                uiH = Mathf.Abs(vector.bottomy - uiVertex.position.y);
                all = H + W;
                break;
            case GradientType.RightSlope:
                // Distance from the right and top edges: OneColor at the top-right corner.
                uiW = Mathf.Abs(uiVertex.position.x - vector.leftx);
                uiH = Mathf.Abs(vector.bottomy - uiVertex.position.y);
                all = H + W;
                break;
        }
        // The factor is not clamped, but for vertices inside the box it stays between 0 and 1.
        uiVertex.color = Color32.LerpUnclamped(OneColor, TwoColor, (uiW + uiH) / all);
        return uiVertex;
    }

    /// <summary>
    /// This nested type hides UnityEngine.Vector4 inside the class and only holds the four box
    /// edges.
    /// </summary>
    public struct Vector4
    {
        public float leftx;
        public float rightx;
        public float topy;
        public float bottomy;
    }
}
