/*
 * Holds an ad status number and a server address as inspector fields; its Start has no body.
 */
using UnityEngine;
using Microsoft.Win32;
using UnityEngine.Networking;

public class ServerADCtrl : MonoBehaviour
{

    public int CurrentStatus = 0;

    public string ADServerUrl = "http://203.0.113.10:8800";

    void Start()
    {
      
        
    }

}
