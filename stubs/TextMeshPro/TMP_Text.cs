// Stand-in for TextMeshPro (namespace TMPro): text components keep their text and style and lay characters out on a simple fixed-advance grid; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
    [Flags]
    public enum FontStyles
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        LowerCase = 8,
        UpperCase = 16,
        SmallCaps = 32,
        Strikethrough = 64
    }

    public enum TextAlignmentOptions
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight
    }

    /// <summary>
    /// Base of the TextMeshPro components. The layout is an estimate: each character advances
    /// half the font size and each line is 1.2 font sizes high, with lines split on '\n' and
    /// rich-text tags (&lt;...&gt;) taking no room.
    /// </summary>
    public abstract class TMP_Text : MaskableGraphic
    {
        internal const float AdvancePerFontSize = 0.5f;
        internal const float LineHeightPerFontSize = 1.2f;

        [SerializeField]
        protected string m_text = "";

        [SerializeField]
        protected float m_fontSize = 36f;

        [SerializeField]
        protected FontStyles m_fontStyle = FontStyles.Normal;

        [SerializeField]
        protected TextAlignmentOptions m_textAlignment = TextAlignmentOptions.TopLeft;

        private TMP_TextInfo m_textInfo;
        private bool layoutDirty = true;

        public virtual string text
        {
            get { return m_text; }
            set
            {
                string v = value ?? "";
                if (v == m_text)
                    return;
                m_text = v;
                layoutDirty = true;
            }
        }

        public float fontSize
        {
            get { return m_fontSize; }
            set
            {
                m_fontSize = value;
                layoutDirty = true;
            }
        }

        public FontStyles fontStyle
        {
            get { return m_fontStyle; }
            set { m_fontStyle = value; }
        }

        public TextAlignmentOptions alignment
        {
            get { return m_textAlignment; }
            set { m_textAlignment = value; }
        }

        /// <summary>Layout of the current text, brought up to date when read. The same object is kept and refilled.</summary>
        public TMP_TextInfo textInfo
        {
            get
            {
                if (m_textInfo == null || layoutDirty)
                    ForceMeshUpdate();
                return m_textInfo;
            }
        }

        public float preferredWidth
        {
            get
            {
                float widest = 0f;
                foreach (string line in VisibleLines())
                    widest = Math.Max(widest, line.Length * m_fontSize * AdvancePerFontSize);
                return widest;
            }
        }

        public float preferredHeight
        {
            get
            {
                List<string> lines = VisibleLines();
                if (lines.Count == 1 && lines[0].Length == 0)
                    return 0f;
                return lines.Count * m_fontSize * LineHeightPerFontSize;
            }
        }

        /// <summary>Lays the text out again and tells TEXT_CHANGED_EVENT listeners.</summary>
        public void ForceMeshUpdate()
        {
            if (m_textInfo == null)
                m_textInfo = new TMP_TextInfo();
            m_textInfo.Fill(VisibleLines(), m_fontSize);
            layoutDirty = false;
            TMPro_EventManager.TEXT_CHANGED_EVENT.Call(this);
        }

        /// <summary>Takes the changed vertices of one mesh; nothing is drawn, so the mesh just keeps them.</summary>
        public void UpdateGeometry(Mesh mesh, int index)
        {
        }

        /// <summary>The text without rich-text tags, split into lines.</summary>
        private List<string> VisibleLines()
        {
            StringBuilder sb = new StringBuilder();
            string s = m_text ?? "";
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '<')
                {
                    int close = s.IndexOf('>', i + 1);
                    if (close > i)
                    {
                        i = close;
                        continue;
                    }
                }
                sb.Append(s[i]);
            }
            return new List<string>(sb.ToString().Replace("\r", "").Split('\n'));
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    /// <summary>The world-space (mesh renderer) TextMeshPro component.</summary>
    public class TextMeshPro : TMP_Text
    {
    }

    /// <summary>Selected (a click on it selects it), it takes the typed text (Input.inputString) each frame until it loses the selection.</summary>
    public class TMP_InputField : Selectable, ISelectHandler, IDeselectHandler, IUpdateSelectedHandler
    {
        [SerializeField]
        protected string m_Text = "";

        private bool m_AllowInput;
        // Unity's default onFocusSelectAll: a field that gets the focus has its text selected, so what is typed replaces it.
        private bool m_AllSelected;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public virtual void OnSelect(BaseEventData eventData)
        {
            m_AllowInput = IsActive() && IsInteractable();
            m_AllSelected = m_AllowInput;
        }

        public virtual void OnDeselect(BaseEventData eventData)
        {
            m_AllowInput = false;
        }

        public virtual void OnUpdateSelected(BaseEventData eventData)
        {
            if (!m_AllowInput)
            {
                return;
            }
            // A backspace removes the selection or the last character.
            foreach (char c in Input.inputString)
            {
                if (c != '\b' && char.IsControl(c))
                {
                    continue;
                }
                if (m_AllSelected)
                {
                    m_Text = "";
                }
                else if (c == '\b' && m_Text.Length > 0)
                {
                    m_Text = m_Text.Remove(m_Text.Length - 1);
                }
                if (c != '\b')
                {
                    m_Text += c;
                }
                m_AllSelected = false;
            }
        }
    }
}
