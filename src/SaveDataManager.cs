using UnityEngine;
using System.IO;

/// <summary>
/// A plain lazily created singleton holding the save data. The first use reads the save file, or
/// starts new data when there is none; save writes all of it back to that one file.
/// </summary>
public class SaveDataManager
{
    [System.Serializable]
    public class BaseData
    {
        public int opResolution;
        // Null until the first launch picks a language.
        public string languageType;
    }

    [System.Serializable]
    public class GameData
    {
        // Null while no world is saved.
        public string lastWorld;
    }

    [System.Serializable]
    public class WorldData
    {
        public bool worldCleared;
    }

    [System.Serializable]
    public class SaveData
    {
        public BaseData baseData = new BaseData();
        public GameData gameData = new GameData();
        // One record per WorldObject.World, indexed by its value.
        public WorldData[] worlds;

        public SaveData()
        {
            worlds = new WorldData[System.Enum.GetNames(typeof(WorldObject.World)).Length];
            for (int i = 0; i < worlds.Length; i++)
            {
                worlds[i] = new WorldData();
            }
        }
    }

    static SaveDataManager singleTon = null;
    SaveData data;

    public static SaveDataManager Instance
    {
        get
        {
            if (singleTon == null)
            {
                singleTon = new SaveDataManager();
            }
            return singleTon;
        }
    }

    SaveDataManager()
    {
        if (File.Exists(filePath()))
        {
            data = JsonUtility.FromJson<SaveData>(File.ReadAllText(filePath()));
        }
        else
        {
            data = new SaveData();
        }
    }

    public BaseData getBaseData()
    {
        return data.baseData;
    }

    public GameData getGameData()
    {
        return data.gameData;
    }

    public WorldData getWorld(WorldObject.World world)
    {
        return data.worlds[(int)world];
    }

    public void save()
    {
        File.WriteAllText(filePath(), JsonUtility.ToJson(data));
    }

    static string filePath()
    {
        return Path.Combine(Application.persistentDataPath, "savedata.json");
    }
}
