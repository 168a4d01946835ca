using UnityEngine;
using System.Collections.Generic;

// Wraps the text of a diary page TextMesh (DiaryXMLDataManager): lines of at most LineLength characters,
// PageLines lines a page; each page break is marked with the diary's new page marker, which
// DiaryXMLDataManager.SplitLastPageIntoPages cuts the text at. Old markers are dropped and set again, so the
// text after a cut can be wrapped once more. preFormat: the text is raw story text ("_" for spaces).
public class WordWraper : MonoBehaviour
{
    public TextMesh textObject;
    public bool preFormat;

    private const string NewPageMarker = "\\paginanoua\\";
    private const int LineLength = 42;
    private const int PageLines = 18;

    public void StartThis()
    {
        string text = textObject.text.Replace(NewPageMarker, "\n").Replace("\r", string.Empty);
        if (preFormat)
        {
            text = text.Replace("_", " ");
        }

        // The line break the text ends with (each entry ends its lines with one) is kept after the last line, not
        // wrapped into an empty line, so that the next entry added to the page starts on a line of its own.
        bool newLineAtEnd = text.EndsWith("\n");
        if (newLineAtEnd)
        {
            text = text.Substring(0, text.Length - 1);
        }

        List<string> lines = new List<string>();
        foreach (string paragraph in text.Split('\n'))
        {
            WrapParagraph(paragraph, lines);
        }

        string wrappedText = string.Empty;
        for (int i = 0; i < lines.Count; i++)
        {
            if (i > 0)
            {
                wrappedText += (i % PageLines == 0) ? NewPageMarker : "\n";
            }
            wrappedText += lines[i];
        }

        textObject.text = newLineAtEnd ? wrappedText + "\n" : wrappedText;
    }

    private void WrapParagraph(string arg0_paragraph, List<string> arg1_lines)
    {
        string line = string.Empty;

        foreach (string word in arg0_paragraph.Split(' '))
        {
            if (word == string.Empty)
            {
                continue;
            }

            if (line == string.Empty)
            {
                line = word;
            }
            else if (line.Length + 1 + word.Length <= LineLength)
            {
                line += " " + word;
            }
            else
            {
                arg1_lines.Add(line);
                line = word;
            }
        }

        arg1_lines.Add(line);
    }
}
