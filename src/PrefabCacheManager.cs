using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A plain lazily created singleton caching what is loaded from Resources: each language's font.
/// </summary>
public class PrefabCacheManager {
    static PrefabCacheManager singleTon = null;
    Dictionary<LanguageManager.LanguageType, Font> fonts = new Dictionary<LanguageManager.LanguageType, Font>();

    public static PrefabCacheManager Instance {
        get {
            if (singleTon == null) {
                singleTon = new PrefabCacheManager();
            }
            return singleTon;
        }
    }

    /// <summary>
    /// The current language's font, loaded from Resources/Font/&lt;language&gt; on its first use.
    /// </summary>
    public Font getFont(){
        var l = LanguageManager.Instance.getLanguage();
        if (!fonts.ContainsKey(l)) {
            fonts.Add(l, Resources.Load<Font>("Font/" + l.ToString()));
        }
        return fonts[l];
    }
}
