// Part of the replacement for the NGUI 2.x library: UIFont, a font that measures printed text (no glyphs are drawn).
using System.Text;
using UnityEngine;

public class UIFont : MonoBehaviour
{
    public enum SymbolStyle
    {
        None,
        Uncolored,
        Colored,
    }

    // The size in pixels of the font's characters: a label scaled to this size is pixel-perfect.
    int mSize = 22;

    public int size
    {
        get { return mSize; }
        set { mSize = value; }
    }

    /// <summary>
    /// Size of the printed text relative to the font size (so 1 is one line high): a narrow
    /// (ASCII) character is half as wide as it is high, any other character as wide as it is high.
    /// With encoding on, colour tags ([rrggbb], [-]) take no room. There are no symbols.
    /// </summary>
    public Vector2 CalculatePrintedSize(string text, bool encoding, SymbolStyle symbolStyle)
    {
        return PrintedSize(text, encoding, 0f);
    }

    // As CalculatePrintedSize, with spacing extra pixels after each character.
    internal Vector2 PrintedSize(string text, bool encoding, float spacing)
    {
        float x = 0f;
        float maxX = 0f;
        int lines = 1;
        for (int i = 0; i < text.Length; ++i)
        {
            char c = text[i];
            if (c == '\n')
            {
                maxX = Mathf.Max(maxX, x);
                x = 0f;
                ++lines;
                continue;
            }
            int tag = encoding ? TagLength(text, i) : 0;
            if (tag > 0)
            {
                i += tag - 1;
                continue;
            }
            x += Advance(c, spacing);
        }
        return new Vector2(Mathf.Max(maxX, x), lines);
    }

    /// <summary>
    /// Breaks the text into lines no wider than maxWidth (relative units), between characters.
    /// Without multiLine only the first line is kept.
    /// </summary>
    internal string WrapText(string text, float maxWidth, bool multiLine, bool encoding, float spacing)
    {
        StringBuilder sb = new StringBuilder();
        float x = 0f;
        for (int i = 0; i < text.Length; ++i)
        {
            char c = text[i];
            if (c == '\n')
            {
                if (!multiLine) break;
                sb.Append(c);
                x = 0f;
                continue;
            }
            int tag = encoding ? TagLength(text, i) : 0;
            if (tag > 0)
            {
                sb.Append(text, i, tag);
                i += tag - 1;
                continue;
            }
            float w = Advance(c, spacing);
            if (x > 0f && x + w > maxWidth)
            {
                if (!multiLine) break;
                sb.Append('\n');
                x = 0f;
            }
            sb.Append(c);
            x += w;
        }
        return sb.ToString();
    }

    float Advance(char c, float spacing)
    {
        float w = (c < 128) ? 0.5f : 1f;
        return (mSize > 0) ? w + spacing / mSize : w;
    }

    // Length of the colour tag at index: 8 for [rrggbb], 3 for [-], 0 for anything else.
    static int TagLength(string text, int index)
    {
        if (text[index] != '[') return 0;
        if (index + 2 < text.Length && text[index + 1] == '-' && text[index + 2] == ']') return 3;
        if (index + 7 < text.Length && text[index + 7] == ']')
        {
            for (int i = index + 1; i < index + 7; ++i)
            {
                if (!System.Uri.IsHexDigit(text[i])) return 0;
            }
            return 8;
        }
        return 0;
    }
}
