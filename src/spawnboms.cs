/*
 * Spawns a fixed sequence of seven prefabs at a random x in [-2.7, 2.7] and y = -6, with a set
 * pause after each one. The coroutine started in Start repeats this cycle until Player.lose is
 * set.
 */
using System.Collections;
using UnityEngine;

public class spawnboms : MonoBehaviour {

    public GameObject bomb, car, car2, car3, police, heath, candy;
    
    void Start()
    {
        StartCoroutine(Spawn());
    }
    IEnumerator Spawn()
    {
        // lose is checked only at the top of each cycle, so a cycle already under way keeps
        // spawning after a loss. One full cycle lasts 0.4 + 0.2 + 0.3 + 1 + 0.35 + 1 + 0.8 = 4.05
        // s.
        while (!Player.lose)
        {
            Instantiate(police, new Vector2(Random.Range(-2.7f, 2.7f), -6f), Quaternion.identity);
            yield return new WaitForSeconds(0.4f);
            Instantiate(bomb, new Vector2(Random.Range(-2.7f, 2.7f), -6f), Quaternion.identity);
            yield return new WaitForSeconds(0.2f);
            Instantiate(car, new Vector2(Random.Range(-2.7f, 2.7f), -6f), Quaternion.identity);
            yield return new WaitForSeconds(0.3f);
            Instantiate(car3, new Vector2(Random.Range(-2.7f, 2.7f), -6f), Quaternion.identity);
            yield return new WaitForSeconds(1f);
            Instantiate(car2, new Vector2(Random.Range(-2.7f, 2.7f), -6f), Quaternion.identity);
            yield return new WaitForSeconds(0.35f);
            Instantiate(heath, new Vector2(Random.Range(-2.7f, 2.7f), -6f), Quaternion.identity);
            yield return new WaitForSeconds(1f);
            Instantiate(candy, new Vector2(Random.Range(-2.7f, 2.7f), -6f), Quaternion.identity);
            yield return new WaitForSeconds(0.8f);
            
        }
         
    }
}
