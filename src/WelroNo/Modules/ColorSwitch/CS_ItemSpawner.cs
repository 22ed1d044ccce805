/*
 * Spawns one copy of itemToSpawn at this object's position when the scene starts, getting it from
 * CS_TrashMan.spawn. In split mode, when the game controller and its obstacleBG both exist, the
 * copy is parented under that background so it moves with it; otherwise its parent is left as
 * spawn returned it.
 */
using UnityEngine;
using WelroNo.Modules;
using WelroNo.Modules.ColorSwitch;

namespace WelroNo.Modules.ColorSwitch
{
    public class CS_ItemSpawner:MonoBehaviour
    {

       [Tooltip("The item that will be spawned here. We use this method because now we can edit one item in the project and it will replace all the items in all sections without having to edit each one")]
       public Transform itemToSpawn;

       void Start()
       {
           if (itemToSpawn)
           {
               Transform spawnedItem = CS_TrashMan.spawn(itemToSpawn.gameObject).transform;
               spawnedItem.position = transform.position;
               if (CS_GameController.Instance)
               {
                   if (CS_GameController.Instance.obstacleBG)
                   {
                       if (CS_GameController.Instance.gameMode == CS_GameMode.SplitMode)
                       {
                           spawnedItem.SetParent(CS_GameController.Instance.obstacleBG.transform);
                       }
                   }
               }
           }
       }
    }
}
