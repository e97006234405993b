/*
 * Runs one-time start-up setup: it fixes the frame rate at 60, initializes key config, applies the
 * saved resolution, resolves and applies the language, and then loads all language data.
 * setLanguage fills an empty saved language from the system language and saves it before matching
 * it against LanguageManager's types.
 */
using UnityEngine;

public class InitializeManager
{
    // 初期化する処理。
    // アプリケーションの起動時に1度だけ処理してほしいものはここに追加。
    public static void Init()
    {
        Application.targetFrameRate = 60;

        //セーブデータの初期処理
        SaveDataManager sd = SaveDataManager.Instance;

        KeyConfigManager.init();

        MenuGraphic.setResolution(sd.getBaseData().opResolution);
        setLanguage(sd.getBaseData().languageType);
        LanguageManager.Instance.loadAll();
    }

    static private void setLanguage(string l)
    {
        // Only a missing or empty saved language is derived from the system language.
        if (string.IsNullOrEmpty(l))
        {
            switch (Application.systemLanguage)
            {
                case SystemLanguage.Japanese:
                    l = LanguageManager.LanguageType.Japanese.ToString();
                    break;
                default:
                    // Every other system language resolves to English.
                    l = LanguageManager.LanguageType.English.ToString();
                    break;

            }

            // Stored and saved so that later start-ups use the saved value instead of detecting it
            // again.
            SaveDataManager.Instance.getBaseData().languageType = l;
            SaveDataManager.Instance.save();
        }

        // Matches by enum name; a string that matches no LanguageType calls no setLanguage,
        // leaving LanguageManager's language as it was.
        foreach (LanguageManager.LanguageType lm in System.Enum.GetValues(typeof(LanguageManager.LanguageType)))
        {
            if (lm.ToString() == l)
            {
                LanguageManager.Instance.setLanguage(lm);
                break;
            }
        }

    }

}
