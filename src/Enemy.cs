/*
 * Data-only component holding an explosion transform and a health value that starts at 2.
 */
using UnityEngine;

	public class Enemy : MonoBehaviour {
        public Transform explosion;
        public int health = 2;
    }
