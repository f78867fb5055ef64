using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Reflection;
public class SaveLoad : MonoBehaviour
{
    public static SaveLoad current;
    public static CharacterInventory charInv;

    void Start()
    {
        DontDestroyOnLoad(this);
    }
    public static void Save()
    {
        charInv = CharacterInventory.current;
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/savedCharacter." + "char");
        bf.Serialize(file, charInv);
        file.Close();
      
        
    }
    public static void Load()
    {
        if(File.Exists(Application.persistentDataPath + "/savedCharacter." + "char"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/savedCharacter." + "char", FileMode.Open);
            charInv = (CharacterInventory)bf.Deserialize(file);
            file.Close();
            // The loaded values go onto the player that the game reads.
            foreach(FieldInfo field in typeof(CharacterInventory).GetFields(BindingFlags.Public | BindingFlags.Instance)){
                field.SetValue(CharacterInventory.current, field.GetValue(charInv));
            }
            
        }
    }
}
