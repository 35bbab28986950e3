/*
 * Reads one level from an XML TextAsset in Resources into LevelData. The parser reads the scalar
 * settings from the first "settings" element. It then walks each section element, such as
 * activeElements or goalElements, through two levels of children. The item elements' own names are
 * not checked, only their children's names. Each recognised child value is appended through
 * LevelData's add methods.
 */
using UnityEngine;
using System.Xml;

public class LevelParser : MonoBehaviour {

	// Use this for initialization
	void Start () {

		if(!ProjectSettings.instance.isEditor){
		}
	}


	public static void readLevel(int levelIndex){
		// The add methods only append, so the previous level's lists must be emptied first.
		LevelData.instance.clearData();


		// For levelIndex 3 this loads "Levels/level_3".
		TextAsset dataAsset = (TextAsset)Resources.Load("Levels/level_"+levelIndex.ToString());
		XmlDocument loadedData = new XmlDocument();
		// With no resolver, the document cannot pull in external entities or DTDs while loading.
		loadedData.XmlResolver = null;
		
		if(ProjectSettings.instance.isEditor){
			try{
				
			}catch{
				Application.LoadLevel("GamePlayScene");
				
			}
		}
		
		if(dataAsset != null){
			
			loadedData.LoadXml(dataAsset.text);
			
			XmlNodeList list;
			
			list =  loadedData.GetElementsByTagName("settings");

            
			// Required attributes: if one is missing, .Value throws NullReferenceException, and a
			// non-numeric value makes int.Parse throw FormatException. Neither is caught here.
			string movesCount = list[0].Attributes["movesCount"].Value;
			LevelData.instance.movesCount = int.Parse(movesCount);

            string oneStarCount = list[0].Attributes["oneStarCount"].Value; 
		    LevelData.instance.oneStarCount = int.Parse(oneStarCount);
			
			string twoStarCount = list[0].Attributes["twoStarCount"].Value;
			LevelData.instance.twoStarCount = int.Parse(twoStarCount);
			
			string threeStarCount = list[0].Attributes["threeStarCount"].Value;
			LevelData.instance.threeStarCount = int.Parse(threeStarCount);


            // dirtyPercents is optional; a missing or non-numeric attribute falls back to 0.
            try
            {
                string dirtyPercentsValue = list[0].Attributes["dirtyPercents"].Value;
                LevelData.instance.dirtyPercents = int.Parse(dirtyPercentsValue);
            }
            catch
            {

                LevelData.instance.dirtyPercents = 0;

            }
			
			string width = list[0].Attributes["width"].Value;
			LevelData.instance.matrixWidth = int.Parse(width);
			
			string height = list[0].Attributes["height"].Value;
			LevelData.instance.matrixHeight = int.Parse(height);
			
			string isBoss = list[0].Attributes["isBoss"].Value;
			
			
			// Expected shape: activeElements > item > type and chance nodes.
			list = loadedData.GetElementsByTagName("activeElements");			
			
			foreach (XmlNode node in list) {
				
				XmlNodeList chilrens =  node.ChildNodes;
				
				foreach(XmlNode child in chilrens){
					
					XmlNodeList secondChilrens =  child.ChildNodes; 

                    int type = 0;
                    int chance = 0;

					
					foreach(XmlNode secondChild in secondChilrens){
						
						if(secondChild.Name == "type"){
                            // TryParse leaves type at 0 when the text is not a number.
                            int.TryParse(secondChild.InnerText,out type);
                        }
                        if(secondChild.Name == "chance")
                        {
                            // Unlike type, a non-numeric chance throws.
                            chance = int.Parse(secondChild.InnerText); 
                        }

                        // Entries whose chance is zero or negative are not stored.
                        if(chance > 0){
                            LevelData.instance.addActiveElementType(type);
                            LevelData.instance.addActiveElementChance(chance);
                        }
						
					}

				}
			}
			

			
			list = loadedData.GetElementsByTagName("goalElements");
			
			foreach (XmlNode node in list) {
				
				XmlNodeList chilrens =  node.ChildNodes;
				
				foreach(XmlNode child in chilrens){
					
					XmlNodeList secondChilrens =  child.ChildNodes; 
					int goalCount = 0;
					// type stays -1 only when no type node has been read yet; an unparsable type
					// becomes 0.
					int type = -1;
					
					foreach(XmlNode secondChild in secondChilrens){
						
						if(secondChild.Name == "type"){
                            int.TryParse(secondChild.InnerText,out type);
                        }
						if(secondChild.Name == "goalCount")
						{
							int.TryParse(secondChild.InnerText,out goalCount);
							
						}
						
						// A goal is stored only once its goalCount is positive.
						if(goalCount > 0){
							LevelData.instance.addElementGoalType(type);
							LevelData.instance.addElementGoalCount(goalCount);
						}
						
					}
					
				}
			}
			
			
			
			list = loadedData.GetElementsByTagName("inactiveCells");
			
			foreach (XmlNode node in list) {
				
				XmlNodeList chilrens =  node.ChildNodes;
				
				foreach(XmlNode child in chilrens){
					
					XmlNodeList secondChilrens =  child.ChildNodes; 
					
					foreach(XmlNode secondChild in secondChilrens){
						
						if(secondChild.Name == "index"){
							// Only "index" children are read for inactive cells.
							LevelData.instance.addInactiveCells(int.Parse(secondChild.InnerText));
                        }
						
					}
					
				}
			}
			
			
			list = loadedData.GetElementsByTagName("cellsCover");
			
			foreach (XmlNode node in list) {
				
				XmlNodeList chilrens =  node.ChildNodes;
				
				foreach(XmlNode child in chilrens){
					
					XmlNodeList secondChilrens =  child.ChildNodes; 
					
					
					foreach(XmlNode secondChild in secondChilrens){
						
						if(secondChild.Name == "index"){
							// Index and coverType go into separate lists and are paired purely by
							// order.
							LevelData.instance.addCoverIndex(int.Parse(secondChild.InnerText));
                        }
						if(secondChild.Name == "coverType"){
							LevelData.instance.addCoverType(int.Parse(secondChild.InnerText));
                        }
						
					}
					
				}
			}
			
			
			
			
			list = loadedData.GetElementsByTagName("elementsOnMatrix");
			
			foreach (XmlNode node in list) {
				
				XmlNodeList chilrens =  node.ChildNodes;
				
				foreach(XmlNode child in chilrens){
					
					XmlNodeList secondChilrens =  child.ChildNodes; 
					
					foreach(XmlNode secondChild in secondChilrens){
						
						if(secondChild.Name == "type"){
							// Type and index are paired by order, like covers and holders.
							LevelData.instance.addElementTypeOnMatrix(int.Parse(secondChild.InnerText));
						}
						if(secondChild.Name == "index"){
							LevelData.instance.addElementIndexOnMatrix(int.Parse(secondChild.InnerText));
						}
						
					}
					
				}
			}
			
			
			
			list = loadedData.GetElementsByTagName("elementsHolders");
			
			foreach (XmlNode node in list) {
				
				XmlNodeList chilrens =  node.ChildNodes;
				
				foreach(XmlNode child in chilrens){
					
					XmlNodeList secondChilrens =  child.ChildNodes; 
					
					
					foreach(XmlNode secondChild in secondChilrens){
						
						if(secondChild.Name == "index"){
							LevelData.instance.addHolderIndex(int.Parse(secondChild.InnerText));
                        }
						if(secondChild.Name == "holderType"){
							LevelData.instance.addHolderType(int.Parse(secondChild.InnerText));
                        }
					}
					
				}
			}
			
			
			
			
		}else{
			// With no asset, LevelData stays empty after clearData.
			Debug.LogError("XML load error");
		}
		

	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
