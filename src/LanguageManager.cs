/*
 * Holds the game's localized text as sixteen string-to-string dictionaries, one per text category,
 * filled from text assets under a Resources folder at LanguageText/<language>/. The constructor
 * subscribes one Init_ handler per category to the textCSVs event, so loadAll, deleteAll and
 * setLanguage each send a single CSVLoadType to every category at once. Each handler reads its
 * file line by line and keys line n by the name of member n of that category's enum. getText later
 * rebuilds that key from an enum value. The red_ flags record which categories are loaded, so
 * RELOAD after a language change refreshes only those.
 */
using UnityEngine;
using System.IO;
using System;
using System.Reflection;
using System.Collections.Generic;

/// <summary>
/// The constructor is public, so new LanguageManager() makes a separate set of dictionaries that
/// needs its own loadAll; only Instance shares one object.
/// </summary>
public class LanguageManager
{
	/// <summary>
	/// Assigned only inside Instance on first access; as plain static state it outlives scene
	/// loads.
	/// </summary>
	static LanguageManager singleTon = null;
	public delegate void LangDelegate(CSVLoadType t);

	/// <summary>
	/// Starts with an empty handler, so raising the event never hits a null delegate; subscribed
	/// handlers run in the order they were added.
	/// </summary>
	public event LangDelegate textCSVs = delegate (CSVLoadType t) {};

	/// <summary>
	/// One flag per category, true while its dictionary holds loaded text; NEW sets it, DELETE
	/// clears it, and RELOAD skips any category whose flag is false.
	/// </summary>
	private bool red_LM_CharaName;
	private bool red_LM_ClearScreen;
	private bool red_LM_Config;
	private bool red_LM_Ending;
	private bool red_LM_FoundPiece;
	private bool red_LM_FullRun;
	private bool red_LM_Hint;
	private bool red_LM_PauseMenu;
	private bool red_LM_SpeedRun;
	private bool red_LM_StatusScreen;
	private bool red_LM_Talking;
	private bool red_LM_TrophyText;
	private bool red_LM_Tutorial;
	private bool red_LM_UI;
	private bool red_LM_WorldName;
	private bool red_LM_XkeyText;

	/// <summary>
	/// NEW always clears and re-reads, RELOAD re-reads only categories already loaded, and DELETE
	/// empties the dictionary and marks it unloaded.
	/// </summary>
	public enum CSVLoadType
	{
		NEW,
		RELOAD,
		DELETE,
	}

	/// <summary>
	/// Each member's name must match a get&lt;Name&gt;Array method, because getWithString builds
	/// that method name as a string; all sixteen members currently match.
	/// </summary>
	public enum Category
	{
		WorldName,
		CharaName,
		UI,
		Config,
		TrophyText,
		PauseMenu,
		FoundPiece,
		XkeyText,
		StatusScreen,
		Tutorial,
		ClearScreen,
		Talking,
		Hint,
		Ending,
		SpeedRun,
		FullRun,
	}

	/// <summary>
	/// Member order is key order: the first line of LM_CharaName becomes NameBLUE, the second
	/// NameRED, and so on, so reordering members relabels the loaded text.
	/// </summary>
	public enum CharaName
	{
		NameBLUE,
		NameRED,
		NameYELLOW,
		NameGREEN,
		NameSKY,
		NamePURPLE,
	}

	public enum ClearScreen
	{
		m1,
		m2,
		m3,
	}

	public enum Config
	{
		title_1,
		title_2,
		title_3,
		button_1,
		button_2,
		button_3,
		button_4,
		button_5,
		button_6,
		button_7,
		atten,
	}

	public enum Ending
	{
		last_comment,
		ending_normal,
		ending_true,
		result1,
		result2,
		result3,
		result4,
		result5,
	}

	public enum FoundPiece
	{
		m1,
		m2,
		m3,
	}

	public enum FullRun
	{
		clear_message1,
		clear_message2,
	}

	public enum Hint
	{
		hint_1,
		hint_2,
		hint_3,
		hint_4,
		hint_5,
	}

