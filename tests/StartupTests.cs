using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartupTests : World
{
    /// <summary>
    /// Reads the whole file for the language and category on every call and returns one line; an
    /// index past the end throws.
    /// </summary>
    static string Line(string language, string category, int index)
    {
        return File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "LanguageText", language, "LM_" + category + ".txt"))[index];
    }

    [Theory]
    [InlineData(SystemLanguage.Japanese, "Japanese")]
    [InlineData(SystemLanguage.French, "English")]
    public void FirstRunSavesTheSystemsLanguageAndShowsTheSky(SystemLanguage system, string language)
    {
        Host.Language = system;
        Program.Start();

        Assert.Equal(language, LanguageManager.Instance.getLanguage().ToString());
        Assert.Equal(Line(language, "UI", (int)LanguageManager.UI.title_menu1), LanguageManager.Instance.getText(LanguageManager.UI.title_menu1));
        Assert.Equal(BackGroundManager.TYPE.Sky, BackGroundManager.Instance.nowBack);
        // The exact order of the loaded scenes is asserted, so loading them in another order fails
        // the test.
        Assert.Equal(new[] { "MainScene", "BackGroundScene", "FirstLoadingScene", "TalkScene", "XButtonScene", "TitleScene", "TouchBlockScene" }, Scenes());
        // Matches the raw JSON text, so this depends on the saved file having no spaces around the
        // colon.
        Assert.Contains("\"languageType\":\"" + language + "\"", File.ReadAllText(SavePath));
        Assert.Equal(1280, Screen.width);
        Assert.Equal(720, Screen.height);
        Assert.Equal(language, PrefabCacheManager.Instance.getFont().name);
    }

    [Fact]
    public void NextRunKeepsTheStoredSettingsAndShowsTheSavedWorld()
    {
        // The settings are saved before NewRun drops the singletons, so Start has to read them
        // back from the save folder, which stays the same.
        SaveDataManager.Instance.getBaseData().languageType = "Japanese";
        SaveDataManager.Instance.getBaseData().opResolution = 1;
        SaveDataManager.Instance.getGameData().lastWorld = "Red";
        SaveDataManager.Instance.save();
        NewRun();
        // The system language is set to English after saving, so a Japanese result shows that the
        // stored setting wins.
        Host.Language = SystemLanguage.English;
        Program.Start();

        Assert.Equal(LanguageManager.LanguageType.Japanese, LanguageManager.Instance.getLanguage());
        // Red's name is expected on the second line, at index 1, of the WorldName file.
        Assert.Equal(Line("Japanese", "WorldName", 1), LanguageManager.Instance.getText(LanguageManager.WorldName.Red));
        Assert.Equal(BackGroundManager.TYPE.Red, BackGroundManager.Instance.nowBack);
        // A stored opResolution of 1 is expected to give a width of 1920.
        Assert.Equal(1920, Screen.width);
    }

    // getText and getWithString give each category's file; a language change re-reads only the
    // loaded categories, and deleteAll empties them.
    [Fact]
    public void TextsFollowTheFilesOfTheLanguage()
    {
        var lm = LanguageManager.Instance;
        Action<string> matches = language =>
        {
            foreach (LanguageManager.Category c in Enum.GetValues(typeof(LanguageManager.Category)))
            {
                // Each category's word enum is expected to be a nested type of LanguageManager
                // with the category's name; if there is none, GetNestedType returns null and the
                // next line throws.
                Type words = typeof(LanguageManager).GetNestedType(c.ToString());
                var lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "LanguageText", language, "LM_" + c + ".txt"));
                Assert.Equal(Enum.GetNames(words), lm.getWithString(c).Keys);
                Assert.Equal(lines, LanguageManager.dicToString(lm.getWithString(c)));
                foreach (object word in Enum.GetValues(words))
                {
                    // The getText overload for this category's enum is picked by reflection, so
                    // each category needs its own overload.
                    Assert.Equal(lines[(int)word], typeof(LanguageManager).GetMethod("getText", new[] { words }).Invoke(lm, new[] { word }));
                }
            }
        };
        // With fresh singletons, the language before any setLanguage call is expected to be
        // Japanese.
        lm.loadAll();
        matches("Japanese");
        lm.setLanguage(LanguageManager.LanguageType.English);
        matches("English");

        lm.deleteAll();
        lm.setLanguage(LanguageManager.LanguageType.Japanese);
        foreach (LanguageManager.Category c in Enum.GetValues(typeof(LanguageManager.Category)))
        {
            Assert.Empty(lm.getWithString(c));
        }
    }
}
