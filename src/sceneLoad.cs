/*
 * Loads the saved inventory data once, when this object starts.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;

public class sceneLoad : MonoBehaviour
{

    void Start()
    {
        SaveLoad.Load();
    }
}
