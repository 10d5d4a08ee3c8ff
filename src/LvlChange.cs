/*
 * Moves the player between scenes through paired entrances. Touching this trigger shows a
 * transition screen, waits 1.2 seconds, records this entrance's LevelConnection and loads the
 * target scene. In the new scene, the LvlChange holding the same connection asset puts the player
 * on its spawn point and hides its transition screen in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;


public class LvlChange : MonoBehaviour
{
    [SerializeField]
    private LevelConnection _connection;

    [SerializeField]
    private string _targetSceneName;
    [SerializeField]
    private Transform _spawnPoint;

    [SerializeField]
    private GameObject LevelChangeMenu;
    



    public void Start()
    {
       
        // With no connection assigned, this also matches while ActiveConnection is still null, as
        // on a first load.
        if (_connection == LevelConnection.ActiveConnection)
        {
            var player = GameObject.FindGameObjectWithTag("Player");
            if (player != null)
            {
                player.transform.position = _spawnPoint.position;
                LevelChangeMenu.SetActive(false);
            }
        }
    }



    private IEnumerator HandleLevelChange()
    {
        LevelChangeMenu.SetActive(true);

        yield return new WaitForSeconds(1.2f);

        LevelConnection.ActiveConnection = _connection;
        Debug.Log("Changing level");
       SceneManager.LoadSceneAsync(_targetSceneName);


    }

    private void OnTriggerEnter(Collider collision)
    {
        {
            if (collision.gameObject.CompareTag("Player"))
            {
                StartCoroutine(HandleLevelChange());
                
            }
        }
    }

        

}
