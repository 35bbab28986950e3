/*
 * Holds the parsed description of the current level as a static instance that survives scene
 * loads. LevelParser calls clearData and then fills the lists through the add methods. Most data
 * is kept as pairs of parallel lists, one of cell indices and one of types. A lookup by cell index
 * returns a position in the index list, and callers pass that position to the matching type
 * getter. The pairing holds only if each index and its type are added in the same order.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelData : MonoBehaviour {
	
	public struct ActiveElements{
		public Element activeElement;
		public int chance;
	}


	private static LevelData _instance;
	public static LevelData instance{
		get{
			return _instance;
		}
	}

	List<int> inactiveCellsList = new List<int>();
	/// <summary>
	/// Parallel to elementsOnMatrixTypeList. For example, indices [5,12] and types [3,1]:
	/// getElementOnMatrix(12) returns 1, and getElementOnMatrixType(1) returns 1.
	/// </summary>
	List<int> elementsOnMatrixIndexList = new List<int>();
	List<int> elementsOnMatrixTypeList = new List<int>();

	List<int> holdersIndexList = new List<int>();
	List<int> holdersTypeList = new List<int>();

	List<int> coversIndexList = new List<int>();
	List<int> coversTypeList = new List<int>();

	List<int> elementsGoalTypeList = new List<int>();
	List<int> elementsGoalCountList = new List<int>();

    List<int> activeElementsType = new List<int>();
    List<int> activeElemetsChance = new List<int>();

	public int matrixWidth {get;set;}
	public int matrixHeight {get;set;}

	public int movesCount {get;set;}

	public int oneStarCount {get;set;}
	public int twoStarCount {get;set;}
	public int threeStarCount {get;set;}

	public int dirtyPercents {get;set;}

	// Use this for initialization
	void Awake () {
		_instance = this;
		// Keeps this component, and so the parsed level, alive when a new scene is loaded.
		DontDestroyOnLoad(this);
	}
	
	void Start () {

	}


	/// <summary>
	/// Only the lists are emptied. The int properties keep their old values until the parser
	/// assigns them again.
	/// </summary>
	public void clearData(){
		inactiveCellsList.Clear();
		elementsOnMatrixIndexList.Clear();
		elementsOnMatrixTypeList.Clear();
		holdersIndexList.Clear();
		holdersTypeList.Clear();
		coversIndexList.Clear();
		coversTypeList.Clear();

		elementsGoalTypeList.Clear();
		elementsGoalCountList.Clear();

        activeElementsType.Clear();
        activeElemetsChance.Clear();
	}


	public void addInactiveCells(int cellIndex){
		inactiveCellsList.Add(cellIndex);
	}

	public bool isCellInactive(int index){

		if(inactiveCellsList.IndexOf(index) == -1){
			return false;
		}

		return true;
	}

	public void addElementIndexOnMatrix(int index){
		elementsOnMatrixIndexList.Add(index);
	}

	public int getElementOnMatrix(int index){
		// Returns the position in the index list, or -1 when the cell has no element. Passing -1
		// to getElementOnMatrixType throws ArgumentOutOfRangeException.
		return elementsOnMatrixIndexList.IndexOf(index);
	}

	public void addElementTypeOnMatrix(int type){
		elementsOnMatrixTypeList.Add(type);
	}

	public int getElementOnMatrixType(int index){
		return elementsOnMatrixTypeList[index];
	}

	public void addHolderIndex(int index){
		holdersIndexList.Add(index);
	}

	public int getHolderByIndex(int index){
		// Same contract as getElementOnMatrix: a position for getHolderType, or -1.
		return holdersIndexList.IndexOf(index);
	}

	public void addHolderType(int type){
		holdersTypeList.Add(type);
	}

	public int getHolderType(int index){
		return holdersTypeList[index];
	}


	public void addCoverIndex(int index){
		coversIndexList.Add(index);
	}

	public int getCoverByIndex(int index){
		// Same contract: a position for getCoverType, or -1.
		return coversIndexList.IndexOf(index);
	}
	
	public void addCoverType(int type){
		coversTypeList.Add(type);
	}
	
	public int getCoverType(int index){
		return coversTypeList[index];
	}


	public void addElementGoalType(int type){
		elementsGoalTypeList.Add(type);
	}

	public void addElementGoalCount(int count){
		elementsGoalCountList.Add(count);
	}

	public int getGoalElementsCount(){
		return elementsGoalTypeList.Count;
	}

	public int getGoalElementType(int index){
		return elementsGoalTypeList[index];
	}

	/// <summary>
	/// Returns the goal's position, usable with getCountToGoal, or -1 when the type is not a goal.
	/// </summary>
	public int checTypeIsGoal(int type){
		return elementsGoalTypeList.IndexOf(type);
	}

	public int getCountToGoal(int index){
		return elementsGoalCountList[index];
	}

    public void addActiveElementType(int type){
        activeElementsType.Add(type);
    }

    /// <summary>
    /// Returns the stored list itself, so changes made by the caller change the level data.
    /// </summary>
    public List<int> getActiveElementsTypeList(){

        return activeElementsType;

    }

    public void addActiveElementChance(int chance){
        activeElemetsChance.Add(chance);
    }

    /// <summary>
    /// Stops at the first active type equal to 100, 101 or 102.
    /// </summary>
    public bool checkHaveNuts() {

        bool result = false;

        foreach (int type in activeElementsType) {

            if (type == 100 || type == 101 || type == 102) {

                result = true;
                break;
            }

        }

        return result;

    }

}
