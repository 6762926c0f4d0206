/*
 * At start, writes one random Sozler entry, index 0 to Count−1, into the SekilliSoz object's Text.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class SekilliSozler : MonoBehaviour {

    public List<string> Sozler = new List<string>();

	// Use this for initialization
	void Start ()
	{
	    int random = UnityEngine.Random.Range(0, Sozler.Count);
	    GameObject.Find("SekilliSoz").GetComponent<Text>().text = Sozler[random];
	}
}
