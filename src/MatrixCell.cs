/*
 * Shows one grid cell with tk2d sprites and a debug label. Its properties update the visuals as
 * they are set.
 */
using UnityEngine;

public class MatrixCell : MonoBehaviour {

    public tk2dTextMesh testLabel;
    public tk2dSprite backgroundSprite;

	public tk2dSprite coverSprite;
	private int _coverType = -1;
	public int coverType{
		get{
			return _coverType;
		}
	}
	
    /// <summary>
    /// The public field lets code bypass the setter. The setter turns the label red when the cell
    /// stops being free, but never sets it back to green.
    /// </summary>
    public bool _isFree = true;
    public bool isFree
    {
        get
        {
            return _isFree;
        }
        set
        {
            _isFree = value;
            if (!_isFree)
            {
                testLabel.color = Color.red;
            }
        }
    }

	private bool _isActive = true;
	public bool isActive{
		get{
			return _isActive;
		}
		set{
			_isActive = value;
			
			// Deactivating hides the background and clears the cover, and setCover(-1) also marks
			// the cell free.
			if(!_isActive){

				backgroundSprite.gameObject.SetActive(false);
				setCover(-1);

			}else{
				backgroundSprite.gameObject.SetActive(true);
			}
		}
	}
	
	private bool _canBeFilled = true;
	public bool canBeFilled{
		get{
			return _canBeFilled;
		}
		set{
			_canBeFilled = value;
		}
	}
	
	private int _columnId = -1;
	public int columnId{
		get{
			return _columnId;
		}
		set{
			_columnId = value;
		}
	}
	
	private int _rowId = -1;
	public int rowId{
		get{
			return _rowId;
		}
		set{
			_rowId = value;
		}
	}
	
	private int _index = -1;
	public int index{
		get{
			return _index;
		}
		set{
			_index = value;
			// The label shows the index, so the index property must only be set once testLabel is
			// assigned.
			testLabel.text = _index.ToString();
		}
	}



    void Start()
    {
        testLabel.color = Color.green;
    }


    //Set Square Types for Editor
    public void setSquareType(int type){

        // For example, type 2 uses sprite "squareType_2".
        backgroundSprite.SetSprite("squareType_" + type.ToString());

    }

	public void setCover(int type){

		_coverType = type;

		// -1 means no cover. It writes _isFree directly, so the label colour does not change.
		if(type == -1){
			coverSprite.gameObject.SetActive(false);
			_isFree = true;
			
		}else{
			coverSprite.gameObject.SetActive(true);
			// For example, cover 1 uses sprite "cover_1".
			coverSprite.SetSprite("cover_"+_coverType.ToString());
		}

	}

	
   

    // Update is called once per frame
    void Update()
    {

    }
}
