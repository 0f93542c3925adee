// Stand-in for Unity's UI types: only what the scripts call.
using System;

namespace UnityEngine.UI;

public class Text { public string text; }

public class Image
{
    float fill = 1;
    public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
}