	public enum PauseMenu
	{
		m1,
		m2,
		m3,
		m4,
		m5,
		m6,
		to_warp,
		to_title,
		to_replay,
	}

	public enum SpeedRun
	{
		status1,
		status2,
		status3,
		status4,
		play_back1,
		play_back2,
	}

	public enum StatusScreen
	{
		top_menu1,
		top_menu2,
		top_menu3,
		crew1,
		crew2,
		play_status1,
		play_status2,
		play_status3,
		tuto_pad1,
		tuto_pad2,
		tuto_pad3,
		tuto_pad4,
		tuto_pad5,
		tuto_des1,
		tuto_des2,
		tuto_des3,
		tuto_des4,
		tuto_des5,
	}

	public enum Talking
	{
		Eden,
		Dreal1,
		Dreal2,
		Dreal3,
		History1,
		History2,
		History3,
		History4,
		History5,
		History6,
		History7,
		History8,
		History9,
		History10,
		HistoryLast,
		Free1,
		friend_get,
		hint_ending,
		demo_end,
	}

	public enum TrophyText
	{
		trophy_name_0,
		trophy_desc_0,
		trophy_name_1,
		trophy_desc_1,
		trophy_name_2,
		trophy_desc_2,
		trophy_name_3,
		trophy_desc_3,
		trophy_name_4,
		trophy_desc_4,
		trophy_name_5,
		trophy_desc_5,
		trophy_name_6,
		trophy_desc_6,
		trophy_name_7,
		trophy_desc_7,
		trophy_name_8,
		trophy_desc_8,
		trophy_name_9,
		trophy_desc_9,
		trophy_name_10,
		trophy_desc_10,
		trophy_name_11,
		trophy_desc_11,
		trophy_name_12,
		trophy_desc_12,
		trophy_name_13,
		trophy_desc_13,
		trophy_name_14,
		trophy_desc_14,
		trophy_end,
	}

	public enum Tutorial
	{
		first_text1, 
		first_text2, 
		move_1, 
		move_2, 
		move_3, 
		move_4, 
		move_5, 
		move_6, 
		phone_1, 
		phone_2, 
		jump_1, 
		jump_2, 
		jump_3, 
		jump_4, 
		color_1, 
		color_2, 
		color_3, 
		dush_1, 
		dush_p1, 
		dush_p2_1, 
		dush_p2_2, 
		dush_p3, 
	}

	/// <summary>
	/// Fifty-three members; inserting one in the middle moves every later key one line further down
	/// LM_UI.
	/// </summary>
	public enum UI
	{
		yes,
		no,
		ok,
		title_menu1,
		title_menu2,
		title_menu3,
		title_menu4,
		title_menu5,
		title_story_0,
		title_story_1,
		title_story_2,
		title_story_3,
		title_story_4,
		title_story_5,
		title_init_game,
		title_speed_1,
		title_speed_2,
		title_speed_3,
		ranking_screen_1,
		ranking_screen_2,
		ranking_screen_sending,
		ranking_screen_error,
		ranking_input_name,
		full_ui_1,
		full_ui_2,
		full_choose_1,
		full_choose_2,
		title_mode_aleat1,
		title_mode_aleat2,
		title_mode_aleat3,
		option_top1,
		option_top2,
		option_top3,
		option_top4,
		option_top5,
		option_top6,
		option_top7,
		option_sound1,
		option_sound2,
		option_sound3,
		option_sound4,
		option_graphic1,
		option_graphic2,
		option_graphic3,
		delete_data1,
		delete_data2,
		delete_data3,
		keyconfig_reset,
		please_review1,
		please_review2,
		mode_unlock0,
		mode_unlock1,
		mode_unlock2,
	}

	public enum WorldName
	{
		Center,
		Red,
		Yellow,
		Green,
		Sky,
		Blue,
		Purple,
		Black,
		RoadToEnd,
		SpeedRunRoom,
		DebugArea,
	}

	public enum XkeyText
	{
		move, 
		talk,
		swap,
	}

