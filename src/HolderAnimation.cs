/*
 * Loads an LWF animation chosen by a numeric type and attaches one movie from it. playAction later
 * sends every attached movie to its "boom" label.
 */
using UnityEngine;
using System.Collections.Generic;
using LWF;

public class HolderAnimation : LWFObject
{
	private string linkage_name = string.Empty;
	private string fileName = string.Empty;
	
	private List<Movie> attached_movies = new List<Movie>();
	
	// Use this for initialization
	void Start()
	{
		

	}

	public void setAnimation(int type){
		
		// For type 1 this gives linkage "cover_1", file "ice", and path "Animations/ice.swf/ice".
		linkage_name = "cover_"+type.ToString();
		
		switch(type){
		case 1:
			fileName = "ice";
			break;
		}
		
		var swfDirectory = string.Format("Animations/{0}.swf/", fileName);
		var swfPath = swfDirectory + fileName;
		
		Load(swfPath, swfDirectory, string.Empty, 0f, 1f, 0, null, true);
		
		attachMovie();
	}

	
	private void attachMovie()
	{
		if (lwf != null) {
			
			// Instance names take the list count as a suffix, so the first movie is "cover_1" +
			// "0".
			var created_movie = lwf.rootMovie.AttachMovie(linkage_name, linkage_name + attached_movies.Count.ToString(), -1);
			if (created_movie != null) {
	
				attached_movies.Add(created_movie);
			}
		}
	}

	public void playAction(){

		foreach(Movie movie in attached_movies){
			movie.GotoLabel("boom");
			movie.Play();
		}

	}

}
