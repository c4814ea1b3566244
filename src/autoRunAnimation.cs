/*
 * On Awake, sends PlayLoop to this object's scripts, starting looping animations.
 */
using UnityEngine;
[System.Serializable]
public class autoRunAnimation : MonoBehaviour{
    public void Awake (){
        SendMessage("PlayLoop");
    }
}