	/// <summary>
	/// Looks up by the member's name, so the category must have been loaded first; before loadAll,
	/// or after deleteAll, the indexer throws KeyNotFoundException.
	/// </summary>
	public string getText(CharaName word)
	{
		return sDictionary_CharaName [word.ToString ()];
	}

	/// <summary>
	/// Returns the live dictionary, not a copy; because reloads Clear and refill this same
	/// instance, a held reference sees later reloads and deletes.
	/// </summary>
	public Dictionary<string, string> getCharaNameArray()
	{
		return sDictionary_CharaName;
	}

	public string getText(ClearScreen word)
	{
		return sDictionary_ClearScreen [word.ToString ()];
	}

	public Dictionary<string, string> getClearScreenArray()
	{
		return sDictionary_ClearScreen;
	}

	public string getText(Config word)
	{
		return sDictionary_Config [word.ToString ()];
	}

	public Dictionary<string, string> getConfigArray()
	{
		return sDictionary_Config;
	}

	public string getText(Ending word)
	{
		return sDictionary_Ending [word.ToString ()];
	}

	public Dictionary<string, string> getEndingArray()
	{
		return sDictionary_Ending;
	}

	public string getText(FoundPiece word)
	{
		return sDictionary_FoundPiece [word.ToString ()];
	}

	public Dictionary<string, string> getFoundPieceArray()
	{
		return sDictionary_FoundPiece;
	}

	public string getText(FullRun word)
	{
		return sDictionary_FullRun [word.ToString ()];
	}
	
	public Dictionary<string, string> getFullRunArray()
	{
		return sDictionary_FullRun;
	}

	public string getText(Hint word)
	{
		return sDictionary_Hint [word.ToString ()];
	}
	
	public Dictionary<string, string> getHintArray()
	{
		return sDictionary_Hint;
	}

	public string getText(PauseMenu word)
	{
		return sDictionary_PauseMenu [word.ToString ()];
	}
	
	public Dictionary<string, string> getPauseMenuArray()
	{
		return sDictionary_PauseMenu;
	}

	public string getText(SpeedRun word)
	{
		return sDictionary_SpeedRun [word.ToString ()];
	}
	
	public Dictionary<string, string> getSpeedRunArray()
	{
		return sDictionary_SpeedRun;
	}

	public string getText(StatusScreen word)
	{
		return sDictionary_StatusScreen [word.ToString ()];
	}
	
	public Dictionary<string, string> getStatusScreenArray()
	{
		return sDictionary_StatusScreen;
	}

	public string getText(Talking word)
	{
		return sDictionary_Talking [word.ToString ()];
	}
	
	public Dictionary<string, string> getTalkingArray()
	{
		return sDictionary_Talking;
	}

	public string getText(TrophyText word)
	{
		return sDictionary_TrophyText [word.ToString ()];
	}
	
	public Dictionary<string, string> getTrophyTextArray()
	{
		return sDictionary_TrophyText;
	}

	public string getText(Tutorial word)
	{
		return sDictionary_Tutorial [word.ToString ()];
	}
	
	public Dictionary<string, string> getTutorialArray()
	{
		return sDictionary_Tutorial;
	}

	public string getText(UI word)
	{
		return sDictionary_UI [word.ToString ()];
	}
	
	/// <summary>
	/// getWithString reaches this through Category.UI by building the name getUIArray.
	/// </summary>
	public Dictionary<string, string> getUIArray()
	{
		return sDictionary_UI;
	}

	public string getText(WorldName word)
	{
		return sDictionary_WorldName [word.ToString ()];
	}

	public Dictionary<string, string> getWorldNameArray()
	{
		return sDictionary_WorldName;
	}

	public string getText(XkeyText word)
	{
		return sDictionary_XkeyText [word.ToString ()];
	}

	public Dictionary<string, string> getXkeyTextArray()
	{
		return sDictionary_XkeyText;
	}





