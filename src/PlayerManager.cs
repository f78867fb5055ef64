/*
 * Awake stores this component in the static instance, exposing player to other scripts.
 */
using UnityEngine.AI;
using UnityEngine;

public class PlayerManager : MonoBehaviour
{

    public static PlayerManager instance;


    void Awake()
    {
        instance = this;

    }

    public GameObject player;
}
