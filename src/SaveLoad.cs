/*
 * Saves the current CharacterInventory as a JSON string, written with BinaryFormatter to one file
 * under persistentDataPath, and loads it back. Both Save and Load read CharacterInventory.current.
 * Save must have run before Load finds a file; if there is no file, Load does nothing.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
public class SaveLoad : MonoBehaviour
{
    public static SaveLoad current;
    public static CharacterInventory charInv;

    void Start()
    {
        // Keeps this object alive when a new scene is loaded.
        DontDestroyOnLoad(this);
    }
    public static void Save()
    {
        charInv = CharacterInventory.current;
        BinaryFormatter bf = new BinaryFormatter();
        using(FileStream file = File.Create(Application.persistentDataPath + "/savedCharacter." + "char")){
            // The inventory is turned into a JSON string first, so the formatter writes only that
            // string.
            bf.Serialize(file, JsonUtility.ToJson(charInv));
        }
      
        
    }
    public static void Load()
    {
        if(File.Exists(Application.persistentDataPath + "/savedCharacter." + "char"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            using(FileStream file = File.Open(Application.persistentDataPath + "/savedCharacter." + "char", FileMode.Open)){
                charInv = CharacterInventory.current;
                // Copies the saved values into the existing inventory instead of creating a new
                // one, so other references to it see the loaded values.
                JsonUtility.FromJsonOverwrite((string)bf.Deserialize(file), charInv);
            }
            
        }
    }
}