	/// <summary>
	/// With RELOAD on a category that is not loaded, the method returns at once. NEW loads whatever
	/// the flag says. Any other NEW or RELOAD clears the dictionary and re-reads the file in the
	/// current language.
	/// </summary>
	private void Init_CharaName(CSVLoadType t)
	{
		if(t == CSVLoadType.NEW || t == CSVLoadType.RELOAD)
		{
			if(!red_LM_CharaName)
			{
				if(t == CSVLoadType.RELOAD)
				{
					return;
				}
			}
			sDictionary_CharaName.Clear();
			StringReader sr = loadCSV("LM_CharaName");
			int num = 0;
			// Peek returns -1 at the end of the text, which ends the loop. An empty line still
			// peeks as a line-break character, so it is stored as an empty string and later lines
			// land on the following members.
			while (sr.Peek() > 1)
			{
				// Line n is keyed by enum member n, and each literal backslash-n pair becomes the
				// platform newline. A file longer than the enum still loads: with six CharaName
				// members, a seventh line is keyed "6", because an undefined enum value prints as
				// its number. Keys never repeat, so Add does not throw.
				sDictionary_CharaName.Add(((CharaName)num).ToString(), sr.ReadLine().Replace("\\n", System.Environment.NewLine));
				num++;
			}
			// Reached only after the whole file is read; if loadCSV throws, the dictionary is
			// already cleared but the flag keeps its previous value.
			red_LM_CharaName = true;
		}
		else if(t == CSVLoadType.DELETE)
		{
			// Clears without touching any asset, so a later RELOAD skips this category until NEW
			// runs again.
			sDictionary_CharaName.Clear();
			red_LM_CharaName = false;
		}
	}

	private void Init_ClearScreen(CSVLoadType t)
	{
		if(t == CSVLoadType.NEW || t == CSVLoadType.RELOAD)
		{
			if(!red_LM_ClearScreen)
			{
				if(t == CSVLoadType.RELOAD)
				{
					return;
				}
			}
			sDictionary_ClearScreen.Clear();
			StringReader sr = loadCSV("LM_ClearScreen");
			int num = 0;
			while (sr.Peek() > 1)
			{
				sDictionary_ClearScreen.Add(((ClearScreen)num).ToString(), sr.ReadLine().Replace("\\n", System.Environment.NewLine));
				num++;
			}
			red_LM_ClearScreen = true;
		}
		else if(t == CSVLoadType.DELETE)
		{
			sDictionary_ClearScreen.Clear();
			red_LM_ClearScreen = false;
		}
	}

	private void Init_Config(CSVLoadType t)
	{
		if(t == CSVLoadType.NEW || t == CSVLoadType.RELOAD)
		{
			if(!red_LM_Config)
			{
				if(t == CSVLoadType.RELOAD)
				{
					return;
				}
			}
			sDictionary_Config.Clear();
			StringReader sr = loadCSV("LM_Config");
			int num = 0;
			while (sr.Peek() > 1)
			{
				sDictionary_Config.Add(((Config)num).ToString(), sr.ReadLine().Replace("\\n", System.Environment.NewLine));
				num++;
			}
			red_LM_Config = true;
		}
		else if(t == CSVLoadType.DELETE)
		{
			sDictionary_Config.Clear();
			red_LM_Config = false;
		}
	}

	private void Init_Ending(CSVLoadType t)
	{
		if(t == CSVLoadType.NEW || t == CSVLoadType.RELOAD)
		{
			if(!red_LM_Ending)
			{
				if(t == CSVLoadType.RELOAD)
				{
					return;
				}
			}
			sDictionary_Ending.Clear();
			StringReader sr = loadCSV("LM_Ending");
			int num = 0;
			while (sr.Peek() > 1)
			{
				sDictionary_Ending.Add(((Ending)num).ToString(), sr.ReadLine().Replace("\\n", System.Environment.NewLine));
				num++;
			}
			red_LM_Ending = true;
		}
		else if(t == CSVLoadType.DELETE)
		{
			sDictionary_Ending.Clear();
			red_LM_Ending = false;
		}
	}

