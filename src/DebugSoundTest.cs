/*
 * Runs a sound test menu whose BGM and SE rows cycle through SoundLibrary's BGM and SE values with
 * left and right, wrapping at both ends, plus a BACK row. Choosing a row plays the selected sound
 * through SoundManager or, for BACK, closes the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugSoundTest : MenuManagerBase
{
    [SerializeField] InputSetsuna setsuna = null;
    [SerializeField] Text textBGM = null;
    [SerializeField] Text textSE = null;

    /// <summary>
    /// Indices into SoundLibrary.BGM and SoundLibrary.SE, cast back to those enums for the labels
    /// and for playback.
    /// </summary>
    int bgmSeek = 0;
    int seSeek = 0;

    //表示位置
    enum Menus
    {
        BGM = 0,
        SE,
        BACK
    }

    public override void init()
    {
        base.init();

        // Labels are filled from the current indices so they match before any press.
        textBGM.text = ((SoundLibrary.BGM)bgmSeek).ToString();
        textSE.text = ((SoundLibrary.SE)seSeek).ToString();
    }

    public override void up()
    {
        base.up();

        if (getNowIndex() == (int)Menus.BGM)
        {
            if (setsuna.getKey(InputSetsuna.Direction.RIGHT))
            {
                bgmSeek++;
                // With N BGM names, RIGHT at N-1 gives N, which wraps to 0.
                if (bgmSeek >= System.Enum.GetNames(typeof(SoundLibrary.BGM)).Length)
                {
                    bgmSeek = 0;
                }
                textBGM.text = ((SoundLibrary.BGM)bgmSeek).ToString();
            }

            if (setsuna.getKey(InputSetsuna.Direction.LEFT))
            {
                bgmSeek--;
                // LEFT at 0 gives -1, which wraps to the last index, N-1.
                if (bgmSeek < 0)
                {
                    bgmSeek = System.Enum.GetNames(typeof(SoundLibrary.BGM)).Length - 1;
                }
                textBGM.text = ((SoundLibrary.BGM)bgmSeek).ToString();
            }
        }
        else if (getNowIndex() == (int)Menus.SE)
        {
            if (setsuna.getKey(InputSetsuna.Direction.RIGHT))
            {
                seSeek++;
                if (seSeek >= System.Enum.GetNames(typeof(SoundLibrary.SE)).Length)
                {
                    seSeek= 0;
                }
                textSE.text = ((SoundLibrary.SE)seSeek).ToString();
            }

            if (setsuna.getKey(InputSetsuna.Direction.LEFT))
            {
                seSeek--;
                if (seSeek < 0)
                {
                    seSeek = System.Enum.GetNames(typeof(SoundLibrary.SE)).Length - 1;
                }
                textSE.text = ((SoundLibrary.SE)seSeek).ToString();
            }
        }
    }

    public override void choosed(int no)
    {
        base.choosed(no);

        switch (no)
        {
            case ((int)Menus.BGM):
                // Only choosing the row plays a sound; stepping with left and right just changes
                // the label.
                SoundManager.Instance.play((SoundLibrary.BGM)bgmSeek);
                break;
            case ((int)Menus.SE):
                SoundManager.Instance.play((SoundLibrary.SE)seSeek);
                break;
            case ((int)Menus.BACK):
                // BACK closes only this menu through the base cansel.
                cansel();
                break;
        }

    }
}
