/*
 * On each enable, gives every listed UI Text the cached font and, unless fontOnly is set, fills
 * each one with the string stored under its key in the category parsed from categoryName.
 */
using UnityEngine;
using System.Collections.Generic;

public class LanguageText : MonoBehaviour {
    [SerializeField] private bool fontOnly = false;
    [SerializeField] private string categoryName=string.Empty;
    [SerializeField] private string[] handleIDNames;
    [SerializeField] private UnityEngine.UI.Text[] texts;

    void OnEnable () {
        setup();
    }

    public void setup(){
        if (fontOnly) {
            for (int i = 0; i < texts.Length; i++) {
                texts [i].font = PrefabCacheManager.Instance.getFont ();
            }
            return;
        }
        var c = (LanguageManager.Category)System.Enum.Parse (typeof(LanguageManager.Category), categoryName);
        Dictionary<string,string> d = LanguageManager.Instance.getWithString (c);
        for (int i = 0; i < texts.Length; i++) {
            texts [i].font = PrefabCacheManager.Instance.getFont ();
            // texts and handleIDNames are paired by index, so handleIDNames must be at least as
            // long; a key missing from the dictionary throws KeyNotFoundException.
            texts [i].text = d [handleIDNames [i]];
        }
    }
}