	private void Init_FoundPiece(CSVLoadType t)
	{
		if(t == CSVLoadType.NEW || t == CSVLoadType.RELOAD)
		{
			if(!red_LM_FoundPiece)
			{
				if(t == CSVLoadType.RELOAD)
				{
					return;
				}
			}
			sDictionary_FoundPiece.Clear();
			StringReader sr = loadCSV("LM_FoundPiece");
			int num = 0;
			while (sr.Peek() > 1)
			{
				// FoundPiece shares the names m1 to m3 with ClearScreen, but each category has its
				// own dictionary, so the keys never collide.
				sDictionary_FoundPiece.Add(((FoundPiece)num).ToString(), sr.ReadLine().Replace("\\n", System.Environment.NewLine));
				num++;
			}
			red_LM_FoundPiece = true;
		}
		else if(t == CSVLoadType.DELETE)
		{
			sDictionary_FoundPiece.Clear();
			red_LM_FoundPiece = false;
		}
	}

	private void Init_FullRun(CSVLoadType t)
	{
		if(t == CSVLoadType.NEW || t == CSVLoadType.RELOAD)
		{
			if(!red_LM_FullRun)
			{
				if(t == CSVLoadType.RELOAD)
				{
					return;
				}
			}
			sDictionary_FullRun.Clear();
			StringReader sr = loadCSV("LM_FullRun");
			int num = 0;
			while (sr.Peek() > 1)
			{
				sDictionary_FullRun.Add(((FullRun)num).ToString(), sr.ReadLine().Replace("\\n", System.Environment.NewLine));
				num++;
			}
			red_LM_FullRun = true;
		}
		else if(t == CSVLoadType.DELETE)
		{
			sDictionary_FullRun.Clear();
			red_LM_FullRun = false;
		}
	}

	private void Init_Hint(CSVLoadType t)
	{
		if(t == CSVLoadType.NEW || t == CSVLoadType.RELOAD)
		{
			if(!red_LM_Hint)
			{
				if(t == CSVLoadType.RELOAD)
				{
					return;
				}
			}
			sDictionary_Hint.Clear();
			StringReader sr = loadCSV("LM_Hint");
			int num = 0;
			while (sr.Peek() > 1)
			{
				sDictionary_Hint.Add(((Hint)num).ToString(), sr.ReadLine().Replace("\\n", System.Environment.NewLine));
				num++;
			}
			red_LM_Hint = true;
		}
		else if(t == CSVLoadType.DELETE)
		{
			sDictionary_Hint.Clear();
			red_LM_Hint = false;
		}
	}

	private void Init_PauseMenu(CSVLoadType t)
	{
		if(t == CSVLoadType.NEW || t == CSVLoadType.RELOAD)
		{
			if(!red_LM_PauseMenu)
			{
				if(t == CSVLoadType.RELOAD)
				{
					return;
				}
			}
			sDictionary_PauseMenu.Clear();
			StringReader sr = loadCSV("LM_PauseMenu");
			int num = 0;
			while (sr.Peek() > 1)
			{
				sDictionary_PauseMenu.Add(((PauseMenu)num).ToString(), sr.ReadLine().Replace("\\n", System.Environment.NewLine));
				num++;
			}
			red_LM_PauseMenu = true;
		}
		else if(t == CSVLoadType.DELETE)
		{
			sDictionary_PauseMenu.Clear();
			red_LM_PauseMenu = false;
		}
	}

	private void Init_SpeedRun(CSVLoadType t)
	{
		if(t == CSVLoadType.NEW || t == CSVLoadType.RELOAD)
		{
			if(!red_LM_SpeedRun)
			{
				if(t == CSVLoadType.RELOAD)
				{
					return;
				}
			}
			sDictionary_SpeedRun.Clear();
			StringReader sr = loadCSV("LM_SpeedRun");
			int num = 0;
			while (sr.Peek() > 1)
			{
				sDictionary_SpeedRun.Add(((SpeedRun)num).ToString(), sr.ReadLine().Replace("\\n", System.Environment.NewLine));
				num++;
			}
			red_LM_SpeedRun = true;
		}
		else if(t == CSVLoadType.DELETE)
		{
			sDictionary_SpeedRun.Clear();
			red_LM_SpeedRun = false;
		}
	}

