/*
 * Color helpers: static conversion from bytes, and a per-object table of named colors built from
 * two parallel inspector arrays. GetColor builds the table on first use, and SetColor applies a
 * looked-up color to a UILabel on the same object.
 */
using UnityEngine;
using System.Collections.Generic;

public class DGColor : MonoBehaviour
{
    public static Color ToColor(byte r, byte g, byte b)
    {
        return ToColor(r, g, b, 255);
    }

    public static Color ToColor(byte r, byte g, byte b, byte a)
    {
        // Scales each 0–255 byte to 0–1; 128 becomes about 0.502.
        return new Color((float)r/(float)255, (float)g/(float)255, (float)b/(float)255, (float)a/(float)255);
    }

    private bool mStart = false;

    public Color[] mColor;
    public string[] mName;

    public Dictionary<string, Color> colors;

    public void Start()
    {
        if (mStart)
            return;

        // Mismatched array lengths leave the table unbuilt.
        if (mColor.Length != mName.Length)
            return;

        colors = new Dictionary<string, Color>();

        for (int i = 0; i < mColor.Length; ++i)
        {
            // A duplicate name makes Dictionary.Add throw, leaving mStart false.
            colors.Add(mName[i], mColor[i]);
        }

        mStart = true;
    }

    public Color GetColor(string clr)
    {
        if (colors == null)
        {
            // Builds the table here in case another component asks before Unity has called Start.
            Start();
	}

        if (colors.ContainsKey(clr) == false)
        {
            string ErrorMessage = "Can't find Color in " + this.name + ":" + clr;
            Debug.Log(ErrorMessage);
            // An unknown name logs and falls back to opaque black.
            return new Color(0f, 0f, 0f);
        }
        else
        {
            return colors[clr];
        }
    }

    // U3D OnLocalize 버그 방지 용.
    public void SetColor(string name)
    {
        SetColor(name, string.Empty);
    }

    public void SetColor(string name, string txt)
    {
        UILabel com = transform.GetComponent<UILabel>();
        if (com != null)
        {
            UILabel label;

            label = com as UILabel;

            label.color = GetColor(name);
            // An empty text keeps the label's current text, so the one-argument overload changes
            // only the color.
            if (txt != string.Empty)
            {
                label.text = txt;
            }
        }
    }
    public void SetText(string txt)
    {
        UILabel label = transform.GetComponent<UILabel>();
        // Assumes a UILabel on this object.
        label.text = txt;
    }
}
