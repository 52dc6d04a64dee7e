/*
 * When the object named "RocketSprite" enters this trigger, it broadcasts OnLevelEnding to every
 * active GameObject so that fog, gravity and the rocket stop. It then records progress and loads
 * SuccessScene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class Ender : MonoBehaviour {

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "RocketSprite")
        {
            Object[] objects = FindObjectsOfType(typeof(GameObject));
            GameObject go;
            foreach (Object o in objects)
            {
                go = (GameObject)o;
                go.SendMessage("OnLevelEnding", SendMessageOptions.DontRequireReceiver);
            }
            // A level number is saved only when it is higher than the stored one. The file holds
            // one integer, which MainMenuManager reads back.
            if(SuccessScreenManager.MaxLvlDone < SuccessScreenManager.CurrentLevel)
            {
                SuccessScreenManager.MaxLvlDone = SuccessScreenManager.CurrentLevel;
                File.WriteAllText(Application.persistentDataPath + "/save.txt", SuccessScreenManager.MaxLvlDone.ToString());
            }
            Application.LoadLevel("SuccessScene");
		}
    }
}