	private void Init_StatusScreen(CSVLoadType t)
	{
		if(t == CSVLoadType.NEW || t == CSVLoadType.RELOAD)
		{
			if(!red_LM_StatusScreen)
			{
				if(t == CSVLoadType.RELOAD)
				{
					return;
				}
			}
			sDictionary_StatusScreen.Clear();
			StringReader sr = loadCSV("LM_StatusScreen");
			int num = 0;
			while (sr.Peek() > 1)
			{
				sDictionary_StatusScreen.Add(((StatusScreen)num).ToString(), sr.ReadLine().Replace("\\n", System.Environment.NewLine));
				num++;
			}
			red_LM_StatusScreen = true;
		}
		else if(t == CSVLoadType.DELETE)
		{
			sDictionary_StatusScreen.Clear();
			red_LM_StatusScreen = false;
		}
	}

	private void Init_Talking(CSVLoadType t)
	{
		if(t == CSVLoadType.NEW || t == CSVLoadType.RELOAD)
		{
			if(!red_LM_Talking)
			{
				if(t == CSVLoadType.RELOAD)
				{
					return;
				}
			}
			sDictionary_Talking.Clear();
			StringReader sr = loadCSV("LM_Talking");
			int num = 0;
			while (sr.Peek() > 1)
			{
				sDictionary_Talking.Add(((Talking)num).ToString(), sr.ReadLine().Replace("\\n", System.Environment.NewLine));
				num++;
			}
			red_LM_Talking = true;
		}
		else if(t == CSVLoadType.DELETE)
		{
			sDictionary_Talking.Clear();
			red_LM_Talking = false;
		}
	}

	private void Init_TrophyText(CSVLoadType t)
	{
		if(t == CSVLoadType.NEW || t == CSVLoadType.RELOAD)
		{
			if(!red_LM_TrophyText)
			{
				if(t == CSVLoadType.RELOAD)
				{
					return;
				}
			}
			sDictionary_TrophyText.Clear();
			StringReader sr = loadCSV("LM_TrophyText");
			int num = 0;
			while (sr.Peek() > 1)
			{
				sDictionary_TrophyText.Add(((TrophyText)num).ToString(), sr.ReadLine().Replace("\\n", System.Environment.NewLine));
				num++;
			}
			red_LM_TrophyText = true;
		}
		else if(t == CSVLoadType.DELETE)
		{
			sDictionary_TrophyText.Clear();
			red_LM_TrophyText = false;
		}
	}

	private void Init_Tutorial(CSVLoadType t)
	{
		if(t == CSVLoadType.NEW || t == CSVLoadType.RELOAD)
		{
			if(!red_LM_Tutorial)
			{
				if(t == CSVLoadType.RELOAD)
				{
					return;
				}
			}
			sDictionary_Tutorial.Clear();
			StringReader sr = loadCSV("LM_Tutorial");
			int num = 0;
			while (sr.Peek() > 1)
			{
				sDictionary_Tutorial.Add(((Tutorial)num).ToString(), sr.ReadLine().Replace("\\n", System.Environment.NewLine));
				num++;
			}
			red_LM_Tutorial = true;
		}
		else if(t == CSVLoadType.DELETE)
		{
			sDictionary_Tutorial.Clear();
			red_LM_Tutorial = false;
		}
	}

	private void Init_UI(CSVLoadType t)
	{
		if(t == CSVLoadType.NEW || t == CSVLoadType.RELOAD)
		{
			if(!red_LM_UI)
			{
				if(t == CSVLoadType.RELOAD)
				{
					return;
				}
			}
			sDictionary_UI.Clear();
			StringReader sr = loadCSV("LM_UI");
			int num = 0;
			while (sr.Peek() > 1)
			{
				sDictionary_UI.Add(((UI)num).ToString(), sr.ReadLine().Replace("\\n", System.Environment.NewLine));
				num++;
			}
			red_LM_UI = true;
		}
		else if(t == CSVLoadType.DELETE)
		{
			sDictionary_UI.Clear();
			red_LM_UI = false;
		}
	}

