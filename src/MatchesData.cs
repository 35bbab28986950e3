/*
 * A plain data object for one match: a count, a horizontal flag and an element list. addElements
 * replaces the list reference instead of appending to it, and logs its size.
 */
using UnityEngine;
using System.Collections.Generic;

public class MatchesData {

	public int count {get;set;}
	public bool horizontal {get;set;}
	
	List<Element> elementsList = new List<Element>();

	// Use this for initialization
	void Start () {
	
	}

	public void addElements(List<Element> elList){
		elementsList = elList;
		Debug.Log("Count == "+elementsList.Count.ToString());

	}

	public List<Element> getElements(){
		return elementsList;
	}

}