	private void Init_WorldName(CSVLoadType t)
	{
		if(t == CSVLoadType.NEW || t == CSVLoadType.RELOAD)
		{
			if(!red_LM_WorldName)
			{
				if(t == CSVLoadType.RELOAD)
				{
					return;
				}
			}
			sDictionary_WorldName.Clear();
			StringReader sr = loadCSV("LM_WorldName");
			int num = 0;
			while (sr.Peek() > 1)
			{
				sDictionary_WorldName.Add(((WorldName)num).ToString(), sr.ReadLine().Replace("\\n", System.Environment.NewLine));
				num++;
			}
			red_LM_WorldName = true;
		}
		else if(t == CSVLoadType.DELETE)
		{
			sDictionary_WorldName.Clear();
			red_LM_WorldName = false;
		}
	}
	
	private void Init_XkeyText(CSVLoadType t)
	{
		if(t == CSVLoadType.NEW || t == CSVLoadType.RELOAD)
		{
			if(!red_LM_XkeyText)
			{
				if(t == CSVLoadType.RELOAD)
				{
					return;
				}
			}
			sDictionary_XkeyText.Clear();
			StringReader sr = loadCSV("LM_XkeyText");
			int num = 0;
			while (sr.Peek() > 1)
			{
				sDictionary_XkeyText.Add(((XkeyText)num).ToString(), sr.ReadLine().Replace("\\n", System.Environment.NewLine));
				num++;
			}
			red_LM_XkeyText = true;
		}
		else if(t == CSVLoadType.DELETE)
		{
			sDictionary_XkeyText.Clear();
			red_LM_XkeyText = false;
		}
	}

	/// <summary>
	/// Broadcasts NEW, so every category re-reads from the current language whatever its flag says;
	/// this is how a category whose flag is false gets loaded, since RELOAD skips it.
	/// </summary>
	public void loadAll()
	{
		textCSVs(CSVLoadType.NEW);
	}
	
	/// <summary>
	/// Empties every dictionary and clears every flag, so getText throws until loadAll runs again,
	/// and setLanguage alone then loads nothing.
	/// </summary>
	public void deleteAll()
	{
		textCSVs (CSVLoadType.DELETE);
	}

	/// <summary>
	/// For Category.UI this builds getUIArray. Type.GetType with a bare name searches the calling
	/// assembly and the core library, which finds this class because it has no namespace. GetMethod
	/// with only a name finds public methods, and every getter is public.
	/// </summary>
	public Dictionary<string, string> getWithString (Category cate)
	{
		Type type = Type.GetType ("LanguageManager");

		MethodInfo method = type.GetMethod ("get" + cate.ToString () + "Array");

		// Invoking with null arguments fits the parameterless getters, and the cast returns the
		// same live dictionary the direct getter would.
		return (Dictionary<string, string>)method.Invoke (this, null);
	}

	/// <summary>
	/// Copies only the values, in the dictionary's enumeration order, and drops the keys; an empty
	/// dictionary gives an empty array.
	/// </summary>
	public static string[] dicToString(Dictionary<string, string> dic)
	{
		string[] array = new string[dic.Values.Count];
		dic.Values.CopyTo(array, 0);
		return array;
	}

	protected StringReader loadCSV(string path)
	{
		// For English and LM_UI the path is LanguageText/English/LM_UI, without a file extension,
		// as Resources.Load expects. If no TextAsset is found there, the as-cast yields null and
		// reading data.text throws.
		TextAsset data = Resources.Load("LanguageText/" + m_languageType.ToString() + "/" + path) as TextAsset;
		return new StringReader(data.text);
	}

	/// <summary>
	/// Created on first access. The constructor subscribes the loaders but loads nothing, so
	/// callers still need loadAll before getText.
	/// </summary>
	public static LanguageManager Instance
	{
		get
		{
			if (singleTon == null) 
			{
				singleTon = new LanguageManager();
			}
			return singleTon;
		}
	}

	/// <summary>
	/// Subscription order is the order categories load in each broadcast, WorldName first and
	/// FullRun last. A new category also needs its flag, dictionary, enums, getters and Category
	/// member.
	/// </summary>
	public LanguageManager()
	{
		//全言語読込
		textCSVs += new LangDelegate(Init_WorldName);
		textCSVs += new LangDelegate(Init_CharaName);
		textCSVs += new LangDelegate(Init_UI);
		textCSVs += new LangDelegate(Init_Config);
		textCSVs += new LangDelegate(Init_TrophyText);
		textCSVs += new LangDelegate(Init_PauseMenu);
		textCSVs += new LangDelegate(Init_FoundPiece);
		textCSVs += new LangDelegate(Init_XkeyText);
		textCSVs += new LangDelegate(Init_StatusScreen);
		textCSVs += new LangDelegate(Init_Tutorial);
		textCSVs += new LangDelegate(Init_ClearScreen);
		textCSVs += new LangDelegate(Init_Talking);
		textCSVs += new LangDelegate(Init_Hint);
		textCSVs += new LangDelegate(Init_Ending);
		textCSVs += new LangDelegate(Init_SpeedRun);
		textCSVs += new LangDelegate(Init_FullRun);
	}

	/// <summary>
	/// A member's ToString is the folder name in loadCSV, so renaming a member means renaming its
	/// folder. Japanese is value 0, and so it is the default for m_languageType.
	/// </summary>
	public enum LanguageType
	{
		//	上から順に、テキストが格納されるフォルダ名を設定してください。
		Japanese,
		English
	}

	public LanguageType getLanguage()
	{
		return m_languageType;
	}
	
	/// <summary>
	/// The field is set before the broadcast because loadCSV reads it. RELOAD then re-reads only
	/// loaded categories: after loadAll all sixteen switch, while after deleteAll nothing changes.
	/// </summary>
	public void setLanguage(LanguageType t)
	{
		m_languageType = t;
		textCSVs(CSVLoadType.RELOAD);
	}
	
	/// <summary>
	/// Unassigned until setLanguage, so it starts as Japanese.
	/// </summary>
	LanguageType m_languageType;

	/// <summary>
	/// Created once with the object and reused; loads Clear and refill these dictionaries instead
	/// of replacing them, so references returned by the get...Array methods stay valid.
	/// </summary>
	private Dictionary<string, string> sDictionary_CharaName = new Dictionary<string, string>();
	private Dictionary<string, string> sDictionary_ClearScreen = new Dictionary<string, string>();
	private Dictionary<string, string> sDictionary_Config = new Dictionary<string, string>();
	private Dictionary<string, string> sDictionary_Ending = new Dictionary<string, string>();
	private Dictionary<string, string> sDictionary_FoundPiece = new Dictionary<string, string>();
	private Dictionary<string, string> sDictionary_FullRun = new Dictionary<string, string>();
	private Dictionary<string, string> sDictionary_Hint = new Dictionary<string, string>();
	private Dictionary<string, string> sDictionary_PauseMenu = new Dictionary<string, string>();
	private Dictionary<string, string> sDictionary_SpeedRun = new Dictionary<string, string>();
	private Dictionary<string, string> sDictionary_StatusScreen = new Dictionary<string, string>();
	private Dictionary<string, string> sDictionary_Talking = new Dictionary<string, string>();
	private Dictionary<string, string> sDictionary_TrophyText = new Dictionary<string, string>();
	private Dictionary<string, string> sDictionary_Tutorial = new Dictionary<string, string>();
	private Dictionary<string, string> sDictionary_UI = new Dictionary<string, string>();
	private Dictionary<string, string> sDictionary_WorldName = new Dictionary<string, string>();
	private Dictionary<string, string> sDictionary_XkeyText = new Dictionary<string, string>();

	private static LangDelegate gc;
}
